/*
 * Draws a trend chart control that holds up to 24 pens, each with a 2000-sample row in m_HistData.
 * TrendBasePaint picks the real-time or historical pen list. In real-time mode, under RTLock, it
 * asks each bound pen's RTData to refill its row. It then renders into the Bmp1 off-screen bitmap
 * and copies that onto the target Graphics. Inside DrawHistTrend, DrawBkg first draws the grid and
 * sets m_rectTrend, which Locate and the sample loop depend on. The date/time labels are drawn
 * last. OnResize or PropertiesInited must create the bitmaps before the first paint.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;

using DataStore;

namespace ControlsLib
{
	public class TrendBase : BcFontBase
	{
		#region Global definiations...
		public enum Directs
		{
			Horizontal = 0,
			Vertical = 1
		}

		public enum ZoomModes
		{
			PerDot = 0,
			PerPage,
		}

		[DllImport("user32.dll")]
		public static extern bool MessageBeep(uint uType);
		#endregion

		#region Constructor & global variables...
		/// <summary>
		/// Pen index i is shared across m_Pen, m_HistData, m_RTData and m_LastRT, so a pen list
		/// longer than this overruns those arrays.
		/// </summary>
		internal const int m_MaxPens = 24;
		/// <summary>
		/// Samples per pen row; at one sample per pixel this caps the drawn time axis at 2000
		/// pixels.
		/// </summary>
		internal const int m_MaxBufLen = 2000;

		double NULL_DATA = GlobalFunctions.NULL_DATA;

		internal RTData[] m_RTData = new RTData[m_MaxPens];
		public double[][] m_HistData;

		/// <summary>
		/// Last sample drawn for each pen, used as the start point of the next segment; it keeps
		/// its value from one paint to the next.
		/// </summary>
		internal double[] m_LastRT;
		public bool m_RealTime;

		internal DateTime m_PageEndTime = DateTime.Now;
		internal TimeSpan m_Speed = new TimeSpan(0, 0, 1);
		internal Rectangle m_rectBkg;
		internal Rectangle m_rectTrend;
		internal int m_Width, m_Height;
		internal int GW, GH;
		internal int VGC, HGC;
		internal int m_DataRng;

		public Bitmap m_Bitmap1, m_Bitmap2;
		public Bitmap Bmp1, Bmp2;
		internal TimeSpan m_Zoom = new TimeSpan();

		internal Color _BkgColor = Color.Black;
		internal SolidBrush m_BkgCl;
		internal SolidBrush m_StrCl;
		internal Color m_GridCl;

		Color _TxtColor = Color.White;
		Color _GridColor = Color.Gray;

		HistoricalTrendBox Hist;

		internal Directs _Direct = Directs.Horizontal;

		internal List<MyPen> _RTPens = new List<MyPen>();
		internal List<MyHistPen> _HistPens = new List<MyHistPen>();

		internal MyPenBase[] m_Pen;

		internal MyPenBase[] m_DeftList = new MyPenBase[m_MaxPens];

		internal Timer EventTimer;
		internal bool m_Stop = false;

		public bool CanPaint = true;

		public bool m_FixedPeriod = false;
		/// <summary>
		/// Guards m_PageEndTime and the RTData refill of m_HistData during a real-time paint.
		/// </summary>
		internal object RTLock = new object();
		private string m_DateFormat = FormatData.Dates[0];

		internal Bitmap TestBmp;
		public TimeSpan PageZoom = new TimeSpan();

		/// <summary>
		/// Split of m_DataRng set by DrawBkg, e.g. 301 gives 150 and 151.
		/// </summary>
		internal int m_Half1, m_Half2;

		internal ZoomModes _ZoomMode = ZoomModes.PerDot;

		public string m_StrPerDot = "/Dot";
		public string m_StrPerPage = "/Page";
		public string m_StrLoading = "Loading Data....";

		internal string m_ZoomStr = "";
		SolidBrush TxtBr;

		internal bool m_Loaded = false;

		private System.ComponentModel.IContainer components;

		public TrendBase()
		{
			InitializeComponent();

			// Default pen list, one entry per buffer slot.
			for (int i = 0; i < m_MaxPens; i++)
				m_DeftList[i] = new MyPen();


			_RTPens = new List<MyPen>();
			_HistPens = new List<MyHistPen>();

			m_HistData = new double[m_MaxPens][];
			for (int i = 0; i < m_MaxPens; i++)
			{
				m_HistData[i] = new double[m_MaxBufLen];
				m_RTData[i] = new RTData(m_MaxBufLen);

			}
			// Starts every row as NULL_DATA, so nothing is plotted until data arrives.
			SetHistBuf(false);

			m_LastRT = new double[m_MaxPens];
			// Null start values make the first sample of each pen draw as a dot, not a line from
			// an arbitrary point.
			for (int i = 0; i < m_MaxPens; i++)
				m_LastRT[i] = NULL_DATA;

			_RTPens.Clear();
		}

		internal void SetHistBuf(bool Simulate)
		{
			for (int i = 0; i < m_MaxPens; i++)
			{
				for (int j = 0; j < m_HistData[i].Length; j++)
				{
					// The simulated pattern is a sine of period 400 samples around 50, with
					// amplitude 2(i+1). Pen 0 therefore swings 48..52 and pen 23 swings 2..98.
					if (Simulate)
						m_HistData[i][j] = 2 * (i + 1) * System.Math.Sin(j * Math.PI / 200) + 50;
					else
						m_HistData[i][j] = NULL_DATA;
				}

			}
		}

		public override void InitStringList()
		{
			base.InitStringList();
			// These three follow the base strings, and UpdateStrings reads them back.
			m_StringList.AddRange(new string[] { m_StrPerDot, m_StrPerPage, m_StrLoading });
		}

		public override void UpdateStrings(List<string> StrLst)
		{
			m_StrPerDot = StrLst[0];
			m_StrPerPage = StrLst[1];
			m_StrLoading = StrLst[2];
			// Rebuilds the zoom label so the new suffix text appears.
			SetZoomStr(m_Speed);
			CanPaint = true;
			base.UpdateStrings(StrLst);
		}


		#endregion

		#region Global Properties...
		public override Color BackColor
		{
			get { return _BkgColor; }
			set
			{
				_BkgColor = value;

				base.BackColor = _BkgColor;

				// In alpha mode a full Refresh repaints at once; otherwise Invalidate queues a
				// repaint.
				if (IsAlpha)
				{
					this.Refresh();
				}
				else
					Invalidate();
			}
		}

		public override void Refresh()
		{
			// Set before base.Refresh so the synchronous repaint it causes sees the flag raised.
			CanPaint = true;

			base.Refresh();
		}

		public Color TextColor
		{
			get { return _TxtColor; }
			set
			{
				_TxtColor = value;
				// A historical trend box uses the text colour for its cursor as well.
				Hist = this as HistoricalTrendBox;
				if (Hist != null)
					Hist.CursorColor = value;

				if (IsAlpha)
				{
					Refresh();
				}
				else
					Invalidate();
			}
		}

		public override MyFont TextFont
		{
			get
			{
				return m_Font;
			}
			set
			{
				m_Font = value;
			}
		}

		public Color GridColor
		{
			get { return _GridColor; }
			set
			{
				_GridColor = value;
				if (IsAlpha)
				{
					Refresh();
				}
				else
					Invalidate();
			}
		}

		public Directs Direction
		{
			get { return _Direct; }
			set
			{
				_Direct = value;
				if (IsAlpha)
				{
					Refresh();
				}
				else
					Invalidate();
			}
		}
		#endregion

		#region Global Methods...
		protected override void OnPaint(PaintEventArgs pe)
		{
			TrendBasePaint(pe.Graphics);
			base.OnPaint(pe);
		}

		public override void Draw(Graphics gx)
		{
			base.Draw(gx);
			TrendBasePaint(gx);
		}

		public void TrendBasePaint(Graphics g)
		{
			int i;
			// Snapshot the pen list into an array, which DrawHistTrend and Locate index directly.
			if (m_RealTime)
				m_Pen = _RTPens.ToArray();
			else
				m_Pen = _HistPens.ToArray();

			if (m_RealTime)
			{
				lock (RTLock)
				{
					// While running and not on a fixed period, the page ends at the current time.
					// Stopping or fixing the period freezes the time-axis labels.
					if (!m_Stop && !m_FixedPeriod)
						m_PageEndTime = DateTime.Now;

					for (i = 0; i < m_Pen.Length; i++)
					{
						// Unbound pens are skipped, so their rows keep their previous contents.
						if (m_Pen[i].TagBinding == "")
							continue;
						// Rows are filled with one sample per pixel along the time axis: width
						// when horizontal, height when vertical.
						if (Direction == Directs.Horizontal)
							m_RTData[i].GetNewPeriod(m_HistData[i], m_Width, !m_FixedPeriod);
						else
							m_RTData[i].GetNewPeriod(m_HistData[i], m_Height, true);
					}
				}
			}


			DrawHistTrend(Bmp1, new Rectangle(0, 0, m_rectBkg.Width, m_rectBkg.Height));

			// The historical box draws at its own origin; other boxes draw at the control position
			// held by the base.
			if (this is HistoricalTrendBox)
				g.DrawImage(Bmp1, 0, 0);
			else
				g.DrawImage(Bmp1, CtrlPos.X, CtrlPos.Y);
		}


		protected override void OnResize(EventArgs e)
		{
			// The load handler only sets m_Loaded, so the first resize marks the control loaded.
			if (!m_Loaded)
				ctlTrendBox_Load(null, null);

			if (TestBmp != null)
				TestBmp.Dispose();
			TestBmp = new Bitmap(Width, Height);

			// The bitmaps are rebuilt to the new client size before the size fields are updated.
			ResizeBmp();

			m_rectBkg = this.ClientRectangle;
			m_Width = m_rectBkg.Width;
			m_Height = m_rectBkg.Height;

			// m_DataRng is the pixel length of the time axis, later halved by DrawBkg.
			if (_Direct == Directs.Horizontal)
				m_DataRng = m_Width;
			else
				m_DataRng = m_Height;


			base.OnResize(e);
		}

		#endregion

		#region Private Methods...

		private void DrawHistTrend(Bitmap bmp, Rectangle rcBkg)
		{
			Graphics g = Graphics.FromImage(bmp);
			// DrawBkg must run before the sample loop because it sets m_rectTrend for this frame.
			DrawBkg(g, rcBkg);

			Point pt0 = new Point();
			Point pt1 = new Point();

			int j;
			int pen1 = 0;
			if (_Direct == Directs.Horizontal)
				pen1 = m_rectTrend.Width;
			else
				pen1 = m_rectTrend.Height;

			// Pens with a transparent colour are skipped entirely, including their m_LastRT
			// update.
			for (int i = 0; i < m_Pen.Length; i++)
			{
				if (m_Pen[i].Color == Color.Transparent)
					continue;

				Pen Pen1 = GlobalFunctions.GetPen(m_Pen[i].Color, (float)m_Pen[i].Width);

				// Only as many samples are drawn as the plot area has pixels along the time axis,
				// one sample per pixel, up to the length of the buffer row.
				for (j = 0; j < pen1 && j < m_HistData[i].Length; j++)
				{
					if (m_HistData[i][j] != NULL_DATA)
					{
						// Horizontal: time runs left to right and the value is on Y. Vertical:
						// time runs bottom to top and the value is on X.
						if (_Direct == Directs.Horizontal)
						{
							pt0.X = m_rectTrend.Left + j - 1;
							pt1.X = m_rectTrend.Left + j;

							pt0.Y = Locate(m_LastRT[i], i);
							pt1.Y = Locate(m_HistData[i][j], i);
						}
						else
						{
							pt0.Y = m_rectTrend.Bottom - j;
							pt1.Y = m_rectTrend.Bottom - j - 1;

							pt0.X = Locate(m_LastRT[i], i);
							pt1.X = Locate(m_HistData[i][j], i);
						}

						// A single dot is drawn for the first sample, for a zero-length segment,
						// or right after a gap (a NULL previous sample). This keeps lines from
						// bridging missing data.
						if (j == 0 || pt0 == pt1 || (j > 0 && m_LastRT[i] == NULL_DATA))
							g.DrawLine(Pen1, pt1.X, pt1.Y, pt1.X, pt1.Y);
						else
							g.DrawLine(Pen1, pt0.X, pt0.Y, pt1.X, pt1.Y);
					}
					// Updated even for NULL samples, so a gap breaks the line at the next valid
					// point.
					m_LastRT[i] = m_HistData[i][j];
				}
			}

			// Draw X-Axes...
			int num = 0;
			// One time label is drawn per time-axis grid line counted by DrawBkg.
			if (_Direct == Directs.Horizontal)
				num = HGC;
			else
				num = VGC;

			for (int k = 0; k < num; k++)
				DrawDateTime(g, m_rectTrend, m_PageEndTime, k, 0);

			g.Dispose();
		}

		public void ResizeBmp()
		{
			if (m_Bitmap1 != null) m_Bitmap1.Dispose();
			m_Bitmap1 = new Bitmap(ClientRectangle.Width, ClientRectangle.Height);

			// Only the real-time box gets the second bitmap, so Bmp2 stays null for other boxes.
			if (this is RealtimeTrendBox)
			{
				if (m_Bitmap2 != null) m_Bitmap2.Dispose();
				m_Bitmap2 = new Bitmap(ClientRectangle.Width, ClientRectangle.Height);
			}

			Bmp1 = m_Bitmap1;
			Bmp2 = m_Bitmap2;
		}
		#endregion

		public override void PropertiesInited()
		{
			base.PropertiesInited();
			ResizeBmp();
		}

		public override void Initialize()
		{
			base.Initialize();
		}


		/// <summary>
		/// Maps a value to a pixel on the value axis of m_rectTrend, clamping to the range edges.
		/// Example: lo 0, hi 100, Top 10, Height 200 and value 25 gives 10 + 200 × 0.75 = 160. A
		/// vertical trend with Left 0 and Width 200 gives 50. If hi equals lo, the clamp branches
		/// catch every value, so there is no division.
		/// </summary>
		internal int Locate(double Value, int i)
		{
			int iRet = 0;
			double lo = m_Pen[i].RangeLo;
			double hi = m_Pen[i].RangeHi;

			// Higher values plot nearer the top when horizontal and nearer the right when
			// vertical.
			if (_Direct == Directs.Horizontal)
			{
				if (Value >= hi)
					iRet = m_rectTrend.Top;
				else if (Value <= lo)
					iRet = m_rectTrend.Bottom;
				else
					iRet = (int)(m_rectTrend.Top + m_rectTrend.Height * (1 - (Value - lo) / (hi - lo)));
			}
			else
			{
				if (Value >= hi)
					iRet = m_rectTrend.Right;
				else if (Value <= lo)
					iRet = m_rectTrend.Left;
				else
					iRet = (int)(m_rectTrend.Left + m_rectTrend.Width * (Value - lo) / (hi - lo));
			}
			return iRet;
		}


		#region Draw Backgrounds...
		private void DrawBkg(Graphics g, Rectangle rect)
		{
			// Brushes are refreshed each frame so colour property changes take effect on the next
			// paint.
			m_BkgCl = GlobalFunctions.GetBrush(_BkgColor);
			m_StrCl = GlobalFunctions.GetBrush(_TxtColor);
			m_GridCl = _GridColor;

			// Paint BackGround...
			if(this.m_BkgCl.Color != Color.Transparent)
				g.FillRectangle(m_BkgCl, rect);
			Pen Pen1 = GlobalFunctions.GetPen(m_GridCl, 1);
			Pen1.DashStyle = DashStyle.Dot;

			int nMod = 0;

			// Paint Grid...
			if (_Direct == Directs.Horizontal)
			{
				// The value axis gets 10 bands. The remainder pixels are split above and below so
				// the bands are equal. Example: height 205 gives GH 20, nMod 5, Y shifted by 2 and
				// height 200.
				VGC = 10;
				GH = rect.Height / VGC;
				GW = 100;

				nMod = rect.Height % VGC;
				rect.Y += nMod / 2;
				rect.Height -= nMod;

				Point	Pt0 = new Point(), 
						Pt1 = new Point();

				for (int i = 0; i < VGC + 1; i++)
				{
					Pt0.X = rect.Left;
					Pt1.X = rect.Right;
					// The last line sits at Bottom - 1 so it stays inside the bitmap.
					if (i == 0)
						Pt0.Y = Pt1.Y = rect.Top;
					else if (i == VGC)
						Pt0.Y = Pt1.Y = rect.Bottom - 1;
					else
						Pt0.Y = Pt1.Y = rect.Top + GH * i;

					if(Pen1.Color != Color.Transparent)
						g.DrawLine(Pen1, Pt0.X, Pt0.Y, Pt1.X, Pt1.Y);
				}

				// Time-axis lines are spaced every 100 pixels from the right edge. Example: width
				// 350 gives HGC 4, with lines at Right - 1, -101, -201 and -301.
				HGC = rect.Width / GW + 1;

				for (int i = 0; i < HGC; i++)
				{
					Pt0.X = Pt1.X = rect.Right - GW * i - 1;
					Pt0.Y = rect.Top;
					Pt1.Y = rect.Bottom;

					if(Pen1.Color != Color.Transparent)
						g.DrawLine(Pen1, Pt0.X, Pt0.Y, Pt1.X, Pt1.Y);
				}
			}
			else
			{
				// Direction == Vertical
				HGC = 10;
				// Same layout as the horizontal branch with the axes swapped: 10 value bands
				// across the width and 100-pixel time steps down the height.
				GW = rect.Width / HGC;
				GH = 100;

				nMod = rect.Width % HGC;
				rect.X += nMod / 2;
				rect.Width -= nMod;

				Point	Pt0 = new Point (), 
						Pt1 = new Point ();

				for(int i = 0; i < HGC + 1; i++)
				{
					Pt0.Y = rect.Top;
					Pt1.Y = rect.Bottom;

					if(i == 0)
						Pt0.X = Pt1.X = rect.Left;
					else if (i == HGC)
						Pt0.X = Pt1.X = rect.Right - 1;
					else
						Pt0.X = Pt1.X = rect.Left + GW * i;

					if(Pen1.Color != Color.Transparent)
						g.DrawLine(Pen1, Pt0.X, Pt0.Y, Pt1.X, Pt1.Y);
				}

				VGC = rect.Height / GH + 1;
				for (int i=0; i < VGC; i++)
				{
					Pt0.X = rect.Left;
					Pt1.X = rect.Right;
					Pt0.Y = Pt1.Y = rect.Top + GH * i;

					if(Pen1.Color != Color.Transparent)
						g.DrawLine(Pen1, Pt0.X, Pt0.Y, Pt1.X, Pt1.Y);
				}
			}
			// The trimmed rectangle becomes the plot area used by Locate and the sample loop.
			m_rectTrend = rect;
			m_Half1 = m_DataRng / 2;
			m_Half2 = m_DataRng - m_Half1;
		}

		#endregion

		public string DateFormat
		{
			get { return m_DateFormat; }
			set
			{
				m_DateFormat = value;
				Invalidate();
			}
		}

		#region DateTime...
		internal void DrawDateTime(Graphics g, Rectangle rect, DateTime dtEndTime, int index, int RTCnt)
		{
			// A default DateTime (zero ticks) falls back to the current time.
			if (dtEndTime.Ticks == 0)
				dtEndTime = DateTime.Now;
			long ziw = m_Zoom.Ticks;
			// Each grid step is 100 pixels at one sample per pixel, so label k is k × 100 zoom
			// steps before the end time.
			long ziw100 = ziw * 100;
			dtEndTime = dtEndTime.AddTicks(-1 * (index) * ziw100);

			string strDate = dtEndTime.ToString(DateFormat, GlobalFunctions.DateTimeInfo);
			string strTime = dtEndTime.ToString(GlobalFunctions.TimeFormat, GlobalFunctions.DateTimeInfo);
			Font fnt1 = this.Font;

			SizeF Szf1 = g.MeasureString(strDate, fnt1);
			SizeF Szf2 = g.MeasureString(strTime, fnt1);

			Point Pt1 = new Point(), Pt2 = new Point();

			if (_Direct == Directs.Horizontal)
			{
				// Horizontal labels sit right-aligned just left of grid line index. The date goes
				// above the first band line from the bottom and the time below it. RTCnt shifts
				// the labels by that many pixels.
				Pt1.X = (int)(rect.Right - GW * index - Szf1.Width - 2 - RTCnt);
				Pt1.Y = (int)(rect.Bottom - GH - Szf1.Height);
				Pt2.X = (int)(rect.Right - GW * index - Szf2.Width - 2 - RTCnt);
				Pt2.Y = (int)(rect.Bottom - GH + 1);
			}
			else
			{
				Pt1.X = Pt2.X = rect.Left;
				Pt1.Y = rect.Top + GH * index + 2 + RTCnt;
				Pt2.Y = (int)(Pt1.Y + Szf2.Height);
			}

			if (m_StrCl.Color != Color.Transparent)
			{
				g.DrawString(strDate, fnt1, m_StrCl, Pt1.X, Pt1.Y);
				g.DrawString(strTime, fnt1, m_StrCl, Pt2.X, Pt2.Y);
			}
		}

		internal void SetZoomStr(TimeSpan Zm)
		{
			// Per-dot mode shows the given span. In per-page mode the historical box shows
			// PageZoom instead.
			if (_ZoomMode == ZoomModes.PerDot)
				m_ZoomStr = Zm.ToString() + m_StrPerDot;
			else
			{
				if(this is HistoricalTrendBox)
					m_ZoomStr = PageZoom.ToString() + m_StrPerPage;
				else
					m_ZoomStr = Zm.ToString() + m_StrPerPage;
			}
		}

		internal void DrawZoomRate(string ZmStr, Graphics g, Rectangle rect)
		{
			if (TextColor == Color.Transparent)
				return;

			Point pt;
			pt = new Point();

			SizeF sz = g.MeasureString(ZmStr, this.Font);

			// Centred along the top when horizontal; right-aligned at mid-height when vertical.
			if (Direction == Directs.Horizontal)
			{
				pt.X = rect.Left + rect.Width / 2 - (int)(sz.Width / 2);
				pt.Y = rect.Top + 1;
			}
			else
			{
				pt.X = rect.Right - (int)(sz.Width) - 3;
				pt.Y = rect.Top + rect.Height / 2 - (int)(sz.Height / 2);
			}

			TxtBr = GlobalFunctions.GetBrush(TextColor);
			g.DrawString(ZmStr, this.Font, TxtBr, pt.X, pt.Y);

		}
		#endregion


		private void ctlTrendBox_Load(object sender, EventArgs e)
		{
			m_Loaded = true;
		}

		#region Arrange Resources...
		protected override void Dispose(bool disposing)
		{
			// components is always created by InitializeComponent, so a disposing call releases
			// the bitmaps, the timer and the pen lists.
			if (disposing && (components != null))
			{
				components.Dispose();

				if (m_HistData != null) m_HistData = null;
				if (m_RTData != null) m_RTData = null;
				if (m_LastRT != null) m_LastRT = null;

				if (m_Bitmap1 != null)
				{
					m_Bitmap1.Dispose();
					m_Bitmap1 = null;
				}
				if (m_Bitmap2 != null)
				{
					m_Bitmap2.Dispose();
					m_Bitmap2 = null;
				}
				if (_RTPens != null)
				{
					for (int i = 0; i < _RTPens.Count; i++)
						_RTPens[i] = null;
					_RTPens.Clear();
					_RTPens = null;
				}
				if (_HistPens != null)
				{
					for (int i = 0; i < _HistPens.Count; i++)
						_HistPens[i] = null;
					_HistPens.Clear();
					_HistPens = null;
				}

				if (m_DeftList != null)
				{
					for (int i = 0; i < m_DeftList.Length; i++)
						m_DeftList[i] = null;
					m_DeftList = null;
				}
				if (EventTimer != null)
				{
					EventTimer.Dispose();
					EventTimer = null;
				}

				if (m_HistData != null)
				{
					for (int i = 0; i < m_MaxPens; i++)
					{
						m_HistData[i] = null;
						m_RTData[i] = null;
					}
					m_LastRT = null;
				}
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
