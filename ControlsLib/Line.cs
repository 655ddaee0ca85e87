/*
 * Draws a straight line between two endpoints kept in the control's own coordinates, with Point1
 * and Point2 exposing them in ParentFm's client coordinates. PropertiesInited records each
 * endpoint once as a fraction of the control's size, when InitPosRatio is set. Every later resize
 * rebuilds the endpoints from those fractions and holds them at least D pixels inside the edges.
 * Draw shifts the endpoints by Location, so the Graphics it receives is in the parent's
 * coordinates.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using NetToolKit;
namespace ControlsLib
{
	public class Line : BcDrawingBase
	{
        #region Properties
        public enum Directs
        {
            Any = 0,
            Horizontal = 1,
            Vertical = 2,
        }
        private Directs m_Direct = Directs.Any;
		private Point m_P1;
		private Point m_P2;
		/// <summary>
		/// Minimum distance in pixels kept between a rescaled endpoint and the control's edge.
		/// </summary>
		private int m_D = 5;
        #endregion
        public Line()
        {
            InitializeComponent();
        }

        #region Properties
        public Point _Point1
        {
            get
            {
                return m_P1;
            }
            set
            {
                m_P1 = value;
            }
        }
        public Point _Point2
        {
            get
            {
                return m_P2;
            }
            set
            {
                m_P2 = value;
            }
        }
        public Point Point1
        {
            get
            {
                // Converts through screen coordinates: with the control's top-left at (50,20) in
                // ParentFm's client area, _Point1 (5,5) reads as (55,25). Without a ParentFm the
                // getter returns (0,0) and the setter ignores the value.
                if (ParentFm != null)
                {
                    return ParentFm.PointToClient(PointToScreen(_Point1));
                }
                return new Point(0, 0);
            }
            set
            {
                if (ParentFm != null)
                {
                    _Point1 = PointToClient(ParentFm.PointToScreen(value));
                }
            }
        }
        public Point Point2
        {
            get
            {
                if (ParentFm != null)
                {
                    return ParentFm.PointToClient(PointToScreen(_Point2));
                }
                return new Point(0, 0);
            }
            set
            {
                if (ParentFm != null)
                {
                    _Point2 = PointToClient(ParentFm.PointToScreen(value));
                }
            }
        }
        public int D
        {
            get { return m_D; }
            set { m_D = value; }
        }
        public Directs Direction
        {
            get
            {
                return m_Direct;
            }
            set
            {
                // Changing the direction repaints the control; D and the endpoint setters do not.
                m_Direct = value;
                Invalidate();
            }
        }
        #endregion
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }
        public override void Draw(Graphics gx)
        {
            DrawLine(gx);
        }
        public void DrawLine(Graphics g)
        {
            // The pen is fetched on every draw, so color, width and style changes apply at once; a
            // Transparent ForeColor skips the stroke.
            m_BasePen = GlobalFunctions.GetPen(ForeColor, LineWidth, LineStyle);
            Point pt1 = new Point(Location.X + _Point1.X, Location.Y + _Point1.Y);
            Point pt2 = new Point(Location.X + _Point2.X, Location.Y + _Point2.Y);
            if (ForeColor != Color.Transparent)
            {
                g.DrawLine(m_BasePen, pt1.X, pt1.Y, pt2.X, pt2.Y);
            }
        }
        #region Distance
        public void GetPRs()
        {
            PRs = new XYRatio[2];
            Point[] ptAry = new Point[] { _Point1, _Point2 };
            for (int i = 0; i < PRs.Length; i++)
            {
                PRs[i] = new XYRatio();
                // Ratios are relative to the current size: _Point1 (10,5) on a 100x50 control
                // gives (0.1, 0.1). Only these ratios drive later resizes.
                PRs[i].rX = (double)ptAry[i].X / (double)Width;
                PRs[i].rY = (double)ptAry[i].Y / (double)Height;
            }
        }
        #endregion
        #region Change Properties with size
        public override void PropertiesInited()
        {
            base.PropertiesInited();
            if (InitPosRatio)
            {
                InitPosRatio = false;
                GetPRs();
            }
        }
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // A zero size, or no recorded ratios, leaves the endpoints as they are.
            if (Width == 0 || Height == 0 || PRs == null)
            {
                return;
            }
            SetPoints();
            Refresh();
        }
        private void SetPoints()
        {
            if (PRs == null)
            {
                return;
            }
            Point[] PtAry = new Point[]{_Point1, _Point2};
            for (int i = 0; i < PRs.Length; i++)
            {
                // Example: ratio 0.99 on a width of 200 gives x 198; the second point's gap of 2
                // is under D 5, so x becomes 195. The first point is held only away from the left
                // and top edges and the second only away from the right and bottom, so the clamp
                // treats Point1 as the upper-left end.
                int x = (int)((double)Width * PRs[i].rX);
                int y = (int)((double)Height * PRs[i].rY);
                #region M
                if (i == 0)
                {
                    if (x < m_D)
                    {
                        x = m_D;
                    }
                    if (y < m_D)
                    {
                        y = m_D;
                    }
                }
                else
                {
                    if (Width - x < m_D)
                    {
                        x = Width - m_D;
                    }
                    if (Height - y < m_D)
                    {
                        y = Height - m_D;
                    }
                }
                #endregion
                PtAry[i] = new Point(x, y);
            }
            _Point1 = PtAry[0];
            _Point2 = PtAry[1];
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        /// 
        private System.ComponentModel.IContainer components;
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
