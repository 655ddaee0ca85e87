/*
 * Turns an elliptical arc or pie slice into a list of integer points and draws it with the
 * control's colours, line width and line style. DrawArc empties the shared ArcPts list and has
 * GetArcPoints refill it one whole degree at a time, each angle wrapped by GetAngle and placed on
 * the ellipse by GetAnglePoint. Setting StartAngle or SweepAngle refreshes the parent form, when
 * there is one. A pie is closed through the centre, and a line wider than one pixel becomes a
 * filled ring between two ellipses.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ControlsLib
{
    public class ArcBase : BcDrawingBase
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Selects pie mode: the point list is closed through the centre and drawn as a filled and
        /// outlined polygon instead of a line or ring.
        /// </summary>
        internal bool IsPie;
        SolidBrush ForeBr;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                if (ArcPts != null)
                {
                    ArcPts.Clear();
                    ArcPts = null;
                }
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

        /// <summary>
        /// Angles are in degrees; the defaults give a 60-degree arc starting at 0.
        /// </summary>
        float m_StartAngle = 0;
        float m_SweepAngle = 60;
        List<Point> ArcPts = new List<Point>();

        public ArcBase()
        {
            InitializeComponent();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        public float StartAngle
        {
            get { return m_StartAngle; }
            set 
            { 
                m_StartAngle = value;
                if (ParentFm != null)
                { ParentFm.Refresh(); }
            }
        }

        public float SweepAngle
        {
            get { return m_SweepAngle; }
            set 
            { 
                m_SweepAngle = value;
                if (ParentFm != null)
                { ParentFm.Refresh(); }
            }    
        }

        /// <summary>
        /// Wraps an angle in radians into [0, 2π) by removing whole turns toward zero and then
        /// adding one turn to a negative remainder; for example 5π becomes π and −π/2 becomes 3π/2.
        /// </summary>
        internal double GetAngle(double Angle)
        {
            double twopi = 2 * Math.PI;
            while (Math.Abs(Angle) >= twopi)
            {
                if (Angle >= 0)
                    Angle -= twopi;
                else
                    Angle += twopi;
            }
            if (Angle < 0)
                Angle += twopi;

            return Angle;
        }

        /// <summary>
        /// Finds where a ray from the rectangle's centre meets the inscribed ellipse by solving
        /// x²/a² + (x·tanθ)²/b² = 1 with the angle folded into the first quadrant, then restoring
        /// the quadrant's signs. Screen y grows downward, so larger angles turn clockwise on
        /// screen. Example: a 100×50 rectangle at the origin and angle 0 give a=50, b=25, x=50,
        /// y=0, the point (100, 25).
        /// </summary>
        internal Point GetAnglePoint(Rectangle Rect, double Angle)
        {
            double a = Rect.Width / 2;
            double b = Rect.Height / 2;
            double cx = Rect.X + a;
            double cy = Rect.Y + b;

            double xx = 0.00;
            double yy = 0.00;

            double tanAngle = 0.00;
            double x2 = 0.00;

            if (Angle < Math.PI * 0.5)
            {
                tanAngle = Math.Tan(Angle);
                x2 = 1 / ((1 / (a * a)) + (tanAngle * tanAngle / (b * b)));
                xx = Math.Sqrt(x2);
                yy = xx * tanAngle;
            }
            else if (Angle < Math.PI)
            {
                Angle = Math.PI - Angle;
                tanAngle = Math.Tan(Angle);
                x2 = 1 / ((1 / (a * a)) + (tanAngle * tanAngle / (b * b)));
                xx = Math.Sqrt(x2);
                yy = xx * tanAngle;
                xx *= -1;
            }
            else if (Angle < Math.PI * 1.5)
            {
                tanAngle = Math.Tan(Angle);
                x2 = 1 / ((1 / (a * a)) + (tanAngle * tanAngle / (b * b)));
                xx = Math.Sqrt(x2);
                xx *= -1;
                yy = xx * tanAngle;
            }
            else if (Angle < Math.PI * 2)
            {
                Angle = Math.PI * 2 - Angle;
                tanAngle = Math.Tan(Angle);
                x2 = 1 / ((1 / (a * a)) + (tanAngle * tanAngle / (b * b)));
                xx = Math.Sqrt(x2);
                yy = -1 * xx * tanAngle;
            }

            // An angle of 2π or more falls through every branch and yields the centre, so the
            // caller wraps angles with GetAngle first.
            return new Point((int)(xx + cx), (int)(yy + cy));
        }

        /// <summary>
        /// Negates both angles, so positive values turn counter-clockwise on screen, and appends
        /// one outer point per whole degree, |sweep|+1 in all, to the caller's list. Example: start
        /// 0 and sweep 60 step through 0, −1, … −60 degrees, wrapped to 0, 359, … 300; a fractional
        /// sweep is cut to whole degrees.
        /// </summary>
        internal List<Point> GetArcPoints(Rectangle Rect, List<Point> ArcPts, double AngST, double AngSwp)
        {
            AngST *= -1;
            AngSwp *= -1;
            List<Point> tempPts = new List<Point>();
            tempPts.Clear();
            // Inner ellipse for thick lines: the rectangle shrunk by LineWidth on every side.
            Rectangle Rect2 = new Rectangle(Rect.Left + (int)LineWidth, Rect.Top + (int)LineWidth, Rect.Width - 2 * (int)LineWidth, Rect.Height - 2 * (int)LineWidth);
            double Alfa = AngST * (Math.PI / 180);
            Point Pt = new Point(Rect.Left + Rect.Width / 2, Rect.Top + Rect.Height / 2);
            for (int i = 0; i <= Math.Abs(AngSwp); i++)
            {
                double theta = 1 * Math.PI / 180;
                int k = i;
                if (AngSwp >= 0)
                { Alfa = (AngST + k) * theta; }
                else
                {
                    Alfa = (AngST - k) * theta;
                }
                Alfa = GetAngle(Alfa);
                ArcPts.Add(GetAnglePoint(Rect, Alfa));
                tempPts.Add(GetAnglePoint(Rect2, Alfa));
            }

            // For thick lines that are not pies, the inner points are appended in reverse so that
            // the outer and inner edges form one closed ring shape.
            if (LineWidth > 1 && !IsPie)
            {
                for (int i = 0; i < tempPts.Count; i++)
                {
                    ArcPts.Add(tempPts[tempPts.Count - 1 - i]);
                }
            }
            if (IsPie)
            {
                ArcPts.Add(Pt);
            }
            return ArcPts;
        }

        /// <summary>
        /// Rebuilds the point list from the control's Bounds on every call. A pie is filled and
        /// outlined, a 1-pixel line is drawn as a polyline, and any other width fills the closed
        /// ring. Each part is skipped when its colour is Transparent.
        /// </summary>
        internal void DrawArc(Graphics g, Rectangle Rect, float StartAngle, float SweepAngle)
        {
            this.ArcPts.Clear();
            GetArcPoints(this.Bounds, ArcPts, StartAngle, SweepAngle);
            m_BasePen = GlobalFunctions.GetPen(ForeColor, LineWidth, LineStyle);
            if (IsPie)
            {
                if (FillColor != Color.Transparent)
                {
                    m_BackBrush = GlobalFunctions.GetBrush(FillColor);
                    g.FillPolygon(m_BackBrush, ArcPts.ToArray());
                }
                if (ForeColor != Color.Transparent)
                {
                    g.DrawPolygon(m_BasePen, ArcPts.ToArray());
                }
            }
            else
            {
                if (ForeColor != Color.Transparent)
                {
                    ForeBr = GlobalFunctions.GetBrush(ForeColor);
                    if (LineWidth == 1)
                    {
                        // DrawLines needs at least two points, and a zero sweep yields only one.
                        if (ArcPts.Count > 1)
                        { g.DrawLines(m_BasePen, ArcPts.ToArray()); }
                    }
                    else
                    {
                        g.FillPolygon(ForeBr, ArcPts.ToArray());
                    }

                }
            }           
        }
    }
}
