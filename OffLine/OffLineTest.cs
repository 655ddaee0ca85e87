/*
 * Shows two grids side by side: a disabled left grid of simulator rows with no scroll bars, and a
 * right grid of set values that the user scrolls and selects in. Scrolling or selecting in the
 * right grid is copied to the left grid by row position, so both tables are expected to list
 * matching rows in the same order. The two public table properties rebind each grid directly and
 * replace the designer's binding sources once set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;

namespace OffLine
{
    public class OffLineTest : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridView offLineGrid;
        private System.Windows.Forms.BindingSource bindingSource1;
        private DataSet1 dataSet1;
        private System.Windows.Forms.DataGridView simulatorGrid;
        private System.Windows.Forms.BindingSource bindingSource2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private DataTable _simulatorTable;

        private DataTable _setValueTable;

        public OffLineTest()
        {
            InitializeComponent();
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
            this.components = new System.ComponentModel.Container();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.offLineGrid = new System.Windows.Forms.DataGridView();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.dataSet1 = new OffLine.DataSet1();
            this.simulatorGrid = new System.Windows.Forms.DataGridView();
            this.bindingSource2 = new System.Windows.Forms.BindingSource(this.components);
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.offLineGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simulatorGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource2)).BeginInit();
            this.SuspendLayout();
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "PrimCtrlTagNum";
            this.Column2.HeaderText = "PrimCtrlTagNum";
            this.Column2.Name = "Column2";
            // 
            // offLineGrid
            // 
            this.offLineGrid.AllowUserToAddRows = false;
            this.offLineGrid.AllowUserToDeleteRows = false;
            this.offLineGrid.AllowUserToResizeColumns = false;
            this.offLineGrid.AllowUserToResizeRows = false;
            this.offLineGrid.AutoGenerateColumns = false;
            this.offLineGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.offLineGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.offLineGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column4});
            this.offLineGrid.DataSource = this.bindingSource1;
            this.offLineGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.offLineGrid.Location = new System.Drawing.Point(395, 0);
            this.offLineGrid.Margin = new System.Windows.Forms.Padding(4);
            this.offLineGrid.MultiSelect = false;
            this.offLineGrid.Name = "offLineGrid";
            this.offLineGrid.RowHeadersVisible = false;
            this.offLineGrid.RowTemplate.Height = 24;
            this.offLineGrid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.offLineGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.offLineGrid.Size = new System.Drawing.Size(260, 485);
            this.offLineGrid.TabIndex = 4;
            this.offLineGrid.Scroll += new System.Windows.Forms.ScrollEventHandler(this.offLineGrid_Scroll);
            this.offLineGrid.SelectionChanged += new System.EventHandler(this.offLineGrid_SelectionChanged);
            // 
            // bindingSource1
            // 
            this.bindingSource1.DataMember = "SetValue";
            this.bindingSource1.DataSource = this.dataSet1;
            // 
            // dataSet1
            // 
            this.dataSet1.DataSetName = "DataSet1";
            this.dataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // simulatorGrid
            // 
            this.simulatorGrid.AllowUserToAddRows = false;
            this.simulatorGrid.AllowUserToDeleteRows = false;
            this.simulatorGrid.AllowUserToResizeColumns = false;
            this.simulatorGrid.AllowUserToResizeRows = false;
            this.simulatorGrid.AutoGenerateColumns = false;
            this.simulatorGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.simulatorGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.simulatorGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column3,
            this.Column5});
            this.simulatorGrid.DataSource = this.bindingSource2;
            this.simulatorGrid.Dock = System.Windows.Forms.DockStyle.Left;
            this.simulatorGrid.Enabled = false;
            this.simulatorGrid.Location = new System.Drawing.Point(0, 0);
            this.simulatorGrid.Margin = new System.Windows.Forms.Padding(4);
            this.simulatorGrid.MultiSelect = false;
            this.simulatorGrid.Name = "simulatorGrid";
            this.simulatorGrid.RowHeadersVisible = false;
            this.simulatorGrid.RowTemplate.Height = 24;
            this.simulatorGrid.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.simulatorGrid.Size = new System.Drawing.Size(395, 485);
            this.simulatorGrid.TabIndex = 3;
            // 
            // bindingSource2
            // 
            this.bindingSource2.DataMember = "Simulator";
            this.bindingSource2.DataSource = this.dataSet1;
            // 
            // Column3
            // 
            this.Column3.DataPropertyName = "FaultValueType";
            this.Column3.HeaderText = "FaultValueType";
            this.Column3.Name = "Column3";
            this.Column3.Width = 200;
            // 
            // Column4
            // 
            this.Column4.DataPropertyName = "PrimCtrlTagNum";
            this.Column4.Frozen = true;
            this.Column4.HeaderText = "PrimCtrlTagNum";
            this.Column4.Name = "Column4";
            this.Column4.Width = 200;
            // 
            // Column5
            // 
            this.Column5.DataPropertyName = "PrimCtrlTagNum";
            this.Column5.HeaderText = "PrimCtrlTagNum";
            this.Column5.Name = "Column5";
            this.Column5.Width = 200;
            // 
            // OffLineTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(655, 485);
            this.Controls.Add(this.offLineGrid);
            this.Controls.Add(this.simulatorGrid);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "OffLineTest";
            this.Text = "Off-Line Setting";
            ((System.ComponentModel.ISupportInitialize)(this.offLineGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simulatorGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource2)).EndInit();
            this.ResumeLayout(false);

        }

        public DataTable SimulatorTable
        {
            get
            {
                return _simulatorTable;
            }
            set
            {
                _simulatorTable = value;
                this.simulatorGrid.DataSource = _simulatorTable;
                this.simulatorGrid.Refresh();
            }
        }

        public DataTable SetValueTable
        {
            get
            {
                return _setValueTable;
            }
            set
            {
                _setValueTable = value;
                this.offLineGrid.DataSource = _setValueTable;
                this.offLineGrid.Refresh();
            }
        }

        private void offLineGrid_Scroll(object sender, ScrollEventArgs e)
        {
            int firstRowIndex = offLineGrid.FirstDisplayedScrollingRowIndex;
            // An index of -1 means no row is displayed. The upper bound keeps a shorter simulator
            // table from making the assignment throw.
            if (firstRowIndex >= 0 && firstRowIndex < simulatorGrid.Rows.Count)
            {
                simulatorGrid.FirstDisplayedScrollingRowIndex = firstRowIndex;
            }
        }

        private void offLineGrid_SelectionChanged(object sender, EventArgs e)
        {
            // A row not found in the collection yields -1, which the next check skips.
            int currentRowIndex = offLineGrid.Rows.IndexOf(offLineGrid.CurrentRow);

            if (currentRowIndex >= 0 && currentRowIndex < simulatorGrid.Rows.Count)
            {
                simulatorGrid.Rows[currentRowIndex].Selected = true;
            }
        }
    }
}
