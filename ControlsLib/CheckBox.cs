/*
 * Shows one bit of a tag as a check box and writes it back. Tag values arrive in UpdateBinding,
 * which extracts the bound bit. It then either sets Checked or, while CanUpdate is false, only
 * hands CheckStartWait whether the shown state already matches. DoControl flips Checked, marks the
 * control changed and calls WriteTag. WriteTag sends the bit through CallSysFunc when a tag is
 * bound, and otherwise raises OnChange_Base once. Painting goes through DrawCheckBox both when the
 * control paints itself and when its page draws it into CtrlRect.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ControlsLib
{
    /// <summary>
    /// A check box bound to a bit (BcBase makes it a Digital control). A click by an authorised
    /// user runs DoControl, which flips Checked and writes the bit to the tag.
    /// </summary>
    public class CheckBox : AlphaControl
    {
        private System.ComponentModel.IContainer components;
        private bool m_Checked = false;

        public CheckBox()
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
        }

        public bool Checked
        {
            get { return m_Checked; }
            set
            {
                // It repaints only when the state actually changes.
                if (m_Checked != value)
                {
                    m_Checked = value;
                    Refresh();
                }
            }
        }

        public override void DoControl()
        {
            Checked = !Checked;
            m_bChanged = true;
            WriteTag();
            DelayUpdate();
        }

        public override void WriteTag()
        {
            if (_TagBinding.TagBinding != "")
            {
                GlobalFunctions.CallSysFunc(this, "WriteTag", _TagBinding.TagBinding, _TagBinding.SetBitValue(Checked));
            }
            else if (m_bChanged)
            {
                // The flag is cleared first, so the change event fires once per change.
                m_bChanged = false;
                OnChange_Base();
            }
        }

        public override void UpdateBinding(object value)
        {
            // value must be a boxed double, or the casts throw. The ERROR_DATA sentinel marks the
            // control in error, and the bit read from that value still sets the state.
            IsError = ((double)value == GlobalFunctions.ERROR_DATA);
            bool check = (_TagBinding.GetBitValue((double)value) != 0);
            if (CanUpdate)
                Checked = check;
            else
                CheckStartWait(Checked == check);
        }

        public override void InitStringList()
        {
            base.InitStringList();
            m_StringList.Add(Text);
        }

        public override void UpdateStrings(List<string> StrLst)
        {
            Text = StrLst[0];
            base.UpdateStrings(StrLst);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            DrawCheckBox(pe.Graphics, ClientRectangle);
            base.OnPaint(pe);
        }

        public override void Draw(Graphics gx)
        {
            DrawCheckBox(gx, CtrlRect);
        }

        /// <summary>
        /// The box is a square as high as the font (at most the control), at the left edge and
        /// centred vertically; the text follows it.
        /// </summary>
        private void DrawCheckBox(Graphics g, Rectangle rect)
        {
            // A transparent back colour leaves the background unpainted.
            if (BackColor != Color.Transparent)
            {
                m_BackBrush = GlobalFunctions.GetBrush(BackColor);
                g.FillRectangle(m_BackBrush, rect);
            }
            // The box stays at least two pixels shorter than the area. Example: font height 16 in
            // a 20-pixel rect gives a 16-pixel box starting 2 pixels down.
            int size = System.Math.Min(Font.Height, rect.Height - 2);
            Rectangle box = new Rectangle(rect.Left + 2, rect.Top + (rect.Height - size) / 2, size, size);
            g.FillRectangle(GlobalFunctions.GetBrush(Color.White), box);
            g.DrawRectangle(GlobalFunctions.GetPen(Color.Black, 1f), box);
            if (Checked)
            {
                Pen pen = GlobalFunctions.GetPen(Color.Black, 2f);
                // The points scale with size by integer division. A 15-pixel box gives a tick from
                // (3,7) to (6,12) to (12,3), relative to its top-left.
                g.DrawLines(pen, new Point[] { new Point(box.Left + size / 5, box.Top + size / 2),
                    new Point(box.Left + size * 2 / 5, box.Bottom - size / 4),
                    new Point(box.Right - size / 5, box.Top + size / 4) });
            }
            if (ForeColor != Color.Transparent)
            {
                // The text starts 4 pixels after the box and runs to the right edge.
                Rectangle textRect = new Rectangle(box.Right + 4, rect.Top, rect.Right - box.Right - 4, rect.Height);
                DrawLayoutText(g, TextAlignment.MiddleLeft, textRect);
            }
        }
    }
}
