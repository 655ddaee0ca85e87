/*
 * Edits a list-of-strings setting as a multiline text box with one item per line, placed below the
 * base control's label1 and disabled when the setting is read-only. GetData turns the lines back
 * into a string array and drops blank lines.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ControlsLib
{
    /// <summary>
    /// Editor of a list of strings (the items of a ComboBox or ListBox), one item per line.
    /// </summary>
    public class ListBoxCtrl : CfgBaseCtrl
    {
        private System.Windows.Forms.TextBox textBox1;

        public ListBoxCtrl(MyCfgData CfgData)
            : base(CfgData)
        {
            textBox1 = new System.Windows.Forms.TextBox();
            textBox1.Multiline = true;
            textBox1.AcceptsReturn = true;
            textBox1.ScrollBars = ScrollBars.Vertical;
            textBox1.Enabled = !CfgData.ReadOnly;
            this.Controls.Add(textBox1);
            this.Text = CfgData.PropName;
            // A value that is not a List<string> leaves the box empty.
            List<string> items = CfgData.Value as List<string>;
            if (items != null)
            {
                textBox1.Lines = items.ToArray();
            }
            MoveCtrls();
        }

        public override void MoveCtrls()
        {
            // textBox1 is assigned only in the constructor body, so this test skips layout when
            // MoveCtrls runs before that.
            if (textBox1 != null)
            {
                textBox1.Location = new System.Drawing.Point(0, label1.Bottom + 3);
                // The height never drops below 40, so on a short control the box extends past the
                // bottom edge.
                textBox1.Size = new System.Drawing.Size(ClientSize.Width, Math.Max(ClientSize.Height - textBox1.Top, 40));
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            MoveCtrls();
        }

        public override object GetData()
        {
            List<string> items = new List<string>();
            foreach (string s in textBox1.Lines)
            {
                // Only exactly empty lines are dropped: the lines "a", "" and "b" give { "a", "b"
                // }, while a line holding only spaces is kept.
                if (s != "")
                {
                    items.Add(s);
                }
            }
            return items.ToArray();
        }
    }
}
