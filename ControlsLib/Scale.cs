/*
 * Draws a ruler-style scale: a baseline, Grids+1 tick lines and Grids+1 numeric labels evenly
 * spaced from Minimum to Maximum, with Direction choosing where the baseline and labels sit.
 * Painting runs DrawScale, which insets the drawing rectangle, measures and draws the labels, then
 * fills the background and draws the ticks; a second label pass follows so labels appear above
 * that fill. Labels must be measured before ticks because DrawGrid reads the widest-label width
 * and label height left in MaxStrW and StrH. GetGrids turns the drawing rectangle into integer
 * tick positions used by both passes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;

namespace ControlsLib
{
	public class Scale : AlphaControl
	{
        private System.ComponentModel.IContainer components;

        private MyFont m_Font = new MyFont("Tahoma", 9, FontStyle.Regular);
        private Rectangle m_DrawRect = Rectangle.Empty;
        private Directs _Direct = Directs.Right;
		public float m_LineWidth = 1.0f;
		private int m_GridCnt = 10;
		private double m_Max = 100;
		private double m_Min = 0;
        private bool m_ReverseScale = false;
        /// <summary>
        /// Widest label width plus two, and label height, written by DrawScaleStr and read by
        /// DrawGrid to keep ticks clear of labels.
        /// </summary>
        private float MaxStrW, StrH;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                if (m_Font != null) { m_Font.Dispose(); m_Font = null; }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        public enum Directs
        {
            Up,
            Down,
            Left,
            Right
        }
		public Scale()
		{
            InitializeComponent();
            this._IsScale = true;
		}

        /// <summary>
        /// 是否反轉刻度數值，預設與刻度走向一致
        /// 本參數為反轉此預設
        /// </summary>
        public bool ReverseScale
        {
            get
            {
                return this.m_ReverseScale;
            }
            set
            {
                m_ReverseScale = value;
                Refresh();
            }
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
        {
            DrawScale(pe.Graphics);
            DrawScaleStr(pe.Graphics);
            base.OnPaint(pe);
        }

        public MyFont TextFont
        {
            get { return m_Font; }
            set
            {
                // Also rebuilds the control's Font from the new value, since labels are measured
                // and drawn with Font rather than m_Font.
                m_Font = value;
                this.Font = new Font(TextFont.Name, (float)TextFont.Size, TextFont.Style);
            }
        }

        public override void Draw(System.Drawing.Graphics gx)
        {
            DrawScale(gx);
            DrawScaleStr(gx);
        }
	
		private void DrawScale(Graphics g)
		{
			// Insets by the truncated half line width: LineWidth 3.5 gives m 1 and turns a 100x40
			// control into a 98x38 rectangle at (1,1), before the CtrlPos shift.
			int m = (int)this.LineWidth / 2;
			m_DrawRect = new Rectangle(m, m, Width - 2 * m, Height - 2 * m);
			m_DrawRect.Offset(this.CtrlPos.X, this.CtrlPos.Y);
            // Labels go first because this pass fills MaxStrW and StrH for DrawGrid; m_DrawRect
            // must already be set because GetGrids reads it.
            DrawScaleStr(g);
			DrawGrid(g);
        }
		
		private void DrawScaleStr(Graphics g)
		{
			string[] strs = new string[this.Grids+1];
            float[] strW = new float[this.Grids + 1];
			// Grids is clamped to 1..10, so the step never divides by zero; Minimum 0, Maximum 100
			// and 10 grids give labels 0, 10, ..., 100.
			double s = (this.Maximum-this.Minimum)/this.Grids;
			float MaxW=0, StrW=0, StrH=0, OfsX, OfsY;
			for (int i=0; i<strs.Length; i++){
                strs[i] = GlobalFunctions.GetTrendValue((this.Minimum + s * i).ToString(), this.Decimal, this.Rounding);
                SizeF sz = g.MeasureString(strs[i], this.Font);
                StrW = sz.Width;
                StrH = sz.Height;
                strW[i] = StrW;
                if (MaxW < StrW) MaxW = StrW;
            }
            this.MaxStrW = MaxW + 2;
            this.StrH = StrH;
            OfsX = (float)(this.Bounds.Right - MaxW);
			OfsY = (float)this.Bounds.Top;
			if (this.ForeColor == Color.Transparent) return;
            this.m_ForeBrush = GlobalFunctions.GetBrush(ForeColor);
            int sn = 0;
			// Left and Right use one label column, right-aligned to the widest label on Right or
			// at the left edge on Left; the first label sits at the top, the last ends at the
			// bottom, and the rest are centered on interior ticks.
			switch(this.Direction){
				case Directs.Left:
				case Directs.Right:
					if (this.Direction == Directs.Left) OfsX = this.Bounds.Left;
					int[] Yy = GetGrids(true, Grids);
					for (int i=0; i<Grids+1; i++){
						if (i == 0){
							OfsY = this.Bounds.Top;
						} else if (i == Grids){
							OfsY = (float)this.Bounds.Bottom - StrH;
						} else if (i>0){
                            OfsY = Yy[i - 1] - StrH / 2;
                        }
                        sn = i;
                        // ReverseScale swaps the value shown at position i: with 10 grids,
                        // position 0 shows the label for step 10.
                        if (this.ReverseScale)
                            sn = Grids - i;
						g.DrawString(strs[sn], Font, this.m_ForeBrush , OfsX, OfsY);
					}
					break;
				default:
                    // Up and Down use one row at the top or bottom; the first label starts at the
                    // left edge, the last ends at the right edge, and interior ones are centered
                    // on their tick by their own measured width.
                    if (this.Direction == Directs.Down)
                        OfsY = (float)this.Bounds.Bottom - StrH;
					int[] Xx = GetGrids(false, Grids);
					for (int i=0; i<Grids+1; i++){
						if (i == 0){
							OfsX = this.Bounds.Left;
						} else if (i == Grids){
							OfsX = this.Bounds.Right - strW[this.ReverseScale ? Grids - i : i];
						} else if (i>0){
							OfsX = Xx[i-1] - strW[this.ReverseScale ? Grids - i : i] / 2;
						}
                        sn = i;
                        if (this.ReverseScale)
                            sn = Grids - i;
                        g.DrawString(strs[sn], Font, this.m_ForeBrush, OfsX, OfsY);	
					}
					break;
			}
		}
		
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
		}
	
		[Category("Default")]
        public Directs Direction
		{
			get {return this._Direct;}
			set {
				if (this._Direct != value){
					this._Direct = value;
                    if (this.ParentFm != null)
                    this.ParentFm.Invalidate(this.Bounds);
				}
			}
		}
		
		[DefaultValue((float)1)]
		public float LineWidth
		{
			get {return m_LineWidth;}
			set {
				if (value == 0) return;
				m_LineWidth = value;
				Refresh();
			}
		}
		
		[DefaultValue(10)]
		public int Grids
		{
			get { return m_GridCnt;}
			set {
				if (value > 10)
                    value = 10;
                else if (value < 1)
                    value = 1;
                m_GridCnt = value;
                if (this.ParentFm != null)
                this.ParentFm.Invalidate(this.Bounds);
			}
		}

        [Category("Default")]
        public double Minimum
        {
            get { return m_Min; }
            set { m_Min = value; Refresh(); }
        }

        [Category("Default")]
        public double Maximum
        {
            get { return m_Max; }
            set { m_Max = value; Refresh(); }
        }

		private void DrawGrid(Graphics g)
		{
			if (this.BackColor != Color.Transparent){
                this.m_BackBrush = GlobalFunctions.GetBrush(BackColor);
                g.FillRectangle(m_BackBrush , this.Bounds);
			}
			if (this.ForeColor == Color.Transparent) return;
			Pen m_PenGrid = null;
			m_PenGrid = GlobalFunctions.GetPen(this.ForeColor, this.LineWidth);
			int StrtX=0, StrtY=0;
			int EndX=0, EndY=0;
			switch(this.Direction){
				case Directs.Left:
				case Directs.Right:
					// For Left and Right, EndY to StrtY is every tick's horizontal span and EndX
					// is the baseline's x; the span stops MaxStrW short of the right edge on Right
					// and starts MaxStrW in from the left edge on Left.
					EndY = this.Bounds.Left;
                    StrtY = this.Bounds.Right;
					if (this.Direction == Directs.Left){
                        EndX = m_DrawRect.Right - 1; ;
						if ((int)this.LineWidth % 2 == 0)
                            EndX++;
						EndY += (int)this.MaxStrW;
					}
					else{
						EndX = m_DrawRect.Left;
						StrtY -= (int)this.MaxStrW;
					}
                    g.DrawLine(m_PenGrid, EndX, this.Bounds.Top, EndX, this.Bounds.Bottom);
					int[] hY = this.GetGrids(true, this.m_GridCnt);
					for (int i=0; i<m_GridCnt+1; i++){
						if (i == 0){
                            StrtX = m_DrawRect.Top;
						}
						else {
                            StrtX = hY[i - 1];
						}
						// The last tick is pinned to the drawing rectangle's bottom, one pixel
						// lower for even integer line widths.
						if (i == m_GridCnt){
                            StrtX = m_DrawRect.Bottom - 1;
							if ((int)this.LineWidth % 2 == 0)
                                StrtX++;
						}
                        g.DrawLine(m_PenGrid, EndY, StrtX, StrtY, StrtX);
					}
					break;
				default:
					// For Up and Down, EndY is the baseline's y and StrtX is the far end of each
					// tick: StrH below the top on Up, StrH+2 above the bottom on Down.
					EndX = this.Bounds.Top;
                    StrtX = this.Bounds.Bottom;
					if ((int)this.Direction  == (int)Directs.Up){
                        EndY = m_DrawRect.Bottom - 1; ;
						if ((int)this.LineWidth % 2 == 0)
                            EndY++;
						StrtX = this.Bounds.Top + (int)this.StrH;
					}
					else{
						EndY = m_DrawRect.Top;
						StrtX -= (int)(this.StrH + 2);
					}
					g.DrawLine(m_PenGrid, this.Bounds.Left, EndY, this.Bounds.Right, EndY);
					int[] hX = this.GetGrids(false, this.m_GridCnt);
					for (int i=0; i<m_GridCnt+1; i++){
						if (i==0){
                            EndX = m_DrawRect.Left;
						}
						else{
                            EndX = hX[i - 1];
						}
						if (i == m_GridCnt){
                            EndX = m_DrawRect.Right - 1;
							if ((int)this.LineWidth % 2 == 0)
                                EndX++;
						}
                        g.DrawLine(m_PenGrid, EndX, EndY, EndX, StrtX);
					}
					break;
			}
		}

        /// <summary>
        /// Returns GridCnt cumulative tick positions along m_DrawRect's height (Vert) or width, the
        /// last being the far edge. Each segment gets length / Grids, and the remainder goes one
        /// pixel at a time to the outermost segments, first then last, moving inward. For example,
        /// height 103, top 0 and 10 grids give segments 11,11,10,...,10,11 and positions
        /// 11,22,32,...,92,103.
        /// </summary>
        private int[] GetGrids(bool Vert, int GridCnt)
        {
            int W, dW, Base;
            int[] results = new int[GridCnt];
            if (Vert)
            {
                W = (int)m_DrawRect.Height / this.Grids;
                dW = (int)m_DrawRect.Height % this.Grids;
                Base = m_DrawRect.Top;
            }
            else
            {
                W = (int)m_DrawRect.Width / this.Grids;
                dW = (int)m_DrawRect.Width % this.Grids;
                Base = m_DrawRect.Left;
            }
            for (int i = 0; i < GridCnt; i++)
                results[i] = W;
            int j = 0;
            while (dW > 0)
            {
                if (dW > 0) { results[j]++; dW--; }
                if (dW > 0) { results[GridCnt - 1 - j]++; dW--; }
                j++;
            }
            for (int i = 0; i < GridCnt; i++)
            {
                Base += results[i];
                results[i] = Base;
            }
            return results;
        }
	}
}
