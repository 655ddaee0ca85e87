/*
 * Plots one or more profiles as polylines over a labelled grid inside a ProfileView. ProfileCtrl
 * takes the axes, font and area from the view when it is built, formats one label per division
 * line, and sizes a plot rectangle whose width and height divide evenly by the division counts.
 * DrawCurve paints the background, grid, labels and units, then has each ProfileDrawing rebuild
 * its points from the view's current data and draw them. ProfileDrawing turns pairs of values,
 * with x as a step and y as a level, into pixel points clamped to the plot rectangle it was given.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;


namespace ControlsLib
{
    public class ProfileCtrl
    {
        /// <summary>
        /// Plot area inside the control, with major grid lines on its edges and every XGW or YGW
        /// pixels.
        /// </summary>
        public Rectangle m_rcBkg;
        List<ProfileDrawing> m_Profiles = new List<ProfileDrawing>();
        ProfileView m_Ctrl;
        AxisData X_Axis;
        AxisData Y_Axis;
        /// <summary>
        /// Pixels per major division; XSub and YSub are pixels per minor step, and GetRemains
        /// spreads the pixels left over.
        /// </summary>
        int XGW, YGW;				    // Grid width
        int XSub, YSub;
        string[] X_Labels;
        string[] Y_Labels;

        Font m_Font;

        public ProfileCtrl(ProfileView Ctrl)
        {
            m_Ctrl = Ctrl;
            m_Font = m_Ctrl.Font;
            X_Axis = m_Ctrl.X_Axis;
            Y_Axis = m_Ctrl.Y_Axis;

            // Labels must exist before GetBkgRect runs, because it sizes the margins from them.
            X_Labels = new string[X_Axis.Divisions + 1];
            GetLabels(ref X_Labels, X_Axis);
            Y_Labels = new string[Y_Axis.Divisions + 1];
            GetLabels(ref Y_Labels, Y_Axis);

            m_rcBkg = GetBkgRect(m_Ctrl.CtrlRect);
            // Divisions and SubDivisions must be nonzero; this division is exact because
            // GetBkgRect trimmed the remainder, but XSub can still leave pixels over.
            XGW = m_rcBkg.Width / X_Axis.Divisions;
            XSub = XGW / X_Axis.SubDivisions;

            YGW = m_rcBkg.Height / Y_Axis.Divisions;
            YSub = YGW / Y_Axis.SubDivisions;
        }

        private void GetLabels(ref string[] labels, AxisData axis)
        {
            // Spacing per division in axis units, for a label array that is Divisions+1 long.
            double GrapDist = (double)(axis.RangeHi - axis.RangeLow) / axis.Divisions;
            double val = 0;
            for (int n = 0; n < labels.Length; n++)
            {
                // The first and last labels take RangeLow and RangeHi exactly, free of rounding;
                // for example, 0 to 100 in 4 divisions with Decimal 0 gives 0, 25, 50, 75, 100.
                if (n == 0)
                    val = axis.RangeLow;
                else if (n == labels.Length - 1)
                {
                    val = axis.RangeHi;
                }
                else
                {
                    val = axis.RangeLow + GrapDist * n;
                }
                // Decimal sets the number of fixed-point digits.
                labels[n] = val.ToString("F" + axis.Decimal.ToString());
            }

        }

        private Rectangle GetBkgRect(Rectangle rect)
        {
            Graphics g = m_Ctrl.CreateGraphics();
            SizeF szh = g.MeasureString(X_Labels[X_Labels.Length - 1], m_Font);
            SizeF szv = g.MeasureString(Y_Labels[Y_Labels.Length - 1], m_Font);
            // The left margin fits the RangeHi Y label plus half of the first X label, which is
            // centred on the left edge.
            int xl = (int)(szv.Width + g.MeasureString(X_Labels[0], m_Font).Width / 2);
            // The top margin is two text heights, and the height loses five text heights in all,
            // leaving room below for the X labels and the X unit.
            int yt = (int)szh.Height * 2;
            // The width also loses half of the last X label so that it fits when centred on the
            // right edge.
            int rWid = rect.Width - (int)(xl + szh.Width / 2);
            int rHgt = rect.Height - (int)szh.Height * (5);
            g.Dispose();
            // The position comes from the view's CtrlRect; the rect argument supplies only the
            // size.
            rect = new Rectangle(m_Ctrl.CtrlRect.Left + xl, m_Ctrl.CtrlRect.Top + yt, rWid, rHgt);
            // Leftover pixels are cut off and split around the edges so every division is the same
            // size; for example, width 403 with 4 divisions loses 3, moves right by 1 and becomes
            // 400.
            int HRemain = rect.Height % Y_Axis.Divisions;
            int WRemain = rect.Width % X_Axis.Divisions;
            return new Rectangle(rect.Left + WRemain / 2, rect.Top + HRemain / 2, rect.Width - WRemain, rect.Height - HRemain);
        }

        public void AddProfiles(ProfileDrawing[] pfds)
        {
            m_Profiles.AddRange(pfds);
        }

        public void AddProfile(ProfileDrawing pfd)
        {
            m_Profiles.Add(pfd);
        }

        /// <summary>
        /// Calculate how many and which offsets added to grid for the divider is not 
        /// divisible.
        /// </summary>
        /// <param name="width">Distance or range</param>
        /// <param name="div">Divisions of the graph</param>
        /// <returns></returns>
        private int[] GetRemains(int width, int div)
        {
            int[] Gw = new int[div];
            int n;
            for (n = 0; n < div; n++)
                Gw[n] = 0;
            // Extra pixels go alternately to the front and back cells; for example, width 23 in 5
            // cells leaves 3, giving 1,1,0,0,1.
            int rem = width % div;
            for (int n1 = 0; n1 < div; n1++)
            {
                if (rem > 0)
                {
                    Gw[n1] = 1;
                    rem--;
                    if (rem > 0)
                    {
                        Gw[div - 1 - n1] = 1;
                        rem--;
                    }
                }
            }
            return Gw;
        }

        private void DrawBkg(Graphics g)
        {
            // The whole control gets BackColor and the plot area ForeColor, while grid lines use
            // GridColor, solid for divisions and dotted for subdivisions.
            g.FillRectangle(new SolidBrush(m_Ctrl.BackColor), m_Ctrl.CtrlRect);
            g.FillRectangle(new SolidBrush(m_Ctrl.ForeColor), m_rcBkg);
            Pen pg = new Pen(m_Ctrl.GridColor);
            Pen pb = new Pen(m_Ctrl.GridColor);
            pb.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            Point ptn1 = new Point();
            Point ptn2 = new Point();
            int xp, yp;
            int TmpX, TmpY;
            SizeF sz = SizeF.Empty;
            float draX = 0, draY = 0;
            xp = m_rcBkg.Left;
            // Draw horizontal
            for (int n = 0; n <= X_Axis.Divisions; n++)
            {
                // Each pass draws the vertical grid line at one X division, with its label centred
                // under the bottom edge and half a text height below it.
                yp = m_rcBkg.Top;
                ptn1 = new Point(xp, yp);
                yp = m_rcBkg.Bottom;
                ptn2 = new Point(xp, yp);
                sz = g.MeasureString(X_Labels[n], m_Font);
                draX = xp - sz.Width / 2;
                draY = m_rcBkg.Bottom + sz.Height / 2;

                g.DrawString(X_Labels[n], m_Font, new SolidBrush(m_Ctrl.TextColor), draX, draY);

                g.DrawLine(pg, ptn1.X, ptn1.Y, ptn2.X, ptn2.Y);

                TmpX = xp;
                int[] Gw = GetRemains(XGW, X_Axis.SubDivisions);
                // Minor lines step by XSub plus that cell's extra pixel, and none are drawn past
                // the last division, which is the right edge.
                for (int n2 = 0; n2 < X_Axis.SubDivisions - 1; n2++)
                {
                    TmpX += XSub + Gw[n2];
                    ptn1 = new Point(TmpX, ptn1.Y);
                    ptn2 = new Point(TmpX, ptn2.Y);
                    if (n < X_Axis.Divisions) g.DrawLine(pb, ptn1.X, ptn1.Y, ptn2.X, ptn2.Y);
                }
                xp += XGW;
            }
            // Display X unit
            draY += sz.Height;
            // The X unit sits midway between the label row and the control's bottom, centred on
            // the right edge but pulled back so it stays inside the control.
            sz = g.MeasureString(X_Axis.Unit, m_Font);
            draY = draY + (m_Ctrl.CtrlRect.Bottom - draY) / 2 - sz.Height / 2;
            draX = m_rcBkg.Right - sz.Width / 2;
            if (draX + sz.Width >= m_Ctrl.CtrlRect.Right) draX = m_Ctrl.CtrlRect.Right - sz.Width;
            g.DrawString(X_Axis.Unit, m_Font, new SolidBrush(m_Ctrl.TextColor), draX, draY);
            // Draw vertical
            yp = m_rcBkg.Top;
            // Rows run from top to bottom while labels are read from the end, so RangeHi is at the
            // top and RangeLow at the bottom.
            for (int n1 = 0; n1 <= Y_Axis.Divisions; n1++)
            {
                xp = m_rcBkg.Left;
                ptn1 = new Point(xp, yp);
                xp = m_rcBkg.Right;
                ptn2 = new Point(xp, yp);
                sz = g.MeasureString(Y_Labels[Y_Labels.Length - 1 - n1], m_Font);
                // Labels end a third of the first X label's width to the left of the plot area.
                draX = m_rcBkg.Left - sz.Width - g.MeasureString(X_Labels[0], m_Font).Width / 3;
                draY = yp - sz.Height / 2;

                g.DrawString(Y_Labels[Y_Labels.Length - 1 - n1], m_Font, new SolidBrush(m_Ctrl.TextColor), draX, draY);

                g.DrawLine(pg, ptn1.X, ptn1.Y, ptn2.X, ptn2.Y);

                TmpY = yp;
                int[] Gh = GetRemains(YGW, Y_Axis.SubDivisions);
                for (int n2 = 0; n2 < Y_Axis.SubDivisions - 1; n2++)
                {
                    TmpY += YSub + Gh[n2];
                    ptn1 = new Point(ptn1.X, TmpY);
                    ptn2 = new Point(ptn2.X, TmpY);
                    if (n1 < Y_Axis.Divisions) g.DrawLine(pb, ptn1.X, ptn1.Y, ptn2.X, ptn2.Y);
                }
                yp += YGW;
            }
            // Display Y unit
            sz = g.MeasureString(Y_Axis.Unit, m_Font);
            // The Y unit is centred in the top-left margin and kept from starting left of the
            // control.
            draX = m_Ctrl.CtrlPos.X + (m_rcBkg.Left - m_Ctrl.CtrlRect.Left) / 2 - sz.Width / 2;
            draY = m_Ctrl.CtrlPos.Y + (m_rcBkg.Top - m_Ctrl.CtrlRect.Top) / 2 - sz.Height / 2;
            if (draX <= m_Ctrl.CtrlRect.Left) draX = m_Ctrl.CtrlRect.Left;
            g.DrawString(Y_Axis.Unit, m_Font, new SolidBrush(m_Ctrl.TextColor), draX, draY);
        }

        public void DrawCurve(Graphics g)
        {
            // Profiles are drawn over the grid in the order they were added, and their points are
            // rebuilt on every draw so data changes show up.
            DrawBkg(g);
            for (int n = 0; n < m_Profiles.Count; n++)
            {
                m_Profiles[n].CreateCurve();
                m_Profiles[n].DrawCurve(g);
            }
        }
    }

    public class ProfileDrawing : IDisposable
    {
        public List<Point> m_Points = new List<Point>();
        ProfileView m_Ctrl;
        Rectangle m_rcCurve;
        ProfileData m_Profile;

        public ProfileDrawing(ProfileData Profile, Rectangle rcBkg, ProfileView Ctrl)
        {
            m_Profile = Profile;
            // Rectangle is a value type, so later changes to the caller's rectangle do not reach
            // this curve.
            m_rcCurve = rcBkg;
            m_Ctrl = Ctrl;
        }

        public void CreateCurve()			// Create curve from profile data and plot region
        {
            m_Points.Clear();
            int xp, yp;
            double xv, yv;
            xv = yv = 0;
            List<double> pd = m_Profile.GetProfileData(m_Ctrl);
            // The data is a flat list of pairs, and a trailing odd value is ignored. The first
            // pair's x is skipped so the curve starts at x 0, and later x values add up:
            // [5,10,2,20,3,15] gives points (0,10), (2,20), (5,15) in axis units.
            for (int n = 0; n < pd.Count / 2; n++)
            {
                {
                    if (n > 0)
                        xv += pd[n * 2];
                    yv = pd[n * 2 + 1];
                    xp = LocateX(xv, m_Ctrl.X_Axis.RangeLow, m_Ctrl.X_Axis.RangeHi);
                    yp = LocateY(yv, m_Ctrl.Y_Axis.RangeLow, m_Ctrl.Y_Axis.RangeHi);
                    m_Points.Add(new Point(xp, yp));
                }
            }
        }

        public void DrawCurve(Graphics g)
        {
            // DrawLines needs at least two points, and a transparent colour turns the profile off.
            if ((m_Points.Count < 2) || (m_Profile.Color == Color.Transparent)) return;
            g.DrawLines(GlobalFunctions.GetPen(m_Profile.Color, (float)m_Profile.Width), m_Points.ToArray());
        }

        private int LocateX(double Value, double RL, double RH)
        {
            int xp = 0;
            double LowBound = RL;
            double HighBound = RH;
            // Values outside the axis range are clamped to the plot edges; for example, range 0 to
            // 100, Left 50, Width 400 and value 25 give 150.
            if (Value >= HighBound) xp = m_rcCurve.Right;
            else if (Value <= LowBound) xp = m_rcCurve.Left;
            else xp = (int)(m_rcCurve.Left + m_rcCurve.Width * (Value - LowBound) / (HighBound - LowBound));
            return xp;
        }

        private int LocateY(double Value, double RL, double RH)
        {
            int yp = 0;
            double LowBound = RL;
            double HighBound = RH;
            // Y grows downward on screen, so the fraction is inverted: range 0 to 100, Top 20,
            // Height 200 and value 25 give 20 + 200 × 0.75 = 170.
            if (Value >= HighBound) yp = m_rcCurve.Top;
            else if (Value <= LowBound) yp = m_rcCurve.Bottom;
            else yp = (int)(m_rcCurve.Top + m_rcCurve.Height * (1 - (Value - LowBound) / (HighBound - LowBound)));
            return yp;
        }

        public void Dispose()
        {
            // After this the point list is null, so CreateCurve and DrawCurve can no longer be
            // used.
            if (null != m_Points)
            {
                m_Points.Clear();
                m_Points = null;
            }
        }
    }
}
