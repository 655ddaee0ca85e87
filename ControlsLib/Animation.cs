/*
 * Drives a control from a tag value. Each Update method clamps the value to From..To and maps it
 * linearly onto a position, a size or a fill level, and does nothing when its Enable flag is off.
 * Movement and size set the control's Location or Size directly. Fill needs OnResize to have run
 * first with EnableFill set, because that call builds the two bitmaps UpdateFill draws: a
 * key-colored background with the control's shape filled on it, and a scratch copy that is partly
 * overpainted with the key color and then drawn transparently.
 */
using System.Drawing;
using System.Windows.Forms;
using NetToolKit;
namespace ControlsLib
{
    public class Animation
    {
        /// <summary>
        /// Color painted wherever the fill should not show; UpdateFill passes the same color to
        /// DrawTransparentImage as the key.
        /// </summary>
        private Color KeyColor = NetToolKit.GlobalFunctions.TransparentKeyColor;
        /// <summary>
        /// The control the animation belongs to (the animation editor carries it over).
        /// </summary>
        public BcBase Ctrl;
        #region Movement
        private bool m_EnableMove;
        private Point m_StPos = new Point();
        private Point m_EndPos = new Point();
        /// <summary>
        /// From and To bound the tag range shared by all three effects; with From 0 and To 100 by
        /// default, a fresh animation maps tags 0..100.
        /// </summary>
        private double m_From;
        private double m_To = 100.0;
        #endregion
        #region Size
        private bool m_EnableSize;
        private Size m_StartSize = new Size(10, 10);
        private Size m_EndSize = new Size(100, 100);
        #endregion
        #region Fill
        private bool m_EnableFill;
        private int m_StartFill = 0;
        private int m_EndFill = 100;
        private SolidBrush KeyBr;
        private SolidBrush FillBr;
        /// <summary>
        /// _TmpBmp holds the full shape image and _fillbmp the per-update composite; both are
        /// recreated at the control's size on every OnResize, after the old ones are disposed.
        /// </summary>
        private Bitmap _TmpBmp;
        private Bitmap _fillbmp;
        #endregion
        public Animation()
        {
        }
        public Animation(bool movement,
            System.Drawing.Point PtFrm,
            System.Drawing.Point PtTo,
            double TagFrm,
            double TagTo)
        {
            m_EnableMove = movement;
            m_StPos = PtFrm;
            m_EndPos = PtTo;
            m_From = TagFrm;
            m_To = TagTo;
        }

