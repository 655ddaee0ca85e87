/*
 * Shows a group of configuration entries inside a captioned GroupBox. The constructor discards the
 * inherited caption label, creates one child editor per entry of m_CfgLst through
 * ConfigDlg.AddControl, and lays them out at once. MoveAllCtrls is a static row layout that
 * MyCfgData also uses for its item panel. In it, Layout gives how many controls share each row,
 * the row width is split into equal columns, and each row starts below the lowest control placed
 * so far. After the rows, a second pass applies alignment to other controls and parent-width
 * stretching, and a third calls DoControl on every child editor. Resizing the group box re-runs
 * the layout and fits this control's height to its children.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ControlsLib
{
    public class GroupBoxCtrl : CfgBaseCtrl
    {
        private GroupBox groupBox1;

        public GroupBoxCtrl(MyCfgData CfgData)
            : base(CfgData)
        {
            InitializeComponent();
            // label1 is null from here on; the group box caption takes its place.
            label1.Dispose();
            label1 = null;
            groupBox1 = new GroupBox();
            groupBox1.Text = GlobalFunctions.GetString(CfgData.GrpName);
            groupBox1.Dock = DockStyle.Fill;
            // Children join groupBox1.Controls in list order, and MoveAllCtrls places them by that
            // index order.
            for (int i = 0; i < CfgData.m_CfgLst.Count; i++)
            {
                ConfigDlg.AddControl(CfgData.m_CfgLst[i], groupBox1.Controls);
            }
            this.Controls.Add(groupBox1);

            groupBox1.Resize += new EventHandler(groupBox1_Resize);
            // Called once by hand so the first layout and height are set without waiting for a
            // resize.
            groupBox1_Resize(this, null);
        }

        private void GroupBoxCtrl_Paint(object sender, PaintEventArgs e)
        {

        }

        public override void MoveCtrls()
        {
            if (groupBox1 == null) return;
            MoveAllCtrls(groupBox1, m_CfgData.Layout);
        }

        public static void MoveAllCtrls(Control ParentCtrl, int[] Layout)
        {
            Control Ctrl = null;
            int Width = 0;
            int Top = 0;
            if (ParentCtrl is GroupBox)
            {
                // Rows in a GroupBox start below its caption, measured as the height of a sample
                // text in the box's font; other parents start at 10.
                Top = (int)ParentCtrl.CreateGraphics().MeasureString("123", ParentCtrl.Font).Height;
            }
            else
            {
                Top = 10;
            }
            int MaxHeight = 0;
            int StIdx = 0;
            int i, j;
            // With no Layout, every control gets its own row.
            if (Layout == null)
            {
                Layout = new int[ParentCtrl.Controls.Count];
                for (i = 0; i < Layout.Length; i++)
                {
                    Layout[i] = 1;
                }
            }
            for (i = 0; i < Layout.Length; i++)
            {
                // Each Layout entry must be above zero; e.g. Layout {2,1} in a 300-pixel parent
                // gives two 150-pixel columns, then one 300-pixel column.
                Width = ParentCtrl.Width / Layout[i];
                MaxHeight = GetHighest(ParentCtrl.Controls, StIdx, Layout[i]);
                for (j = 0; j < Layout[i]; j++)
                {
                    if (StIdx < ParentCtrl.Controls.Count)
                    {
                        Ctrl = ParentCtrl.Controls[StIdx];
                        CfgBaseCtrl DetailCtrl = Ctrl as CfgBaseCtrl;
                        {
                            // Nested groups fill their column less 20 pixels, or, when alone in a
                            // row, the parent width less 50 in a Panel and less 20 elsewhere.
                            if (Ctrl is TextBoxGrpCtrl || Ctrl is GroupBoxCtrl)
                            {
                                if (Layout[i] == 1)
                                {
                                    if (ParentCtrl is Panel)
                                    {
                                        Ctrl.Width = ParentCtrl.Width - 50;
                                    }
                                    else
                                    {
                                        Ctrl.Width = ParentCtrl.Width - 20;
                                    }
                                }
                                else
                                {
                                    Ctrl.Width = Width - 20;
                                }
                            }
                            // Controls are centred in the row's tallest height: a 24-pixel control
                            // in a 40-pixel row sits 8 pixels down.
                            Ctrl.Top = Top + (MaxHeight - Ctrl.Height) / 2;
                            if (DetailCtrl != null && DetailCtrl.m_CfgData.Align != null && DetailCtrl.m_CfgData.Align.AlignAgain == false)
                            {
                                ConfigDlg.CenterCtrl(Ctrl, DetailCtrl.m_CfgData.Align);
                            }
                            else
                            {
                                // Centred in column j; e.g. a 100-pixel control in the second
                                // 150-pixel column gets Left 25 + 150 = 175.
                                Ctrl.Left = (Width - Ctrl.Width) / 2 + Width * (j % Layout[i]);
                            }
                            StIdx++;
                        }
                    }
                }
                // The next row starts at the lowest bottom among all controls placed so far, not
                // only those in this row.
                Top = GetLowestCtrl(ParentCtrl.Controls, StIdx - 1).Bottom;
            }
            // This pass runs after all rows are placed, so the positions it copies are final.
            for (i = 0; i < ParentCtrl.Controls.Count; i++)
            {
                CfgBaseCtrl DetailCtrl = ParentCtrl.Controls[i] as CfgBaseCtrl;
                if (DetailCtrl != null && DetailCtrl.m_CfgData.Align != null && DetailCtrl.m_CfgData.Align.AlignAgain == true)
                {
                    DetailCtrl.Left = ParentCtrl.Controls[DetailCtrl.m_CfgData.Align.Idx].Left;
                }
                if (DetailCtrl != null && DetailCtrl.m_CfgData.b_ParentWidth == true)
                {
                    // The first control spans the client width less 50 and is centred. Later ones
                    // start at control 0 and span either control 0 alone or, with several controls
                    // in the first row, controls 0 to 1.
                    if (i == 0)
                    {
                        DetailCtrl.Enlarge(ParentCtrl.ClientSize.Width - 50);
                        DetailCtrl.Left = (ParentCtrl.Width - DetailCtrl.Width) / 2;
                    }
                    else
                    {
                        DetailCtrl.Left = ParentCtrl.Controls[0].Left;
                        if (Layout[0] == 1)
                        {
                            DetailCtrl.Enlarge(ParentCtrl.Controls[0].Width);
                        }
                        else
                        {
                            DetailCtrl.Enlarge(ParentCtrl.Controls[1].Right - ParentCtrl.Controls[0].Left);
                        }
                    }
                }
            }
            for (i = 0; i < ParentCtrl.Controls.Count; i++)
            {
                CfgBaseCtrl DetailCtrl = ParentCtrl.Controls[i] as CfgBaseCtrl;
                if (DetailCtrl != null)
                {
                    DetailCtrl.m_CfgData.DoControl(DetailCtrl);
                }
            }
        }

        /// <summary>
        /// Tallest height in the row's index range, cut at the end of the collection; 0 when the
        /// range is empty.
        /// </summary>
        static private int GetHighest(Control.ControlCollection Ctrls, int StIdx, int RowCnt)
        {
            int Row_End = StIdx + RowCnt;
            if (Row_End > Ctrls.Count)
            {
                Row_End = Ctrls.Count;
            }
            int Height = 0;
            for (int i = StIdx; i < Row_End; i++)
            {
                if (Height < Ctrls[i].Height)
                {
                    Height = Ctrls[i].Height;
                }
            }
            return Height;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (groupBox1 != null)
            {
                groupBox1.Height = this.Height - 2;
            }
        }

        private void groupBox1_Resize(object sender, EventArgs e)
        {
            MoveCtrls();
            // Height follows the lowest child plus 10 pixels; this change passes through OnResize,
            // which resizes groupBox1 in turn.
            this.Height = GetLowestCtrl(groupBox1.Controls).Bottom + 10;
        }

        private Control GetLowestCtrl(Control.ControlCollection Ctrls)
        {
            return GetLowestCtrl(Ctrls, -1);
        }

        /// <summary>
        /// With before at -1 every control is scanned, otherwise indices 0 to before; ties keep the
        /// earlier control and an empty collection gives null.
        /// </summary>
        static private Control GetLowestCtrl(Control.ControlCollection Ctrls, int before)
        {
            Control LowestCtrl = null;
            for (int i = 0; i < Ctrls.Count; i++)
            {
                if (before >= 0 && i > before) break;

                if (i == 0)
                {
                    LowestCtrl = Ctrls[i];
                }
                else if (LowestCtrl.Bottom < Ctrls[i].Bottom)
                {
                    LowestCtrl = Ctrls[i];
                }
            }
            return LowestCtrl;
        }

        /// <summary>
        /// Hands every child entry, in list order, together with Ctrl to
        /// ConfigDlg.ApplyControlValue.
        /// </summary>
        public void SetValue(Control Ctrl)
        {
            for (int i = 0; i < m_CfgData.m_CfgLst.Count; i++)
            {
                ConfigDlg.ApplyControlValue(m_CfgData.m_CfgLst[i], Ctrl);
            }
        }

        #region 元件設計工具產生的程式碼

        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        override protected void Dispose( bool disposing )
        {
            if( disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region 元件設計工具產生的程式碼
        /// <summary> 
        /// 此為設計工具支援所需的方法 - 還是不要使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // GroupBoxCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GroupBoxCtrl";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.GroupBoxCtrl_Paint);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

    }
}
