using System.Drawing;
using System.Windows.Forms;

namespace ControlsLib
{
    /// <summary>
    /// Text on a screen: its Text laid out in lines (LayoutStrs) and placed by TextAlign on its
    /// BackColor. Bound to a tag, it shows the tag's value formatted by type and Decimal, or the
    /// error text while the tag reports ERROR_DATA.
    /// </summary>
    public class Label : AlphaControl
    {
        private System.ComponentModel.IContainer components;

        public Label()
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

        protected override void OnPaint(PaintEventArgs pe)
        {
            DrawLabel(pe.Graphics, ClientRectangle);
            base.OnPaint(pe);
        }

        public override void Draw(Graphics gx)
        {
            DrawLabel(gx, CtrlRect);
        }

        private void DrawLabel(Graphics g, Rectangle rect)
        {
            if (BackColor != Color.Transparent)
            {
                m_BackBrush = GlobalFunctions.GetBrush(BackColor);
                g.FillRectangle(m_BackBrush, rect);
            }
            if (ForeColor != Color.Transparent)
            {
                DrawLayoutText(g, TextAlign, rect);
            }
        }

        public override void InitStringList()
        {
            base.InitStringList();
            m_StringList.Add(Text);
        }

        public override void UpdateStrings(System.Collections.Generic.List<string> StrLst)
        {
            Text = StrLst[0];
            base.UpdateStrings(StrLst);
        }

        public override void UpdateBinding(object value)
        {
            IsError = ((value is double) && ((double)value == GlobalFunctions.ERROR_DATA));
            if (!IsError)
            {
                Text = GlobalFunctions.GetTagValue(_TagBinding.TagType, Decimal, value, Rounding, DisplayHex);
            }
        }
    }
}
