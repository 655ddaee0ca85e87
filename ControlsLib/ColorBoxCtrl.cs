/*
 * Edits a Color setting. The value lives in the swatch button's BackColor, which SetData writes
 * and GetData reads. A click opens a colour dialog preset to that colour. Only OK stores the
 * choice, passes it to the linked setting's editor and calls DoControl.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ControlsLib
{
    /// <summary>
    /// Colour editor: a swatch button that opens the colour dialog.
    /// </summary>
    public class ColorBoxCtrl : CfgBaseCtrl
    {
        private System.Windows.Forms.Button colorBtn;

        public ColorBoxCtrl(MyCfgData CfgData)
            : base(CfgData)
        {
            colorBtn = new System.Windows.Forms.Button();
            colorBtn.FlatStyle = FlatStyle.Flat;
            // The width scales with R_Width: 1.5 gives a 90-pixel swatch.
            colorBtn.Size = new Size((int)(60 * CfgData.R_Width), 23);
            // A read-only setting disables the button, so the dialog cannot open.
            colorBtn.Enabled = !CfgData.ReadOnly;
            colorBtn.Click += new EventHandler(colorBtn_Click);
            this.Controls.Add(colorBtn);
            MoveCtrls();
        }

        private void colorBtn_Click(object sender, EventArgs e)
        {
            using (ColorDialog dlg = new ColorDialog())
            {
                dlg.Color = colorBtn.BackColor;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    colorBtn.BackColor = dlg.Color;
                    SetLinkData(dlg.Color);
                    m_CfgData.DoControl(this);
                }
            }
        }

        public override void MoveCtrls()
        {
            if (colorBtn != null)
            {
                ArrangeCtrls(label1, colorBtn);
            }
        }

        public override void SetData(object value)
        {
            base.SetData(value);
            // value must be a boxed Color, or the cast throws.
            colorBtn.BackColor = (Color)value;
        }

        public override object GetData()
        {
            return colorBtn.BackColor;
        }
    }
}
