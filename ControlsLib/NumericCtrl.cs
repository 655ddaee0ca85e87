/*
 * Shows a configuration count in a NumericUpDown bounded by MinItemCnt and MaxItemCnt, and passes
 * each change out as an integer through OnChange. The starting value is set before the
 * ValueChanged handler is attached, so filling the control does not raise OnChange.
 */
using System;
using System.Windows.Forms;

namespace ControlsLib
{
    /// <summary>
    /// Up-down editor of a count (the number of items of a collection tab), between MinItemCnt
    /// and MaxItemCnt; OnChange reports each new count.
    /// </summary>
    public class NumericCtrl : CfgBaseCtrl
    {
        public delegate void ValueChangeDelegate(Object sender, Int32 Cnt);
        public event ValueChangeDelegate OnChange;
        private System.Windows.Forms.NumericUpDown numericUpDown1;

        public NumericCtrl(MyCfgData CfgData)
            : base(CfgData)
        {
            numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            numericUpDown1.Minimum = CfgData.MinItemCnt;
            numericUpDown1.Maximum = CfgData.MaxItemCnt;
            this.Controls.Add(numericUpDown1);
            this.Text = CfgData.PropName;
            if (CfgData.Value != null)
            {
                SetData(CfgData.Value);
            }
            numericUpDown1.ValueChanged += new EventHandler(numericUpDown1_ValueChanged);
            MoveCtrls();
        }

        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            if (OnChange != null)
            {
                OnChange(this, (int)numericUpDown1.Value);
            }
        }

        public override void MoveCtrls()
        {
            // Skips layout while numericUpDown1 is still null, as it is until the constructor
            // creates it.
            if (numericUpDown1 != null)
            {
                ArrangeCtrls(label1, numericUpDown1);
            }
        }

        public override void SetData(object value)
        {
            base.SetData(value);
            // Setting Value outside Minimum to Maximum throws ArgumentOutOfRangeException, so with
            // a maximum of 10 a stored count of 12 fails here.
            numericUpDown1.Value = Convert.ToDecimal(value);
        }

        public override object GetData()
        {
            return (int)numericUpDown1.Value;
        }
    }
}