        public void OnResize(Control SrcCtrl)
        {
            // Nothing is built unless fill is enabled, so enabling fill later needs another
            // OnResize before UpdateFill can draw.
            if (EnableFill)
            {
                if (_TmpBmp != null)
                {
                    _TmpBmp.Dispose();
                }
                _TmpBmp = new Bitmap(SrcCtrl.Width, SrcCtrl.Height);
                if (_fillbmp != null)
                {
                    _fillbmp.Dispose();
                }
                _fillbmp = new Bitmap(SrcCtrl.Width, SrcCtrl.Height);
                Graphics gx = Graphics.FromImage(_TmpBmp);
                KeyBr = GlobalFunctions.GetBrush(KeyColor);
                gx.FillRectangle(KeyBr, SrcCtrl.ClientRectangle);
                BcDrawingBase ObjCtrl = SrcCtrl as BcDrawingBase;
                Rect RctCtrl = SrcCtrl as Rect;
                Ellipse EtCtrl = SrcCtrl as Ellipse;
                Polygon PgCtrl = SrcCtrl as Polygon;
                // The control is read as a BcDrawingBase for its FillColor; only Rect, Ellipse and
                // Polygon (with at least one point) get a shape, and any other type leaves the
                // image fully keyed.
                FillBr = GlobalFunctions.GetBrush(ObjCtrl.FillColor);
                if (RctCtrl != null)
                {
                    gx.FillRectangle(FillBr, RctCtrl.ClientRectangle);
                }
                else if (EtCtrl != null)
                {
                    // The ellipse is inset by one pixel on each side of m_DrawRect; for example, a
                    // 50x30 rect fills the ellipse in (1,1,48,28).
                    gx.FillEllipse(FillBr,
                        new Rectangle(1, 1, EtCtrl.m_DrawRect.Width - 2, EtCtrl.m_DrawRect.Height - 2)); 
                }
                else if (PgCtrl != null && PgCtrl.Points.Count > 0)
                {
                    gx.FillPolygon(FillBr,
                        PgCtrl.GetPointArray(false));
                }
                gx.Dispose();
            }
        }
        #region Properties
        public bool EnableMove
        {
            set { m_EnableMove = value; }
            get { return m_EnableMove; }
        }
        public Point StartPosition
        {
            set { m_StPos = value; }
            get { return m_StPos; }
        }
        public Point EndPosition
        {
            set { m_EndPos = value; }
            get { return m_EndPos; }
        }
        public double From
        {
            set { m_From = value; }
            get { return m_From; }
        }
        public double To
        {
            set { m_To = value; }
            get { return m_To; }
        }
        public bool EnableSize
        {
            set { m_EnableSize = value; }
            get { return m_EnableSize; }
        }
        public Size StartSize
        {
            set { m_StartSize = value; }
            get { return m_StartSize; }
        }
        /// <summary>
        /// Each get builds a new MySize from the stored Size, so changing the returned object does
        /// not alter the animation until it is assigned back.
        /// </summary>
        public MySize Start_Size
        {
            get { return new MySize(m_StartSize.Width, m_StartSize.Height); }
            set { m_StartSize = new Size(value.Width, value.Height); }
        }
        public Size EndSize
        {
            set { m_EndSize = value; }
            get { return m_EndSize; }
        }
        public MySize End_Size
        {
            get { return new MySize(m_EndSize.Width, m_EndSize.Height); }
            set { m_EndSize = new Size(value.Width, value.Height); }
        }
        public bool EnableFill
        {
            set { m_EnableFill = value; }
            get { return m_EnableFill; }
        }
        public int StartFill
        {
            get { return m_StartFill; }
            set { m_StartFill = value; }
        }
        public int EndFill
        {
            get { return m_EndFill; }
            set { m_EndFill = value; }
        }
        #endregion
        #region Update Functions
        public void UpdateMovement(AlphaControl Ctrl, double TagValue)
        {
            if (!EnableMove)
            {
                return;
            }
            Point StPt = StartPosition;
            Point EdPt = EndPosition;
            if (TagValue < From)
            {
                TagValue = From;
            }
            else if (TagValue > To)
            {
                TagValue = To;
            }
            double DiffX = 0;
            double DiffY = 0;
            // Per-unit step: the integer pixel difference divided by the double tag span. Example:
            // start (0,0), end (100,50), From 0, To 100, tag 40 gives steps 1 and 0.5, so Location
            // becomes (40,20); the int cast truncates toward zero.
            DiffX = (EdPt.X - StPt.X) / (To - From);
            DiffY = (EdPt.Y - StPt.Y) / (To - From);

            int x = StPt.X + (int)(DiffX * (TagValue - From));
            int y = StPt.Y + (int)(DiffY * (TagValue - From));
            Ctrl.Location = new Point(x, y);
        }
        public void UpdateSize(AlphaControl Ctrl, double TagValue)
        {
            if (!EnableSize)
            {
                return;
            }
            Size StSize = StartSize;
            Size EdSize = EndSize;
            if (TagValue < From)
            {
                TagValue = From;
            }
            else if (TagValue > To)
            {
                TagValue = To;
            }
            double DiffW = 0;
            double DiffH = 0;
            // Same linear map applied to width and height; for example, 10x10 to 100x100 over
            // 0..100 at tag 50 gives 55x55.
            DiffW = (EdSize.Width - StSize.Width) / (To - From);
            DiffH = (EdSize.Height - StSize.Height) / (To - From);
            Ctrl.Size = new Size(StSize.Width + (int)(DiffW * (TagValue - From)),
                StSize.Height + (int)(DiffH * (TagValue - From)));
        }
        public void UpdateFill(BcBase Ctrl, Graphics g, double TagValue)
        {
            if (!EnableFill)
            {
                return;
            }
            if (TagValue < From)
            {
                TagValue = From;
            }
            else if (TagValue > To)
            {
                TagValue = To;
            }
            // Rate is the fraction of the height, from the top, painted with the key color: 1
            // minus the fill level interpolated between StartFill and EndFill percent. Example:
            // StartFill 0, EndFill 100, From 0, To 100, tag 25 gives 1 - 0 - 0.25 * 1 = 0.75, so
            // the top 75% is keyed and the bottom 25% of the shape shows.
            double Rate = 1 - ((double)StartFill / 100.0) - (((double)TagValue - (double)From) / ((double)To - (double)From)) * (((double)EndFill - (double)StartFill) / 100.0);
            Rectangle drect = new Rectangle(0, 0, _fillbmp.Width, (int)(_fillbmp.Height * Rate));
            Graphics tmpgx = Graphics.FromImage(_fillbmp);
            // Each update restarts from the unkeyed shape image, so a lower fill level than the
            // previous call still shows correctly.
            tmpgx.DrawImage(_TmpBmp, 0, 0);
            KeyBr = GlobalFunctions.GetBrush(KeyColor);
			tmpgx.FillRectangle(KeyBr, drect);
			tmpgx.Dispose();
			// Draws the composite over Ctrl.Bounds with KeyColor as the key, so g must use the
			// same coordinates as Ctrl.Bounds, which are those of its parent.
			NetToolKit.GlobalFunctions.DrawTransparentImage(_fillbmp, Ctrl.Bounds, g, KeyColor);
        }
        #endregion

    }
}
