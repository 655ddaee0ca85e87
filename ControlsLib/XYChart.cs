/*
 * Draws an XY line chart inside a WinForms control, with a grid, axis labels and unit captions;
 * each curve's points are read from a recipe file and live tag values. On every paint, XYChart
 * builds a fresh XYCtrl, which lays out the plot rectangle and grid from the two AxisData objects
 * and the control's font. XYChart then wraps each XYData curve in an XYDrawing that uses that plot
 * rectangle. XYCtrl.DrawCurve paints the background and grid first, then asks each XYDrawing to
 * load its values, map them to pixels and draw a polyline. Nothing is cached between paints, so a
 * Refresh rereads every recipe and tag value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace ControlsLib
{
    public class XYChart : BcFontBase
    {
        /// <summary>
        /// XY treats each value pair as absolute (x, y); Profile treats the x values as steps added
        /// up from zero (see XYDrawing.CreateCurve).
        /// </summary>
        public enum CurveTypes
        {
            XY,
            Profile,
        }
        CurveTypes m_Type;
        private System.ComponentModel.IContainer components;

        Color _TxtColor = System.Drawing.Color.Black;
        Color _GridColor = System.Drawing.Color.Gray;
        AxisData m_X = new AxisData();
        AxisData m_Y = new AxisData();

        List<XYDrawing> m_ProfileData = new List<XYDrawing>();
        /// <summary>
        /// Curve definitions only; the XYDrawing objects built from them are created anew on each
        /// paint and are not kept.
        /// </summary>
        List<XYData> m_Curves = new List<XYData>();

        public XYChart()
        {
            InitializeComponent();
            TagType = GlobalFunctions.TagTypes.Analog;
            // ForeColor is the fill of the plot area in XYCtrl.DrawBkg; Transparent leaves the
            // plot area showing the BackColor fill.
            ForeColor = Color.Yellow;
        }

        public CurveTypes Type
        {
            get
            {
                return m_Type;
            }
            set
            {
                // Repaint only on an actual change; setting the same type again causes no repaint.
                if (m_Type != value)
                {
                    m_Type = value;
                    this.Invalidate();
                }
            }
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
        }

        public override void SetParent(ScreenFm Fm)
        {
            base.SetParent(Fm);
            Set_Timer(1000);
        }

        /// <summary>
        /// Refresh repaints at once through OnPaint, which rebuilds the layout and rereads all
        /// curve data.
        /// </summary>
        public override void Scan_1s()
        {
            Refresh();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            // The chart is painted before the base paint here, while Draw paints the base first
            // and the chart on top.
            CreateXYData(pe.Graphics);
            base.OnPaint(pe);
        }

        public override void Draw(Graphics gx)
        {
            base.Draw(gx);
            CreateXYData(gx);
        }

        public override MyFont TextFont
        {
            // Reads and writes m_Font directly; XYCtrl measures and draws its text with the
            // control's Font property, not this one.
            get { return this.m_Font; }
            set { this.m_Font = value; }
        }

        public Color TextColor
        {
            get { return _TxtColor; }
            set
            {
                _TxtColor = value;
                this.Invalidate();
            }
        }
        public Color GridColor
        {
            get { return _GridColor; }
            set
            {
                _GridColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Replacing the axis object repaints; changing fields of the returned AxisData does not
        /// repaint until the next paint.
        /// </summary>
        public AxisData X_Axis
        {
            get { return m_X; }
            set
            {
                m_X = value;
                this.Invalidate();
            }
        }
        public AxisData Y_Axis
        {
            get { return m_Y; }
            set
            {
                m_Y = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Builds the layout once, then gives every curve the same plot rectangle xd.m_rcBkg, so
        /// all curves share one scale; drawing happens only in xd.DrawCurve.
        /// </summary>
        protected virtual void CreateXYData(Graphics g)
        {
            XYCtrl xd = new XYCtrl(this);
            for (int i = 0; i < this.Curves.Count; i++)
            {
                xd.AddProfile(new XYDrawing(this.Curves[i], xd.m_rcBkg, this));
            }
            xd.DrawCurve(g);
        }

        public List<XYData> Curves
        {
            get { return m_Curves; }
            // Replacing the list does not repaint; the new curves appear on the next paint.
            set { m_Curves = value; }
        }

        protected override void Dispose(bool disposing)
        {
            // Curves, profile drawings, the font and axes are released only when the designer
            // container exists; each list entry is disposed and then nulled before the list is
            // dropped.
            if (disposing && components != null)
            {
                components.Dispose();
                if (m_Font != null) { m_Font.Dispose(); m_Font = null; }
                if (m_X != null) { m_X = null; }
                if (m_Y != null) { m_Y = null; }
                if (m_ProfileData != null)
                {
                    for (int i = 0; i < m_ProfileData.Count; i++)
                    {
                        m_ProfileData[i].Dispose();
                        m_ProfileData[i] = null;
                    }
                    m_ProfileData.Clear();
                    m_ProfileData = null;
                }
                if (m_Curves != null)
                {
                    for (int i = 0; i < m_Curves.Count; i++)
                    {
                        m_Curves[i].Dispose();
                        m_Curves[i] = null;
                    }
                    m_Curves.Clear();
                    m_Curves = null;
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }

    /// <summary>
    /// Axis scale and label settings. Divisions gives major grid lines and labels, SubDivisions
    /// splits each major cell with dashed lines, Decimal is the label digit count, and Unit is the
    /// caption text.
    /// </summary>
    public class AxisData
    {
        #region Axis data

        private int m_Divs = 5;
        private int m_SubDivs = 2;
        private double _RngL = 0;
        private double _RngH = 100;
        private int m_Dec = 1;
        private string m_unit = "";

        public AxisData() { }
        /// <summary>
        /// The constructors store their arguments without the zero checks used by the Divisions and
        /// SubDivisions setters.
        /// </summary>
        public AxisData(int Div, int SubDiv, double RngLo, double RngHi, int Dec)
            : this(Div, SubDiv, RngLo, RngHi, Dec, "")
        {
        }
        public AxisData(int Div, int SubDiv, double RngLo, double RngHi, int Dec, string unit)
        {
            m_Divs = Div;
            m_SubDivs = SubDiv;
            _RngL = RngLo;
            _RngH = RngHi;
            m_Dec = Dec;
            m_unit = unit;
        }

        public int Divisions
        {
            get
            {
                return m_Divs;
            }
            set
            {
                // Zero is ignored because XYCtrl divides the plot width and height by Divisions
                // and SubDivisions.
                if (value == 0) { return; }
                m_Divs = value;
            }
        }

        public int SubDivisions
        {
            get
            {
                return m_SubDivs;
            }
            set
            {
                if (value == 0) { return; }
                m_SubDivs = value;
            }
        }

        public double RangeLow
        {
            get
            {
                return _RngL;
            }
            set
            {
                _RngL = value;
            }
        }

        public double RangeHi
        {
            get
            {
                return _RngH;
            }
            set
            {
                _RngH = value;
            }
        }

        public int Decimal
        {
            get
            {
                return m_Dec;
            }
            set
            {
                m_Dec = value;
            }
        }

        public string Unit
        {
            get
            {
                return m_unit;
            }
            set
            {
                m_unit = value;
            }
        }
        #endregion

    }
    /// <summary>
    /// One curve definition: Source names the recipe file, and Color and Width set the pen.
    /// </summary>
    public class XYData : IDisposable
    {
        List<int> Tags;
        DataSet CurRecipe;

        string m_Source = "";
        Color m_Color = Color.Blue;
        int m_Width = 1;

        public XYData()
        {
        }
        public XYData(string Src, Color Clr, int Wd)
        {
            m_Source = Src;
            m_Color = Clr;
            m_Width = Wd;
        }
        /// <summary>
        /// Copies Source, Color and Width only; the tag list is loaded later by GetProfileData.
        /// </summary>
        public XYData(XYData pd)
        {
            m_Source = pd.Source;
            m_Color = pd.Color;
            m_Width = pd.Width;
        }

        /// <summary>
        /// Loads "&lt;ResourceFolder&gt;\Recipe\&lt;Recipe&gt;.Rcp" as XML into a DataSet, or
        /// returns null when the file does not exist.
        /// </summary>
        DataSet OpenRecipe(string Recipe, BcBase Ctrl)
        {
            DataSet DS = null;
            String path = Ctrl.ResourceFolder + "\\Recipe\\" + Recipe + ".Rcp";
            if (System.IO.File.Exists(path))
            {
                DS = new DataSet();
                XmlReaderSettings settings = new XmlReaderSettings();
                // The DTD is skipped and no resolver is set, so the reader does not load external
                // resources referenced by the file.
                settings.DtdProcessing = DtdProcessing.Ignore;
                settings.XmlResolver = null;
                using (XmlReader reader = XmlReader.Create(path, settings))
                {
                    DS.ReadXml(reader);
                }
            }
            return DS;
        }

        /// <summary>
        /// Returns a flat list with one current value per recipe tag, in tag order. XYDrawing reads
        /// it as pairs: even index x, odd index y. A missing recipe or a null tag list gives an
        /// empty list and no curve.
        /// </summary>
        public List<double> GetProfileData(BcBase Ctrl)
        {
            List<double> ls = new List<double>();
            DataSet DS = OpenRecipe(this.Source, Ctrl);
            if (DS == null) { return ls; }
            DataTable RcpElements = DS.Tables["RecipeElement"];
            DataTable RcpData = DS.Tables["RecipeData"];
            // The tag list is kept in the field so Dispose can drop it; each entry is an index
            // into GlobalFunctions.Tags.
            Tags = RecipeView.GetRecipeTags(DS);
            if (Tags != null)
            {
                for (int ti = 0; ti < Tags.Count; ti++)
                {
                    ls.Add(GlobalFunctions.Tags[Tags[ti]].ValueDouble);
                }
            }
            return ls;
        }

        public string Source
        {
            get { return m_Source; }
            set { m_Source = value; }

        }
        public Color Color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        public int Width
        {
            get { return m_Width; }
            set { m_Width = value; }
        }
        #region IDisposable Members

        public void Dispose()
        {
            if (Tags != null) { Tags = null; }
        }

        #endregion
    }
    /// <summary>
    /// Per-paint layout and grid painter. The constructor fixes labels, the plot rectangle and grid
    /// steps; DrawCurve paints the grid, then every added profile.
    /// </summary>
    public class XYCtrl
    {
        public Rectangle m_rcBkg;
        XYChart m_Ctrl;

        AxisData X_Axis;
        AxisData Y_Axis;

        //add profiles
        List<XYDrawing> m_Profiles = new List<XYDrawing>();

        //grids geomery
        int XGW;
        /// <summary>
        /// Pixel steps: XGW/YGW between major lines, XSub/YSub between dashed lines before the
        /// remainder pixels are spread.
        /// </summary>
        int YGW;
        int XSub;
        int YSub;

        string[] X_Labels;
        string[] Y_Labels;

        Font m_Font;

        public XYCtrl(XYChart Ctrl)
        {
            m_Ctrl = Ctrl;
            m_Font = m_Ctrl.Font;

            X_Axis = m_Ctrl.X_Axis;
            Y_Axis = m_Ctrl.Y_Axis;

            // Labels must exist before GetBkgRect, which measures them to size the margins.
            X_Labels = new string[X_Axis.Divisions + 1];
            GetLabels(ref X_Labels, X_Axis);
            Y_Labels = new string[Y_Axis.Divisions + 1];
            GetLabels(ref Y_Labels, Y_Axis);

            m_rcBkg = GetBkgRect(m_Ctrl.CtrlRect);//calculate background 
            //setting grids
            XGW = m_rcBkg.Width / X_Axis.Divisions;
            // The plot width is trimmed to a multiple of Divisions, so XGW divides it exactly;
            // XSub may still leave a remainder, which GetRemains spreads.
            XSub = XGW / X_Axis.SubDivisions;
            YGW = m_rcBkg.Height / Y_Axis.Divisions;
            YSub = YGW / Y_Axis.SubDivisions;
        }

        /// <summary>
        /// Fills Divisions+1 labels evenly. For example, range 0..100 with 5 divisions and Decimal
        /// 1 gives "0.0", "20.0", "40.0", "60.0", "80.0", "100.0".
        /// </summary>
        void GetLabels(ref string[] labels, AxisData axis)
        {
            double nextDiv = (axis.RangeHi - axis.RangeLow) / (axis.Divisions * 1.0);
            double value = 0;
            for (int i = 0; i < labels.Length; i++)
            {
                // The end labels take RangeLow and RangeHi directly, so floating-point steps
                // cannot shift the end values.
                if (i == 0) { value = axis.RangeLow; }
                else if (i == labels.Length - 1) { value = axis.RangeHi; }
                else value = axis.RangeLow + (nextDiv * i);
                labels[i] = value.ToString("F" + axis.Decimal.ToString());
            }
        }

        /// <summary>
        /// Left margin is the top Y label's width plus half the first X label's width; top margin
        /// is twice the text height. Width also loses half the last X label, and height loses five
        /// text heights for labels and the X unit.
        /// </summary>
        Rectangle GetBkgRect(Rectangle rect)
        {
            Graphics g = m_Ctrl.CreateGraphics();
            SizeF w0 = g.MeasureString(X_Labels[X_Labels.Length - 1], m_Font);
            SizeF h0 = g.MeasureString(Y_Labels[Y_Labels.Length - 1], m_Font);
            int wt = (int)(h0.Width + (g.MeasureString(X_Labels[0], m_Font).Width / 2f));
            int ht = (int)w0.Height * 2;
            g.Dispose();
            int wb = (int)(rect.Width - ((int)(wt + (w0.Width / 2f))));
            int hb = rect.Height - (int)w0.Height * 5;//bigger than two margin
            rect = new Rectangle(m_Ctrl.CtrlRect.Left + wt, m_Ctrl.CtrlRect.Top + ht, wb, hb);
            // The rectangle is shrunk to exact multiples of the divisions and centred. For
            // example, width 203 with 5 divisions loses 3 pixels and moves right by 1.
            int hi = rect.Height % Y_Axis.Divisions;// Remains
            int wi = rect.Width % X_Axis.Divisions;
            return new Rectangle(rect.Left + (wi / 2), rect.Top + (hi / 2), rect.Width - wi, rect.Height - hi);
        }

        public void AddProfiles(XYDrawing[] pfds) { m_Profiles.AddRange(pfds); }
        public void AddProfile(XYDrawing pfd) { m_Profiles.Add(pfd); }

        /// <summary>
        /// Spreads width % div extra pixels from both ends inward. For example, 8 over 3 gives
        /// [1,0,1] and 7 over 3 gives [1,0,0].
        /// </summary>
        int[] GetRemains(int width, int div)
        {
            int[] pts = new int[div];
            for (int i = 0; i < div; i++) { pts[i] = 0; }
            int m = width % div;
            for (int i = 0; i < div; i++)
            {
                if (m > 0)
                {
                    pts[i] = 1;
                    m--;
                    if (m > 0)
                    {
                        pts[div - 1 - i] = 1;
                        m--;
                    }
                }
            }
            return pts;
        }

        /// <summary>
        /// Fills the control, then the plot area, then draws vertical lines with X labels, the X
        /// unit, horizontal lines with Y labels, and finally the Y unit in the top-left margin.
        /// </summary>
        void DrawBkg(Graphics g)
        {
            g.FillRectangle(GlobalFunctions.GetBrush(m_Ctrl.BackColor), m_Ctrl.CtrlRect);
            if (m_Ctrl.ForeColor != Color.Transparent) { g.FillRectangle(GlobalFunctions.GetBrush(m_Ctrl.ForeColor), m_rcBkg); }
            //grids

            Pen pen1 = GlobalFunctions.GetPen(m_Ctrl.GridColor, 1);
            Pen pen2 = GlobalFunctions.GetPen(m_Ctrl.GridColor, 1);
            pen2.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

            Point pf = Point.Empty;
            Point pt = Point.Empty;
            int dx = 0;
            int dy = 0;
            SizeF rec = SizeF.Empty;
            float xr = 0;
            float yr = 0;

            dx = m_rcBkg.Left;
            // Loops Divisions+1 times so that both the left and right edges get a line and a
            // label.
            for (int i = 0; i <= X_Axis.Divisions; i++)//V
            {
                dy = m_rcBkg.Top;
                pf = new Point(dx, dy);
                dy = m_rcBkg.Bottom;
                pt = new Point(dx, dy);
                rec = g.MeasureString(X_Labels[i], m_Font);
                xr = dx - (rec.Width / 2f);
                yr = m_rcBkg.Bottom + (rec.Height / 2f);
                if (m_Ctrl.TextColor != Color.Transparent) { g.DrawString(X_Labels[i], m_Font, GlobalFunctions.GetBrush(m_Ctrl.TextColor), xr, yr); }

                if (pen1.Color != Color.Transparent)
                {
                    g.DrawLine(pen1, pf.X, pf.Y, pt.X, pt.Y);
                }

                int sum = dx;
                // With XGW 40 and 3 subdivisions, XSub is 13 and the remainder array is [1,0,0],
                // so dashed lines fall 14 and 27 pixels past the major line.
                int[] pxt = GetRemains(XGW, X_Axis.SubDivisions);
                for (int j = 0; j < X_Axis.SubDivisions - 1; j++)
                {
                    sum += XSub + pxt[j];
                    pf = new Point(sum, pf.Y);
                    pt = new Point(sum, pt.Y);
                    // No dashed lines after the last major line, which would fall outside the
                    // plot.
                    if (i < X_Axis.Divisions && pen2.Color != Color.Transparent)
                    {
                        g.DrawLine(pen2, pf.X, pf.Y, pt.X, pt.Y);
                    }
                }
                dx += XGW;
            }

            // Uses the last X label's size and position from the loop to find the space below the
            // labels.
            yr += rec.Height;
            rec = g.MeasureString(X_Axis.Unit, m_Font);
            // Centres the X unit vertically between the label row and the control's bottom edge.
            yr = yr + (m_Ctrl.CtrlRect.Bottom - yr) / 2 - rec.Height / 2;
            xr = m_rcBkg.Right - rec.Width / 2;
            // Keeps the X unit inside the control's right edge.
            if (xr + rec.Width >= m_Ctrl.CtrlRect.Right) { xr = m_Ctrl.CtrlRect.Right - rec.Width; }
            g.DrawString(X_Axis.Unit, m_Font, GlobalFunctions.GetBrush(m_Ctrl.TextColor), xr, yr);

            dy = m_rcBkg.Top;
            for (int i = 0; i <= Y_Axis.Divisions; i++)//H
            {
                dx = m_rcBkg.Left;
                pf = new Point(dx, dy);
                dx = m_rcBkg.Right;
                pt = new Point(dx, dy);
                // Labels are read in reverse because screen y grows downward: the top line shows
                // RangeHi.
                rec = g.MeasureString(Y_Labels[Y_Labels.Length - 1 - i], m_Font);
                xr = m_rcBkg.Left - rec.Width - (g.MeasureString(X_Labels[0], m_Font).Width / 3);
                yr = dy - rec.Height / 2;
                if (m_Ctrl.TextColor != Color.Transparent) { g.DrawString(Y_Labels[Y_Labels.Length - 1 - i], m_Font, GlobalFunctions.GetBrush(m_Ctrl.TextColor), xr, yr); }

                if (pen1.Color != Color.Transparent)
                {
                    g.DrawLine(pen1, pf.X, pf.Y, pt.X, pt.Y);
                }

                int sum = dy;
                int[] pxt = GetRemains(YGW, Y_Axis.SubDivisions);
                for (int j = 0; j < Y_Axis.SubDivisions - 1; j++)
                {
                    sum += YSub + pxt[j];
                    pf = new Point(pf.X, sum);
                    pt = new Point(pt.X, sum);
                    if (i < Y_Axis.Divisions && pen2.Color != Color.Transparent)
                    {
                        g.DrawLine(pen2, pf.X, pf.Y, pt.X, pt.Y);
                    }
                }
                dy += YGW;
            }
            rec = g.MeasureString(Y_Axis.Unit, m_Font);
            // Centres the Y unit in the top-left margin, offset from CtrlPos, and clamps it to the
            // control's left edge.
            xr = m_Ctrl.CtrlPos.X + (m_rcBkg.Left - m_Ctrl.CtrlRect.Left)/2 - (rec.Width / 2);
            yr = m_Ctrl.CtrlPos.Y + (m_rcBkg.Top - m_Ctrl.CtrlRect.Top)/2 - rec.Height / 2;
            if (xr <= m_Ctrl.CtrlRect.Left)
            {
                xr = m_Ctrl.CtrlRect.Left;
            }
            if (m_Ctrl.TextColor != Color.Transparent) { g.DrawString(Y_Axis.Unit, m_Font, GlobalFunctions.GetBrush(m_Ctrl.TextColor), xr, yr); }
        }

        public void DrawCurve(Graphics g)
        {
            DrawBkg(g);
            for (int i = 0; i < m_Profiles.Count; i++)
            {
                // Each profile reloads its data just before drawing, so the curve shows tag values
                // as of this paint.
                m_Profiles[i].CreateCurve();
                m_Profiles[i].DrawCurve(g);
            }
        }
    }

    /// <summary>
    /// Turns one XYData into pixel points inside the plot rectangle and draws them as a polyline.
    /// </summary>
    public class XYDrawing : IDisposable
    {
        XYChart m_Ctrl;
        Rectangle m_rcCurve;//the area will draw

        XYData m_Profile;

        //Point Coor
        public List<Point> m_Points = new List<Point>();

        bool IsXY = true;

        public XYDrawing(XYData Profile, Rectangle rcBkg, XYChart Ctrl)
        {
            m_Profile = Profile;
            m_rcCurve = rcBkg;
            m_Ctrl = Ctrl;
            // The chart type is captured at construction, which is fine because a new XYDrawing is
            // built on every paint.
            IsXY = (Ctrl.Type == XYChart.CurveTypes.XY);
        }

        public void CreateCurve()
        {
            m_Points.Clear();
            int x = 0, y = 0;
            double xd = 0, yd = 0;
            int i = 0;
            List<double> Ls = m_Profile.GetProfileData(m_Ctrl);
            // Integer division drops an unpaired last value; 5 values give 2 points.
            for (i = 0; i < Ls.Count / 2; i++)
            {
                if (IsXY) { xd = Ls[i * 2]; }
                else
                {
                    // In Profile mode the first x stays 0 and later x values add up. For values
                    // [5,10, 3,20, 4,30], x is 0, 3, 7, while XY mode gives 5, 3, 4.
                    if (i > 0) { xd += Ls[i * 2]; }
                }
                yd = Ls[i * 2 + 1];
                x = LocateX(xd, m_Ctrl.X_Axis.RangeLow, m_Ctrl.X_Axis.RangeHi);
                y = LocateY(yd, m_Ctrl.Y_Axis.RangeLow, m_Ctrl.Y_Axis.RangeHi);
                m_Points.Add(new Point(x, y));
            }

        }
        public void DrawCurve(Graphics g)
        {
            // Drawing is skipped with fewer than two points (DrawLines needs two) or a transparent
            // curve colour.
            if (m_Points.Count < 2 || m_Profile.Color == Color.Transparent) { return; }
            g.DrawLines(GlobalFunctions.GetPen(m_Profile.Color, m_Profile.Width), m_Points.ToArray());
        }

        /// <summary>
        /// Values at or beyond the range ends are clamped to the plot edges. Because of this, the
        /// division runs only when Value lies strictly between L and H, so H equals L never divides
        /// by zero.
        /// </summary>
        private int LocateX(double Value, double RL, double RH)
        {
            int x = 0;
            double L = RL;
            double H = RH;
            if (Value >= H) { x = m_rcCurve.Right; }
            else if (Value <= L) { x = m_rcCurve.Left; }
            else
            {
                // For example, Left 50, Width 200, range 0..100 and value 25 give 50 + 200 × 0.25
                // = 100.
                x = (int)(m_rcCurve.Left + (m_rcCurve.Width * (Value - L) / (H - L)));
            }
            return x;
        }

        private int LocateY(double Value, double RL, double RH)
        {
            int y = 0;
            double L = RL;
            double H = RH;
            if (Value >= H) { y = m_rcCurve.Top; }
            else if (Value <= L) { y = m_rcCurve.Bottom; }
            else
            {
                // The value is inverted because screen y grows downward. For example, Top 20,
                // Height 100 and value 25 give 20 + 100 × 0.75 = 95.
                y = (int)(m_rcCurve.Top + (m_rcCurve.Height * (1 - (Value - L) / (H - L))));
            }
            return y;
        }


        #region IDisposable Members

        public void Dispose()
        {
            // Dropping the list makes later CreateCurve or DrawCurve calls on this object fail.
            if (m_Points != null) { m_Points.Clear(); m_Points = null; }
        }

        #endregion
    }
}
