using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ControlsLib
{
    /// <summary>
    /// Recipe list: a list view with an element column (ElementWidth) and a value column
    /// (ValueWidth). At design time the designer hands it the project's recipes
    /// (DesignTimeDataSetLst, RecipeNode). GetRecipeTags gives the tag index of each element of a
    /// recipe DataSet (XYChart reads its curves through it).
    /// </summary>
    public class RecipeView : BcFontBase
    {
        private System.ComponentModel.IContainer components;
        internal ListView listView1;
        private int m_ElementWidth = 100;
        private int m_ValueWidth = 100;
        private List<DataSet> m_DesignTimeDataSetLst;
        private TreeNode m_RecipeNode;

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
            this.Controls.Add(this.listView1);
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
