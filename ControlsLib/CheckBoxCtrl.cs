/*
 * Edits a bool setting with a Windows Forms check box laid out under its caption. Every change of
 * Checked, including one made by SetData, calls the setting's DoControl. Only a change flagged by
 * the Click handler is also passed to the linked setting's editor.
 */
using System;
using System.Windows.Forms;

namespace ControlsLib
{
    /// <summary>
    /// Check box editor of a bool setting.
    /// </summary>
    public class CheckBoxCtrl : CfgBaseCtrl
    {
        private System.Windows.Forms.CheckBox checkBox1;

        public CheckBoxCtrl(MyCfgData CfgData)
            : base(CfgData)
        {
            checkBox1 = new System.Windows.Forms.CheckBox();
            checkBox1.Enabled = !CfgData.ReadOnly;
            checkBox1.Click += new EventHandler(checkBox1_Click);
            checkBox1.CheckedChanged += new EventHandler(checkBox1_CheckedChanged);
            this.Controls.Add(checkBox1);
            MoveCtrls();
        }

        private void checkBox1_Click(object sender, EventArgs e)
        {
            ChangedByUser = true;
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (ChangedByUser)
            {
                // The flag is cleared here, so a later change made by SetData is not passed on.
                ChangedByUser = false;
                SetLinkData(checkBox1.Checked);
            }
            m_CfgData.DoControl(this);
        }

        public override void MoveCtrls()
        {
            if (checkBox1 != null)
            {
                ArrangeCtrls(label1, checkBox1);
            }
        }

        public override void SetData(object value)
        {
            base.SetData(value);
            // value must be a boxed bool. This raises CheckedChanged when the value differs.
            checkBox1.Checked = (bool)value;
        }

        public override object GetData()
        {
            return checkBox1.Checked;
        }
    }
}
