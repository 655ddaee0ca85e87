using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ControlsLib
{
    /// <summary>
    /// Base of the ConfigDlg editors: a caption (label1) over the editing control, the setting it
    /// edits (m_CfgData) and the value passed to its linked setting.
    /// </summary>
    public class CfgBaseCtrl : UserControl
    {
        public MyCfgData m_CfgData;
        protected Label label1;
        protected Button OpenBtn;
        public bool ChangedByUser = false;
        /// <summary>
        /// Number of editors shown side by side in a row of a TextBoxGrpCtrl; 0 when alone.
        /// </summary>
        protected int m_HorzCnt = 0;
        private Type m_DataType;

        public CfgBaseCtrl(MyCfgData CfgData)
        {
            m_CfgData = CfgData;
            label1 = new Label();
            label1.AutoSize = true;
            label1.Location = new Point(0, 0);
            this.Controls.Add(label1);
        }

        public CfgBaseCtrl(MyCfgData CfgData, int ForceHorzCnt)
            : this(CfgData)
        {
            m_HorzCnt = ForceHorzCnt;
        }

        /// <summary>
        /// The caption: the setting's name, translated.
        /// </summary>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                if (label1 != null)
                {
                    label1.Text = GlobalFunctions.GetString(value);
                }
            }
        }

        public Type DataType
        {
            get { return m_DataType; }
        }

        public object Value
        {
            get { return GetData(); }
        }

        /// <summary>
        /// Puts the caption above the editing control (beside it in a row of a TextBoxGrpCtrl),
        /// the open button after it, and fits the control around them.
        /// </summary>
        public void ArrangeCtrls(Label lbl, Control ctrl)
        {
            if (m_HorzCnt > 0)
            {
                ctrl.Location = new Point(lbl.Right + 3, 0);
            }
            else
            {
                ctrl.Location = new Point(0, lbl.Bottom + 3);
            }
            int right = ctrl.Right;
            if (OpenBtn != null)
            {
                OpenBtn.Location = new Point(ctrl.Right + 3, ctrl.Top);
                right = OpenBtn.Right;
            }
            this.Width = Math.Max(lbl.Right, right);
            this.Height = ctrl.Bottom + 3;
        }

        public virtual void MoveCtrls()
        {
        }

        public virtual void Enlarge(int width)
        {
            this.Width = width;
        }

        /// <summary>
        /// Takes the value its linked setting's editor passed on.
        /// </summary>
        public virtual void LinkData(object value)
        {
            SetData(value);
        }

        public virtual object GetDataforLink()
        {
            return GetData();
        }

        /// <summary>
        /// Passes value to the editor of the linked setting, if any.
        /// </summary>
        public void SetLinkData(object value)
        {
            if (m_CfgData.LinkCfg == null)
            {
                return;
            }
            CfgBaseCtrl ctrl = m_CfgData.LinkCfg.Ctrl as CfgBaseCtrl;
            if (ctrl != null)
            {
                ctrl.LinkData(value);
            }
        }

        public virtual void SetData(object value)
        {
            m_DataType = value.GetType();
        }

        public virtual void SetData(object value, List<object> Items)
        {
            SetData(value);
        }

        public virtual object GetData()
        {
            return null;
        }

        public virtual bool IsDataValid()
        {
            return true;
        }
    }
}
