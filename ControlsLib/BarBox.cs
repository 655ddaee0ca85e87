/*
 * Shows a numeric Value as a bar that fills part of the control in proportion to its place between
 * RangeLow and RangeHi, growing up, down, left or right. BarPaint starts from CtrlRect, DrawBorder
 * draws the frame and stores the remaining bar area in m_rcBar, and DrawValue asks Locate for the
 * fill edge, painting the empty part in BackColor and the filled part in ForeColor. When the
 * control is visible on a parent form and both colours are opaque, a Value change redraws only the
 * bar through the stored m_rcBar; otherwise the whole control is refreshed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using NetToolKit;

namespace ControlsLib
{
    public class BarBox : AnimateBase
    {
        private System.ComponentModel.IContainer components;
        Rectangle m_rcBkg;
        /// <summary>
        /// Bar area inside the border, kept between paints for Value changes that redraw only the
        /// bar.
        /// </summary>
        Rectangle m_rcBar;

        BorderStyle m_BorderStyle;
        double m_RangeLo = -100;
        double m_RangeHi = 100;

        public enum Directs
        {
            Up = 0,
            Down = 1,
            Left = 2,
            Right = 3
        }
        Directs _Direct;
        double m_Value;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        SolidBrush m_ForeBrush=null;

        public BarBox()
        {
            InitializeComponent();
            _IsBarBox = true;
            BackColor = Color.Lime;
            ForeColor = Color.Blue;
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            BarPaint(pe.Graphics);
            base.OnPaint(pe);
        }

        public override void Draw(Graphics gx)
        {
            BarPaint(gx);
        }

        public void BarPaint(Graphics g)
        {
            m_rcBkg = CtrlRect;
            m_rcBar = m_rcBkg;
            DrawBorder(g, m_rcBkg);
            DrawValue(g);
        }

        public BorderStyle BorderStyle
        {
            get { return m_BorderStyle; }
            set 
            { 
                m_BorderStyle = value;
                UpdateControl();
            }
        }

        private void DrawBorder(Graphics g, Rectangle rc)
        {
            // A 3D frame takes two pixels on each side and a single line one. The outline is drawn
            // one pixel smaller because DrawRectangle covers width+1 by height+1 pixels.
            if (BorderStyle == BorderStyle.Fixed3D)
            {
                GlobalFunctions.Draw3DFrame(g, new Rectangle(rc.Left, rc.Top, rc.Width - 1, rc.Height - 1));
                m_rcBar = new Rectangle(rc.Left + 2, rc.Top + 2, rc.Width - 4, rc.Height - 4);
                return;
            }
            else if (BorderStyle == BorderStyle.FixedSingle)
            {
                g.DrawRectangle(GlobalFunctions.GetPen(Color.Black, 1), new Rectangle(rc.Left, rc.Top, rc.Width - 1, rc.Height - 1));
                m_rcBar = new Rectangle(rc.Left + 1, rc.Top + 1, rc.Width - 2, rc.Height - 2);
                return;
            }
            else { m_rcBar = rc; }
        }

        public double RangeLow
        {
            get
            {
                return m_RangeLo;
            }
            set
            {
                m_RangeLo = value;
                // IsAlpha picks an immediate Refresh instead of a deferred Invalidate.
                if (IsAlpha)
                { Refresh(); }
                else
                { Invalidate(); }
            }
        }

        public double RangeHi
        {
            get { return m_RangeHi; }
            set
            {
                m_RangeHi = value;
                if (IsAlpha)
                { Refresh(); }
                else
                { Invalidate(); }
            }
        }

        public Directs Direction
        {
            get { return _Direct; }
            set
            {
                if (_Direct != value)
                {
                    _Direct = value;
                    if (IsAlpha)
                    { Refresh(); }
                    else
                    { Invalidate(); }
                }
            }
        }

        public double Value
        {
            get { return m_Value; }
            set
            {
                if (m_Value != value)
                {
                    m_Value = value;
                    if (Visible && ParentFm != null)
                    {
                        // A Transparent colour is never filled by DrawValue, so painting over the
                        // old bar would leave it visible; the full control is refreshed instead.
                        if (BackColor == Color.Transparent || ForeColor == Color.Transparent)
                        {
                            Refresh();
                        }
                        else
                        {
                            Graphics g = ParentFm.CreateGraphics();
                            // The bar is not drawn while the current band blinks, nor when BandIdx
                            // is past the end of Bands.
                            if (BandIdx < Bands.Count)
                            {
                                if (!Bands[BandIdx].Blink)
                                { DrawValue(g); }
                            }
                            g.Dispose();
                        }
                    }
                }
            }
        }

        public override void UpdateBinding(object value)
        {
            // The bound value must be a boxed double; a boxed int or a string throws
            // InvalidCastException here.
            Value = (double)value;
            base.UpdateBinding(value);
        }

        /// <summary>
        /// Splits the bar area into the empty part Rect1 and the filled part Rect2. Vertically, v
        /// is the distance from the top to the fill edge, and both Up and Down fill k = Height −
        /// max(v − 1, 0) pixels, Up from the bottom and Down from the top. Horizontally, v counts
        /// from the left: Right fills v pixels from the left and Left fills v pixels from the
        /// right. Example: height 100, range −100 to 100 and Value 0 give v=50, j=49, k=51.
        /// </summary>
        private void DrawValue(Graphics g)
        {
            // Before the first BarPaint the stored bar area is an empty rectangle, so a Value
            // change then draws nothing.
            if (m_rcBar.Width == 0)
            { return; }
            Rectangle Rect1, Rect2;
            int v;
            v = Locate(Value);

            int xST, yST, wid, hit;
            if (Direction == Directs.Up || Direction == Directs.Down)
            {
                int j, k;
                j = v - 1;
                if (j < 0)
                { j = 0; }
                k = m_rcBar.Height - j;
                xST = m_rcBar.Left;
                yST = m_rcBar.Top;
                wid = m_rcBar.Width;
                int lv;
                if (Direction == Directs.Up)
                { lv = j; }
                else
                { lv = k; }
                Rect1 = new Rectangle(xST, yST, wid, lv);

                xST = m_rcBar.Left;
                yST = m_rcBar.Top;
                if (Direction == Directs.Up)
                {
                    yST += v - 1;
                }
                else
                {
                    yST = Rect1.Bottom;
                }
                // At the top of the range v is 0 and the Up start would sit one pixel above the
                // bar, so it is pulled back to the top.
                if (yST <= m_rcBar.Top)
                {
                    yST = m_rcBar.Top;
                }
                wid = m_rcBar.Width;
                if (Direction == Directs.Up)
                {
                    lv = k;
                }
                else
                {
                    lv = j;
                }
                if (lv > m_rcBar.Height)
                { lv = m_rcBar.Height; }
                Rect2 = new Rectangle(xST, yST, wid, lv);
            }
            else
            {
                int j, k;
                j = v;
                k = m_rcBar.Width - j;

                xST = m_rcBar.Left;
                yST = m_rcBar.Top;
                wid = m_rcBar.Width;
                if (Direction == Directs.Right)
                { wid = j; }
                else
                { wid = k; }
                hit = m_rcBar.Height;
                Rect2 = new Rectangle(xST, yST, wid, hit);

                xST = m_rcBar.Left;
                yST = m_rcBar.Top;
                if (Direction == Directs.Right)
                {
                    xST += j;
                    wid = k;
                }
                else
                {
                    xST += k;
                    wid = j;
                }
            
                hit = m_rcBar.Height;
                Rect1 = new Rectangle(xST, yST, wid, hit);
            }
            // After this swap, Rect2 is the filled part and Rect1 the empty part for every
            // direction.
            if (Direction == Directs.Down || Direction == Directs.Left)
            {
                Rectangle rcTemp = Rect2;
                Rect2 = Rect1;
                Rect1 = rcTemp;
            }
            Color TempColor = this.BackColor;
            m_BackBrush = GlobalFunctions.GetBrush(TempColor);
            if (TempColor != Color.Transparent)
            {
                g.FillRectangle(m_BackBrush, Rect1);
            }
            m_ForeBrush = GlobalFunctions.GetBrush(ForeColor);
            if (ForeColor != Color.Transparent)
            {
                g.FillRectangle(m_ForeBrush, Rect2);
            }
        }

        /// <summary>
        /// Maps Value to a pixel offset from the bar's top or left edge, clamped to the range.
        /// Vertical offsets run from 0 at RangeHi to Height + 1 at or below RangeLow, so
        /// DrawValue's v − 1 lands on Height; horizontal ones run from 0 at RangeLow to Width at
        /// RangeHi. When both range ends are equal, every value takes one of the first two
        /// branches, so the division never sees a zero span.
        /// </summary>
        private int Locate(double Value)
        {
            int Index = 0;
            double Lo = m_RangeLo;
            double Hi = m_RangeHi;
            if (_Direct == BarBox.Directs.Up || _Direct == BarBox.Directs.Down)
            {
                if (Value >= Hi)
                {
                    Index = m_rcBar.Top;
                }
                else if (Value <= Lo)
                {
                    Index = m_rcBar.Bottom + 1;
                }
                else
                {
                    // Example: top 0, height 100, range −100 to 100 and Value 50 give 100 × (1 −
                    // 150/200) = 25.
                    Index = (int)(m_rcBar.Top + m_rcBar.Height * (1 - (Value - Lo) / (Hi - Lo)));
                }
                Index -= m_rcBar.Top;
            }
            else
            {
                if (Value >= Hi)
                {
                    Index = m_rcBar.Right;
                }
                else if (Value <= Lo)
                {
                    Index = m_rcBar.Left;
                }
                else
                {
                    Index = (int)(m_rcBar.Left + m_rcBar.Width * (Value - Lo) / (Hi - Lo));
                }
                Index -= m_rcBar.Left;
            }

            return Index;
        }
    }
}
