/*
 * Adds an optional filled triangle arrow to a button, pointing up when IsUpBtn is set and down
 * when only IsDnBtn is set. OnPaint draws it in client coordinates inset by 2 pixels. Draw shifts
 * the same rectangle by CtrlPos to paint onto another surface. Both paths use DrawArrow, which
 * fills the rectangle with the back colour before drawing the black triangle.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ControlsLib
{
    public class MyButton1 : Button
    {
        public bool IsUpBtn = false;
        public bool IsDnBtn = false;
        Bitmap bmp;
        SolidBrush br;
        System.ComponentModel.IContainer components;
        public MyButton1()
        {
            InitializeComponent();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            // With neither flag set the button paints exactly as its base does; if both are set,
            // IsUpBtn wins.
            if (IsUpBtn || IsDnBtn)
            {
                this.DrawArrow(pe.Graphics, IsUpBtn, new Rectangle(2, 2, this.ClientRectangle.Width - 4, this.ClientRectangle.Height - 4));
            }
            base.OnPaint(pe);
        }

        public override void Draw(Graphics gx)
        {
            base.Draw(gx);
            if (IsUpBtn || IsDnBtn)
            {
                DrawArrow(gx, IsUpBtn, new Rectangle(this.CtrlPos.X + 2, this.CtrlPos.Y + 2, this.ClientRectangle.Width - 4, this.ClientRectangle.Height - 4));
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
        }

        /// <summary>
        /// Arrow corners sit a quarter of the rectangle in from each edge. For a 20 by 20 rectangle
        /// at (2,2), LeftX is 7, RightX 17, TopY 7, BottomY 17 and MiddleX 12, so an up arrow runs
        /// from (7,17) and (17,17) to the apex at (12,7).
        /// </summary>
        private void DrawArrow(Graphics g, bool IsUp, Rectangle rect)
        {
            m_BackBrush = GlobalFunctions.GetBrush(BackColor);
            g.FillRectangle(m_BackBrush, rect);
            int ctrlwidth = rect.Width;
            int ctrlheight = rect.Height;
            Point[] ArrowPoints;
            int LeftX = rect.Left + ctrlwidth / 4;
            int RightX = rect.Right - ctrlwidth / 4;
            int TopY = rect.Top + ctrlheight / 4;
            int BottomY = rect.Bottom - ctrlheight / 4;
            int MiddleX = rect.Left + ctrlwidth / 2;
            if (!IsUp)
            {
                ArrowPoints = new Point[] {
                    new Point(LeftX, TopY),
                    new Point(RightX, TopY),
                    new Point(MiddleX, BottomY)};
            }
            else
            {
                ArrowPoints = new Point[] {
                    new Point(LeftX, BottomY),
                    new Point(RightX, BottomY),
                    new Point(MiddleX, TopY)};
            }
            br = GlobalFunctions.GetBrush(Color.Black);
            g.FillPolygon(br, ArrowPoints);

        }

        /// <summary>
        /// Disposes the component container and clears the arrow brush reference.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                if (br != null)
                {
                    br = null;
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
