/*
 * Draws an ellipse inside the control's drawing rectangle, with an optional fill and outline, on
 * both the paint path and the external Draw path. The shape is skipped while fill animation is
 * enabled, which leaves drawing to the base class in that case.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DataStore;

namespace ControlsLib
{
    public class Ellipse : BcDrawingBase
    {
        public Ellipse() 
        {
            InitializeComponent();
        }

        public Boolean Circle
        {
            get { return m_Circle; }
            // Only at the moment it is set to true does it square the control by copying Height to
            // Width, so 80x40 becomes 40x40.
            set
            {
                m_Circle = value;
                if (m_Circle)
                    Width = Height;
            }
        }
        protected override void OnPaint(PaintEventArgs pe)
        {
            if (!Animation.EnableFill)
            {
                DrawEllipse(pe.Graphics);
            }
            base.OnPaint(pe);
        }
        public override void Draw(Graphics gx)
        {
            if (!Animation.EnableFill)
            {
                DrawEllipse(gx);
            }
            base.Draw(gx);
        }
        private void DrawEllipse(Graphics g)
        {
            // The fill is drawn before the outline so the outline stays on top, and a transparent
            // color skips its part, so transparent fill and fore colors draw nothing.
            if (FillColor != Color.Transparent)
            {
                // The brush and pen are stored in the base fields and rebuilt from the current
                // colors on every draw, so color changes show at the next paint.
                m_BackBrush = GlobalFunctions.GetBrush(FillColor);
                g.FillEllipse(m_BackBrush, m_DrawRect);
            }
            if (ForeColor != Color.Transparent)
            {
                m_BasePen = GlobalFunctions.GetPen(ForeColor, LineWidth, LineStyle);
                g.DrawEllipse(m_BasePen, m_DrawRect);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code
        private System.ComponentModel.IContainer components;
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
