using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace ControlsLib
{
    /// <summary>
    /// Recipe list: the records of the recipe RecipeName (RecordBox) and, for the chosen record, a
    /// list view with an element column (ElementWidth) and a value column (ValueWidth). At design
    /// time the designer hands it the project's recipes (DesignTimeDataSetLst, RecipeNode).
    /// A recipe is the DataSet file Recipe\&lt;name&gt;.Rcp beside the program (the file XYChart reads):
    /// RecipeElement holds one row per element (Name, Tag), RecipeData one row per record (Name,
    /// then one column per element name holding the value as text). GetRecipeTags gives the tag
    /// index of each element (XYChart reads its curves through it).
    /// </summary>
    public class RecipeView : BcFontBase
    {
        private System.ComponentModel.IContainer components;
        internal ListView listView1;
        internal System.Windows.Forms.ComboBox RecordBox;
        private int m_ElementWidth = 100;
        private int m_ValueWidth = 100;
        private List<DataSet> m_DesignTimeDataSetLst;
        private TreeNode m_RecipeNode;
        private string m_RecipeName = "";
        private DataSet m_Recipe;

        public RecipeView()
        {
            InitializeComponent();
            this.IsAlpha = false;
            this.listView1 = new ListView();
            this.listView1.View = View.Details;
            this.listView1.FullRowSelect = true;
            this.listView1.Dock = DockStyle.Fill;
            this.listView1.Columns.Add("Element", m_ElementWidth, HorizontalAlignment.Center);
            this.listView1.Columns.Add("Value", m_ValueWidth, HorizontalAlignment.Center);
            this.RecordBox = new System.Windows.Forms.ComboBox();
            this.RecordBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.RecordBox.Dock = DockStyle.Top;
            this.RecordBox.SelectedIndexChanged += new EventHandler(RecordBox_SelectedIndexChanged);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.RecordBox);
            // The list fills what the record box at the top leaves.
            this.listView1.BringToFront();
        }

        public override bool Visible
        {
            get { return this.ControlVisible; }
            set { this.ControlVisible = value; }
        }

        public int ElementWidth
        {
            get { return m_ElementWidth; }
            set
            {
                m_ElementWidth = value;
                listView1.Columns[0].Width = value;
            }
        }

        public int ValueWidth
        {
            get { return m_ValueWidth; }
            set
            {
                m_ValueWidth = value;
                listView1.Columns[1].Width = value;
            }
        }

        public List<DataSet> DesignTimeDataSetLst
        {
            get { return m_DesignTimeDataSetLst; }
            set { m_DesignTimeDataSetLst = value; }
        }

        public TreeNode RecipeNode
        {
            get { return m_RecipeNode; }
            set { m_RecipeNode = value; }
        }

        public string RecipeName
        {
            get { return m_RecipeName; }
            set { m_RecipeName = value; }
        }

        public override void InitialControl()
        {
            LoadRecipe();
        }

        public override void InitStringList()
        {
            base.InitStringList();
            this.m_StringList.AddRange(new string[] { 
                this.listView1.Columns[0].Text, 
                this.listView1.Columns[1].Text
            });
        }

        public override void UpdateStrings(List<string> StrLst)
        {
            this.listView1.Columns[0].Text = (string)StrLst[0];
            this.listView1.Columns[1].Text = (string)StrLst[1];
            base.UpdateStrings(StrLst);
        }

        public static string RecipeFile(string RecipeName)
        {
            return Path.Combine(Path.Combine(DataStore.GlobalFunctions.ResourceFolder, "Recipe"), RecipeName + ".Rcp");
        }

        /// <summary>
        /// Reads the recipe's file; null when it does not exist.
        /// </summary>
        public static DataSet OpenRecipe(string RecipeName)
        {
            string path = RecipeFile(RecipeName);
            if (!File.Exists(path))
                return null;
            DataSet DS = new DataSet();
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Ignore;
            settings.XmlResolver = null;
            using (XmlReader reader = XmlReader.Create(path, settings))
            {
                DS.ReadXml(reader);
            }
            return DS;
        }

        /// <summary>
        /// Writes the recipe back with its schema, so its columns stay when no record is left.
        /// </summary>
        public static void SaveRecipe(string RecipeName, DataSet DS)
        {
            DS.WriteXml(RecipeFile(RecipeName), XmlWriteMode.WriteSchema);
        }

        /// <summary>
        /// The index (from 0) of the record of that name in RecipeData, or -1.
        /// </summary>
        public static int GetRecordIndex(DataSet DS, string RecordName)
        {
            DataTable RcpData = DS.Tables["RecipeData"];
            if (RcpData == null)
                return -1;
            for (int i = 0; i < RcpData.Rows.Count; i++)
            {
                if (RcpData.Rows[i]["Name"].ToString() == RecordName)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Reads the recipe again and lists its records; the chosen record stays chosen when it is still there.
        /// </summary>
        public void LoadRecipe()
        {
            string sel = RecordBox.Text;
            m_Recipe = OpenRecipe(m_RecipeName);
            RecordBox.Items.Clear();
            if (m_Recipe != null && m_Recipe.Tables["RecipeData"] != null)
            {
                foreach (DataRow dr in m_Recipe.Tables["RecipeData"].Rows)
                    RecordBox.Items.Add(dr["Name"].ToString());
            }
            if (RecordBox.Items.Count > 0)
                RecordBox.SelectedIndex = Math.Max(0, RecordBox.Items.IndexOf(sel));
            ShowRecord();
        }

        /// <summary>
        /// One row per element: its name and its value in the chosen record.
        /// </summary>
        private void ShowRecord()
        {
            listView1.Items.Clear();
            if (m_Recipe == null || RecordBox.SelectedIndex < 0)
                return;
            DataRow rec = m_Recipe.Tables["RecipeData"].Rows[RecordBox.SelectedIndex];
            foreach (DataRow dr in m_Recipe.Tables["RecipeElement"].Rows)
            {
                string name = dr["Name"].ToString();
                ListViewItem lvi = new ListViewItem(name);
                lvi.SubItems.Add(rec.Table.Columns.Contains(name) ? rec[name].ToString() : "");
                listView1.Items.Add(lvi);
            }
        }

        private void RecordBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowRecord();
        }

        /// <summary>
        /// Adds a record named in NewRecordDlg (a name in use is refused there) holding the element
        /// tags' present values; it goes at the end, or before the chosen record when Insert is checked.
        /// </summary>
        public void NewRecord()
        {
            if (m_Recipe == null)
                return;
            NewRecordDlg dlg = new NewRecordDlg();
            dlg.SetNewRecord();
            dlg.SetRecords(RecordBox);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                DataTable RcpData = m_Recipe.Tables["RecipeData"];
                DataRow rec = RcpData.NewRow();
                rec["Name"] = dlg.NewRecord;
                foreach (DataRow dr in m_Recipe.Tables["RecipeElement"].Rows)
                {
                    int idx = GlobalFunctions.GetTagIndex(dr["Tag"].ToString());
                    if (idx < 0 || !RcpData.Columns.Contains(dr["Name"].ToString()))
                        continue;
                    GlobalFunctions.TagValue tv = GlobalFunctions.Tags[idx];
                    rec[dr["Name"].ToString()] = (tv.Type == GlobalFunctions.TagTypes.String) ? tv.ValueString : tv.ValueDouble.ToString(CultureInfo.InvariantCulture);
                }
                RcpData.Rows.InsertAt(rec, dlg.Insert ? dlg.Pos : RcpData.Rows.Count);
                SaveRecipe(m_RecipeName, m_Recipe);
                LoadRecipe();
                RecordBox.SelectedIndex = GetRecordIndex(m_Recipe, dlg.NewRecord);
            }
            dlg.Dispose();
        }

        /// <summary>
        /// Renames the chosen record through NewRecordDlg (another record's name is refused there).
        /// </summary>
        public void EditRecord()
        {
            if (m_Recipe == null || RecordBox.SelectedIndex < 0)
                return;
            NewRecordDlg dlg = new NewRecordDlg();
            dlg.SetEditRecord();
            dlg.SetRecords(RecordBox);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                int sel = RecordBox.SelectedIndex;
                m_Recipe.Tables["RecipeData"].Rows[sel]["Name"] = dlg.NewRecord;
                SaveRecipe(m_RecipeName, m_Recipe);
                LoadRecipe();
                RecordBox.SelectedIndex = sel;
            }
            dlg.Dispose();
        }

        public void DeleteRecord()
        {
            if (m_Recipe == null || RecordBox.SelectedIndex < 0)
                return;
            m_Recipe.Tables["RecipeData"].Rows.RemoveAt(RecordBox.SelectedIndex);
            SaveRecipe(m_RecipeName, m_Recipe);
            LoadRecipe();
        }

        /// <summary>
        /// The tag index of each row of the recipe's RecipeElement table, read from its Tag column;
        /// names the panel does not know are left out. Null when the table is missing.
        /// </summary>
        public static List<int> GetRecipeTags(DataSet DS)
        {
            DataTable RcpElements = DS.Tables["RecipeElement"];
            if (RcpElements == null || !RcpElements.Columns.Contains("Tag"))
                return null;
            List<int> Tags = new List<int>();
            for (int i = 0; i < RcpElements.Rows.Count; i++)
            {
                int idx = GlobalFunctions.GetTagIndex(RcpElements.Rows[i]["Tag"].ToString());
                if (idx >= 0)
                    Tags.Add(idx);
            }
            return Tags;
        }

        public override MyFont TextFont
        {
            get { return m_Font; }
            set { m_Font = value; }
        }

        public override void CreateFont()
        {
            base.CreateFont();
            if (this.listView1 != null)
                this.listView1.Font = this.Font;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
