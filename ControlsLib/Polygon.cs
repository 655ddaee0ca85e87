/*
 * A drawing control that renders a closed polygon from points stored relative to the control.
 * DrawPolygon converts them through GetPointArray, offset by Location, fills them with FillColor
 * and outlines them with ForeColor, LineWidth and LineStyle. Both OnPaint and Draw skip this when
 * the animation fill is enabled. OnResize keeps the shape proportional: once after Points is set
 * it records each point as a fraction of the size, and on later resizes it rebuilds the points
 * from those fractions.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;


namespace ControlsLib
{
    public class Polygon : BcDrawingBase
    {
        private System.ComponentModel.IContainer components = null;
        private List<MyPoint> m_Points;
        /// <summary>
        /// 清理所有正在使用的資源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                if (this.m_Points != null)
                {
                    this.m_Points.Clear();
                    this.m_Points = null;
                }
                if (this.Pts != null)
                {
                    this.Pts.Clear();
                    this.Pts = null;
                }
                if (this.PRs != null)
                {
                    for (int i = 0; i < this.PRs.Length; i++)
                        this.PRs[i] = null;
                    this.PRs = null;
                }

            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Designer support - do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
        /// <summary>
        /// Reused buffer for GetPointArray, cleared on every call; callers get a copy through
        /// ToArray.
        /// </summary>
        private List<System.Drawing.Point> Pts = new List<System.Drawing.Point>();
        public Polygon()
            : base()
        {
            //設計工具支援
            InitializeComponent();

            m_Points = new List<MyPoint>();
            MaxLineWidth = 5f;//預設值是5
        }

        #region Custom Methods and Properties

        public List<MyPoint> Points
        {
            get
            {
                return m_Points;
            }
            set
            {
                // Replacing the list makes the next OnResize take fresh ratios.
                m_Points = value;
                InitPosRatio = true;
                if (this.ParentFm != null)
                    this.ParentFm.Refresh();
            }
        }
        /// <summary>
        /// With offset true each point is shifted by the control's Location, so (5, 5) at Location
        /// (100, 40) becomes (105, 45); otherwise the points are copied as stored.
        /// </summary>
        public Point[] GetPointArray(bool offset)
        {
            //CLR為計算量大的系統
            //所以不需要擔心new的大量消耗
            Pts.Clear();
            MyPoint[] tmpPt = m_Points.ToArray();
            for (int i = 0; i < tmpPt.Length; i++)
            {
                if (offset)
                    Pts.Add(new Point(Location.X + tmpPt[i].X, Location.Y + tmpPt[i].Y));
                else
                    Pts.Add(new Point(tmpPt[i].X, tmpPt[i].Y));
            }
            return Pts.ToArray();
        }

        #endregion
        protected override void OnPaint(PaintEventArgs pe)
        {
            if (!this.Animation.EnableFill)
            {
                DrawPolygon(pe.Graphics);
            }

            base.OnPaint(pe);
        }

        public override void Draw(Graphics gx)
        {
            if (!this.Animation.EnableFill)
            {
                DrawPolygon(gx);
            }

            base.Draw(gx);
        }

        public void DrawPolygon(Graphics g)
        {
            if (Points == null || Points.Count < 2)
            {
                return;
            } 
            Point[] ps = GetPointArray(true);
            // Fill goes first so the outline is drawn over its edge.
            if (this.FillColor != Color.Transparent)
            {
                m_BackBrush = GlobalFunctions.GetBrush(this.FillColor);
                g.FillPolygon(m_BackBrush, ps);
            }



            if (this.ForeColor != Color.Transparent)
            {
                m_BasePen = GlobalFunctions.GetPen(this.ForeColor, LineWidth, this.LineStyle);
                g.DrawPolygon(m_BasePen, ps);
            }
        }


        protected override void OnResize(EventArgs e)
        {
            //實作等比縮放功能
            if (Points.Count > 0)
            {
                // First call after Points is set: each point is captured as a fraction of Width
                // and Height, so (50, 20) in 100 by 40 gives 0.5 and 0.5.
                if (InitPosRatio)
                {//初始顯示只算一次
                    InitPosRatio = false;
                    //動態的製造出與原控制項相同數量的位置陣列
                    PRs = new XYRatio[Points.Count];
                    //計算出原始的比例
                    for (int i = 0; i < PRs.Length; i++)
                    {
                        PRs[i] = new XYRatio();
                        PRs[i].rX = (double)Points[i].X / (double)Width;
                        PRs[i].rY = (double)Points[i].Y / (double)Height;
                    }
                }
                else
                {
                    //根據比例來計算出重繪後的新點
                    for (int i = 0; i < Points.Count; i++)
                    {
                        // Later calls rebuild each point from its fraction, truncating. The point
                        // above becomes (100, 40) at 200 by 80, and (50, 20) again at 100 by 40,
                        // since the fractions stay as first captured. Each entry is replaced by a
                        // new MyPoint rather than moved.
                        Points[i] = new MyPoint();
                        Points[i].X = (int)(Width * PRs[i].rX);
                        Points[i].Y = (int)(Height * PRs[i].rY);
                    }
                }
            }

            base.OnResize(e);
        }

    }
}
