/*
 * A fixed-size dialog that shows one object in a property grid, with localized title and button
 * texts. OK and Cancel close it with the matching DialogResult. The grid writes edits straight
 * into the object, so Cancel does not undo them.
 */
using System;
using System.Windows.Forms;

namespace ControlsLib
{
    /// <summary>
    /// Dialog that edits the properties of one object in a property grid; the object is changed in
    /// place, so callers hand it a copy.
    /// </summary>
    public class MyClassEditor : Form
    {
        private PropertyGrid propertyGrid1;
        private System.Windows.Forms.Button OKBtn;
        private System.Windows.Forms.Button CancelBtn;

        public MyClassEditor(string Title, object Obj)
        {
            InitializeComponent();
            this.Text = GlobalFunctions.GetString(Title);
            OKBtn.Text = GlobalFunctions.GetString("OK");
            CancelBtn.Text = GlobalFunctions.GetString("Cancel");
            propertyGrid1.SelectedObject = Obj;
        }

        private void InitializeComponent()
        {
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.OKBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.Location = new System.Drawing.Point(8, 8);
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.Size = new System.Drawing.Size(316, 340);
            this.propertyGrid1.TabIndex = 0;
            this.propertyGrid1.ToolbarVisible = false;
            // 
            // OKBtn
            // 
            this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKBtn.Location = new System.Drawing.Point(168, 356);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(75, 27);
            this.OKBtn.TabIndex = 1;
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(249, 356);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 27);
            this.CancelBtn.TabIndex = 2;
            // 
            // MyClassEditor
            // 
            this.AcceptButton = this.OKBtn;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(332, 391);
            this.Controls.Add(this.propertyGrid1);
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.CancelBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MyClassEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
