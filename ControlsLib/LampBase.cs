/*
 * Draws a lamp as a rectangle or a circle, with a selectable border and the text of the current
 * band. In the page-drawn Draw, a circle is composed off-screen. The background, the base drawing,
 * the frame and the text go into the shared RgnBmp, which is then copied into the shared buffer
 * BufBmp1. An elliptical mask kept in BufBmp2 is overlaid, and the result is drawn onto the page
 * with a key colour. The mask is rebuilt only on the first Draw after the page is activated.
 * Without a circle, everything is drawn straight onto the page graphics.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DesignTimeTool;

namespace ControlsLib
{
    public class LampBase : AnimateFontBase
    {
        private BorderStyle m_BorderStyle = BorderStyle.Fixed3D;
		private bool m_Circle = false;
        private Bitmap CircleBmp1;
        private Bitmap CircleBmp2;
        /// <summary>
        /// Set by page activation and cleared by Draw once the circle mask in BufBmp2 has been
        /// rebuilt.
        /// </summary>
        private bool PageActivated = false;
        private SolidBrush Key2Br;
        public int FrameType = 0; //0: Envelope 1: Flat

        private System.ComponentModel.IContainer components = null;
        
        public LampBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adds each band's text in band order after the entries the base adds.
        /// </summary>
        public override void InitStringList()
        {
            base.InitStringList();

            for (int i = 0; i < Bands.Count; i++)
            {
                m_StringList.Add(Bands[i].Text);
            }
        }

        public override void UpdateStrings(List<string> StrLst)
        {
            // Band i takes StrLst[i], so StrLst must not have more entries than Bands. The shown
            // text is then reset from the current band.
            for (int i = 0; i < StrLst.Count; i++)
            {
                Bands[i].Text = StrLst[i];
            }

            if (Bands.Count > 0) Text = Bands[BandIdx].Text;

            base.UpdateStrings(StrLst);
        }

		[Category("Border Properties"),
		EditorAttribute(typeof(BorderStyleEditor), typeof(System.Drawing.Design.UITypeEditor)),
		DescriptionAttribute("Select border style.")]
		public System.Windows.Forms.BorderStyle BorderStyle
        {
			get { return m_BorderStyle; }
            set
            {
				m_BorderStyle = value;
				UpdateControl();
            }
        }

		[Category("Shape Properties"),
		DescriptionAttribute("Select shape.")]
		public bool Circle
		{
			get { return m_Circle; }
			set
			{
				m_Circle = value;
				UpdateControl();
			}
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			DrawButtonFrame(pe.Graphics);

			DrawText(pe.Graphics);
			base.OnPaint(pe);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
		}

        /// <summary>
        /// After the base initialisation, a page parent's activation is hooked so the circle mask
        /// is rebuilt.
        /// </summary>
        public override void PropertiesInited()
        {
            base.PropertiesInited();
            if (ParentIsFm())
            {
                ParentFm.OnActivated += new ScreenFm.ActivateDelegate(fm_OnActivated);
            }
        }

        private void fm_OnActivated()
        {
            PageActivated = true;
        }

        public override void Draw(Graphics gx)
        {
            CircleBmp1 = GlobalFunctions.BufBmp1;
            CircleBmp2 = GlobalFunctions.BufBmp2;

            // r is 1 px smaller in width and height, so the ellipse fits inside CtrlRect.
            Rectangle r = new Rectangle(CtrlRect.Left, CtrlRect.Top, CtrlRect.Width - 1, CtrlRect.Height - 1);
            Graphics gxOrg = gx;
            Graphics ngx = Graphics.FromImage(GlobalFunctions.RgnBmp);
            Color c0 = Color.FromArgb(10, 10, 10);
            Color c2 = Color.Blue;
            Graphics cgx = Graphics.FromImage(CircleBmp1);
            m_BackBrush = GlobalFunctions.GetBrush(BackColor);
            if (Circle)
            {
                // Everything outside the ellipse stays c0, which is later passed as the key colour
                // when the result is drawn onto the page.
                ngx.FillRectangle(GlobalFunctions.GetBrush(c0), CtrlRect);
                if (BackColor != Color.Transparent)
                {
                    ngx.FillEllipse(m_BackBrush, r);
                }
                // BufBmp2 is a shared buffer, and the mask drawn here is reused by later draws
                // until the page is activated again.
                if (PageActivated)
                {
                    PageActivated = false;
                    Graphics cgx2 = Graphics.FromImage(CircleBmp2);
                    cgx2.FillRectangle(GlobalFunctions.GetBrush(c0), CtrlRect);

                    Key2Br = GlobalFunctions.GetBrush(c2);
                    cgx2.FillEllipse(Key2Br, r);
                    cgx2.Dispose();
                }
                // From here the base drawing, the frame and the text go into RgnBmp rather than
                // onto the page.
                gx = ngx;
            }
            else
            {
                // No background fill while a GIF is being drawn or when the control is
                // transparent.
                if (IsDrawingGif == false && BackColor != Color.Transparent)
                {
                    gx.FillRectangle(m_BackBrush, CtrlRect);
                }
            }

            base.Draw(gx);
            
            if (BorderStyle != BorderStyle.None) DrawButtonFrame(gx);
            // The text is drawn for bands of at most one frame, or whenever the control shows an
            // error.
            if ((Bands.Count > 0 && Bands[BandIdx].FrameCnt <= 1) || IsError == true) DrawText(gx);

            if (Circle)
            {
                // The composed area is copied into BufBmp1, and the blue ellipse of the mask is
                // overlaid with key c2. BufBmp1 is then put on the page with key c0, so only the
                // area inside the ellipse shows.
                cgx.DrawImage(GlobalFunctions.RgnBmp, CtrlRect, CtrlRect, GraphicsUnit.Pixel);
                BitmapCtrl.DrawTransparentImage(CircleBmp2, CtrlRect, CtrlRect, cgx, c2);
                BitmapCtrl.DrawTransparentImage(CircleBmp1, CtrlRect, CtrlRect, gxOrg, c0);
            }
            cgx.Dispose();
            ngx.Dispose();
            // The references to the shared buffers are dropped; the bitmaps themselves stay with
            // GlobalFunctions.
            CircleBmp1 = null;
            CircleBmp2 = null;
        }

        private void DrawText(Graphics g)
        {
            Rectangle rcText = Rectangle.Empty;

            // Page-drawn text uses page coordinates, and windowed text uses client coordinates. A
            // pushed lamp shifts its text 1 px right and down.
            if (IsAlpha)
                rcText = CtrlRect;
            else
                rcText = this.ClientRectangle;
            
            if (Pushed)
                rcText.Offset(1, 1);

			if (ForeColor != Color.Transparent)
				DrawLayoutText(g, TextAlign, rcText);
        }

        public override void DrawButtonFrame(Graphics g)
        {
            if (g == null)
                return;

            int x1, y1, x2, y2;
            x1 = this.ClientRectangle.X;
            y1 = this.ClientRectangle.Y;
            x2 = this.ClientRectangle.Right;
            y2 = this.ClientRectangle.Bottom;

            // Page-drawn frames use CtrlRect corners; windowed frames keep the client rectangle.
            if (IsAlpha)
            {
                x1 = CtrlRect.X;
                y1 = CtrlRect.Y;
                x2 = CtrlRect.Right;
                y2 = CtrlRect.Bottom;
            }

            if (BorderStyle == BorderStyle.None)
                return;

            // DrawRectangle with Width-1 covers exactly Width pixels. For Width 40 at x1=0, the
            // outline spans columns 0 to 39.
            if (BorderStyle == BorderStyle.FixedSingle)
            {
                if (Circle)
                    g.DrawEllipse(GlobalFunctions.GetPen(Color.Black, 1), new Rectangle(x1, y1, Width - 1, Height - 1));
                else
                    g.DrawRectangle(GlobalFunctions.GetPen(Color.Black, 1), new Rectangle(x1, y1, Width - 1, Height - 1));
            }
            else
            {
                if (Pushed)
                {
                    // Pushed: a double black outline with white and ControlLight lines along the
                    // right and bottom edges.
                    g.DrawRectangle(GlobalFunctions.GetPen(Color.Black, 1), new Rectangle(x1, y1, Width - 1, Height - 1));
                    g.DrawRectangle(GlobalFunctions.GetPen(Color.Black, 1), new Rectangle(x1+1, y1+1, Width - 2, Height - 2));
                    Point[] pline1 = { new Point(x2-1, y1), new Point(x2-1, y2-1), new Point(x1, y2-1) };
                    g.DrawLines(GlobalFunctions.GetPen(Color.White, 1), pline1);
                    Point[] pline2 = { new Point(x2-2, y1+1), new Point(x2-2, y2-2), new Point(x2+1, y2-2) };
                    g.DrawLines(GlobalFunctions.GetPen(SystemColors.ControlLight, 1), pline2);
                }
                else
                {
                    if (FrameType == 0) //Envelope Type
                    {
                        g.DrawRectangle(GlobalFunctions.GetPen(Color.Black, 1), new Rectangle(x1, y1, Width - 1, Height - 1));
                        // An inner ControlLight rectangle and a gray rectangle on top of the black
                        // outline.
                        g.DrawRectangle(GlobalFunctions.GetPen(SystemColors.ControlLight, 1), new Rectangle(x1+1, y1+1, Width - 3, Height - 3));
                        g.DrawRectangle(GlobalFunctions.GetPen(Color.Gray, 1), new Rectangle(x1, y1, Width - 2, Height - 2));
                    }
                    else
                    {
                        // Flat: light lines on the top and left and dark lines on the bottom and
                        // right, two pixels deep.
                        g.DrawLine(GlobalFunctions.GetPen(Color.LightGray, 1), x1, y1, x1+Width, y1);
                        g.DrawLine(GlobalFunctions.GetPen(Color.LightGray, 1), x1, y1, x1, y1+Height);
                        g.DrawLine(GlobalFunctions.GetPen(Color.White, 1), x1+1, y1+1, x1+Width - 3, y1+1);
                        g.DrawLine(GlobalFunctions.GetPen(Color.White, 1), x1+1, y1+1, x1+1, y1+Height - 3);
                        g.DrawLine(GlobalFunctions.GetPen(SystemColors.ControlDarkDark, 1), x1+Width - 1, y1, x1+Width - 1, y1+Height - 1);
                        g.DrawLine(GlobalFunctions.GetPen(SystemColors.ControlDarkDark, 1), x1, y1+Height - 1, x1+Width - 1, y1+Height - 1);
                        g.DrawLine(GlobalFunctions.GetPen(SystemColors.ControlDark, 1), x1+Width - 2, y1+1, x1+Width - 2, y1+Height - 2);
                        g.DrawLine(GlobalFunctions.GetPen(SystemColors.ControlDark, 1), x1+1, y1+Height - 2, x1+Width - 2, y1+Height - 2);
                    }
                }
            }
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
    }
}
