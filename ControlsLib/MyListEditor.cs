/*
 * Edits a caller's ArrayList in place. The list box shows one numbered label per item, the
 * property grid edits the item whose label is chosen, and Add and Remove change the list itself.
 * Each change calls FillList, which rebuilds the labels and button states so list box index i
 * matches ObjList[i]. The handler then sets the selection, which fires
 * listBox1_SelectedIndexChanged and puts that item in the grid. Changes reach the caller's list at
 * once, whichever button closes the dialog.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace ControlsLib
{
    /// <summary>
    /// Dialog that edits a list of objects: a list of the items, a property grid for the chosen
    /// item, and Add/Remove. Items are edited in place in ObjList; Add appends a copy of NewObj
    /// (made through its copy constructor). LimitCount caps the number of items, 0 means no cap.
    /// </summary>
    public class MyListEditor : Form
    {
        public ArrayList ObjList;
        private object m_NewObj;
        private int m_LimitCount;
        private string m_ItemName;
        private System.Windows.Forms.ListBox listBox1;
        private PropertyGrid propertyGrid1;
        private System.Windows.Forms.Button AddBtn;
        private System.Windows.Forms.Button RemoveBtn;
        private System.Windows.Forms.Button OKBtn;
        private System.Windows.Forms.Button CancelBtn;

        public MyListEditor(string Title, string ItemName, ArrayList List, object NewObj, int LimitCount)
        {
            InitializeComponent();
            this.Text = GlobalFunctions.GetString(Title);
            AddBtn.Text = GlobalFunctions.GetString("Add");
            RemoveBtn.Text = GlobalFunctions.GetString("Remove");
            OKBtn.Text = GlobalFunctions.GetString("OK");
            CancelBtn.Text = GlobalFunctions.GetString("Cancel");
            ObjList = List;
            m_NewObj = NewObj;
            m_LimitCount = LimitCount;
            m_ItemName = GlobalFunctions.GetString(ItemName);
            FillList();
            if (ObjList.Count > 0)
            {
                listBox1.SelectedIndex = 0;
            }
        }

        private void FillList()
        {
            listBox1.Items.Clear();
            for (int i = 0; i < ObjList.Count; i++)
            {
                // Labels are the translated item name plus the index from 0, such as "Item0" and
                // "Item1". They are rebuilt each time, so they renumber after a removal.
                listBox1.Items.Add(m_ItemName + i.ToString());
            }
            // With LimitCount 3 and three items, Add is disabled; a LimitCount of 0 or below
            // leaves it enabled.
            AddBtn.Enabled = m_LimitCount <= 0 || ObjList.Count < m_LimitCount;
            RemoveBtn.Enabled = ObjList.Count > 0;
        }

        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBox1.SelectedIndex >= 0)
            {
                propertyGrid1.SelectedObject = ObjList[listBox1.SelectedIndex];
            }
            else
            {
                propertyGrid1.SelectedObject = null;
            }
        }

        private void AddBtn_Click(object sender, EventArgs e)
        {
            // NewObj is passed as the only constructor argument, so its type needs a constructor
            // taking one of its own kind. Each Add stores a fresh copy, never NewObj itself.
            ObjList.Add(Activator.CreateInstance(m_NewObj.GetType(), m_NewObj));
            FillList();
            listBox1.SelectedIndex = ObjList.Count - 1;
        }

        private void RemoveBtn_Click(object sender, EventArgs e)
        {
            int idx = listBox1.SelectedIndex;
            if (idx < 0)
            {
                return;
            }
            ObjList.RemoveAt(idx);
            FillList();
            // Removing the last of three items (idx 2) leaves two, so the selection moves to index
            // 1. Removing the only item gives -1, which clears the selection and the grid.
            if (idx >= ObjList.Count)
            {
                idx = ObjList.Count - 1;
            }
            listBox1.SelectedIndex = idx;
        }

        private void InitializeComponent()
        {
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.AddBtn = new System.Windows.Forms.Button();
            this.RemoveBtn = new System.Windows.Forms.Button();
            this.OKBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listBox1
            // 
            this.listBox1.Location = new System.Drawing.Point(8, 8);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(140, 300);
            this.listBox1.TabIndex = 0;
            this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.Location = new System.Drawing.Point(156, 8);
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.Size = new System.Drawing.Size(300, 335);
            this.propertyGrid1.TabIndex = 3;
            this.propertyGrid1.ToolbarVisible = false;
            // 
            // AddBtn
            // 
            this.AddBtn.Location = new System.Drawing.Point(8, 316);
            this.AddBtn.Name = "AddBtn";
            this.AddBtn.Size = new System.Drawing.Size(66, 27);
            this.AddBtn.TabIndex = 1;
            this.AddBtn.Click += new System.EventHandler(this.AddBtn_Click);
            // 
            // RemoveBtn
            // 
            this.RemoveBtn.Location = new System.Drawing.Point(82, 316);
            this.RemoveBtn.Name = "RemoveBtn";
            this.RemoveBtn.Size = new System.Drawing.Size(66, 27);
            this.RemoveBtn.TabIndex = 2;
            this.RemoveBtn.Click += new System.EventHandler(this.RemoveBtn_Click);
            // 
            // OKBtn
            // 
            this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKBtn.Location = new System.Drawing.Point(300, 351);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(75, 27);
            this.OKBtn.TabIndex = 4;
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(381, 351);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 27);
            this.CancelBtn.TabIndex = 5;
            // 
            // MyListEditor
            // 
            this.AcceptButton = this.OKBtn;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(464, 386);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.propertyGrid1);
            this.Controls.Add(this.AddBtn);
            this.Controls.Add(this.RemoveBtn);
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.CancelBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MyListEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
