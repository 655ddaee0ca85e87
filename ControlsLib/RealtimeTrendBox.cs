/*
 * Real-time trend chart for up to 24 pens, each with a 1000-sample buffer. GetTempData is called
 * on a timer; for every tag-bound pen it appends the current tag value to that pen's m_RTData
 * under RTLock. ShowRTTrend runs on every m_Interval-th call. It copies the new samples into
 * m_RTBuf, scrolls the cached bitmaps by the sample count, draws only the new columns through
 * DrawRTTrend and blits the result. Batches over 100 samples force a full repaint instead. Start,
 * Stop and ClearTempData control data intake. CanPaint decides whether Draw repaints fully or just
 * re-blits Bmp1.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;


namespace ControlsLib
{
	/// <summary>
	/// Summary description for RealtimeTrendBox.
	/// </summary>
	public class RealtimeTrendBox : TrendBase 
	{
        #region variable
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Columns drawn since the last full paint; reaching 100 triggers a grid line in
		/// DrawRTTrend and a time label in ShowRTTrend, after which 100 is subtracted.
		/// </summary>
		private int m_RTCnt = 0;
		/// <summary>
		/// Cycles 0–3 per drawn column; horizontal grid dots are drawn only while it is 2 or 3,
		/// giving a two-on, two-off dotted line.
		/// </summary>
		private int m_DotCnt =0 ;


		/// <summary>
		/// While set, the next sample is drawn as a single point because there is no previous value
		/// to connect from.
		/// </summary>
		private bool m_RTFirst = true;
		private double[] m_Sources = new double[24];


		/// <summary>
		/// ShowRTTrend does work only when UpdateCnt is a multiple of this; set through
		/// SetUpdateRate.
		/// </summary>
		private int m_Interval = 10 ;

		private Pen[] TrendPens = new Pen[24];
		/// <summary>
		/// Per-pen scratch buffers filled by GetNewPeriod in ShowRTTrend and read column by column
		/// in DrawRTTrend.
		/// </summary>
		private double[][] m_RTBuf;

		private int UpdateCnt ;
		private double Value;
		private bool Init_Once = true;

		private Pen BkLine;
		private Pen GridPen;
        private bool TagSrcBound = false;

        #endregion
		#region Events

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();


					if(m_RTBuf != null)
					{
						for (int i = 0 ; i < m_RTBuf.Length; i++)
						{
							m_RTBuf[i] = null;
						}
						m_RTBuf = null;					
					}

					if (m_Sources != null	)
					{
						m_Sources = null ;
					}

                    if (BkLine != null)
                    {
                        BkLine = null;
                    }

                    if (GridPen != null)
                    {
                        GridPen = null;
                    }

					// Detaches the activation handler attached in SetParent or OnParentChanged.
					if(ParentFm != null)
					{
						ParentFm.OnActivated -= fm_OnActivated;
					}
          		}
			}
			
			base.Dispose( disposing );
		}
		#endregion
        #region Component Designer code
		/// <summary>
		/// 設計工具支援所需的方法 - 請勿使用程式碼編輯器
		/// 修改這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
		public RealtimeTrendBox()
		{
			// 此為 Windows.Forms 類別設計工具為了支援設計工具所需的呼叫
			InitializeComponent();

			m_RTBuf = new double[24][];
			for (int i =0 ; i < 24 ; i++)
			{
				m_RTBuf[i] = new double[1000];
			}



			m_RealTime	= true;
			m_RTCnt		= 0;

			RTLock		= new object();
			// Registration in GlobalFunctions.RTs is skipped in the designer.
			if(!IsDesignMode)
			{
				GlobalFunctions.RTs.Add(this);
			}
		}

        #region Methods
        /// <summary>
        /// 停止新資料進入
        /// </summary>
		public void Stop()
		{
			// Repeat calls do nothing; in rolling mode the page end is pinned to now, then a full
			// repaint is forced.
			if(this.m_Stop)return ;

			if(!m_FixedPeriod)
			{
				m_PageEndTime = DateTime.Now ;
			}
			this.m_Stop = true;

            CanPaint = true ;
			Refresh();
		}

        /// <summary>
        /// 開始新資料進入
        /// </summary>
		public void Start()
		{
			this.m_Stop = false;
			ClearTempData();

			// Fixed mode opens one full page ahead: with m_Speed of 1 s and m_DataRng 300, the
			// page ends 300 s from now.
			if(m_FixedPeriod)
			{
				m_PageEndTime = DateTime.Now.AddTicks(m_Speed.Ticks * m_DataRng)  ;
			}					
		}

        /// <summary>
        /// 取得新的資料到暫存區 , 通常是時間到呼叫的
        /// </summary>
		public void GetTempData()
		{
			// m_RTData is indexed by pen, so it must hold at least Pens.Count entries.
			if(m_Stop || m_TagSrcLst.Count == 0)
				return ;


			// The first pen's CheckCount gates the whole sample for all pens.
			if(!m_RTData[0].CheckCount())
				return ;

			int i = 0;
			int k = 0;

			lock(RTLock)
			{
				for (; i < Pens.Count && k < m_TagSrcLst.Count ; i++)
				{
					// m_RTData is indexed by pen. Pens with an empty TagBinding have no tag source,
					// so the tag-source index advances only for bound pens.
					if(Pens[i].TagBinding == "") continue;
					m_RTData[i].AddData(GlobalFunctions.Tags[m_TagSrcLst[k++].m_TagIdx].ValueDouble);
				}
			}
		}

        /// <summary>
        /// 清除暫存區內容
        /// </summary>
		public void ClearTempData()
		{
			lock(RTLock)
			{
				for (int i = 0  ; i < Pens.Count ; i++)
				{
					m_RTData[i].Reset();
				}
			}

			m_RTFirst = true;
            // Clearing the data also forces a full repaint, and the next sample starts a fresh
            // line.
            CanPaint = true;
			Refresh();
		}

        /// <summary>
        /// 更新即時趨勢內容
        /// </summary>
		public void UpdateRealtimeTrend()
		{
			// Needs ParentFm set; draws straight onto the form's surface rather than through a
			// paint event.
			Graphics g = ParentFm.CreateGraphics();
			ShowRTTrend(g);
			g.Dispose();
		}
        #endregion
        #region Properties
        /// <summary>
        /// 趨勢放大倍率
        /// </summary>
        public TimeSpan Zoom
        {
            get { return m_Speed; }
            set { m_Speed = value; }
        }

        /// <summary>
        /// 設定模式
        /// </summary>
        public ZoomModes ZoomMode
        {
            get { return _ZoomMode; }
            set
            {
                if (_ZoomMode != value)
                {
                    _ZoomMode = value;
                }
            }
        }

        /// <summary>
        /// 趨勢Load時的處理
        /// </summary>
		public override void PropertiesInited()
		{
			base.PropertiesInited();

			TimeSpan minTime = GlobalFunctions.m_100ms;
			// In PerDot mode m_Speed is the time per dot and is raised to at least minTime.
			if(ZoomMode == ZoomModes.PerDot)
			{
				if(m_Speed.Ticks < minTime.Ticks)
				{
					m_Speed = minTime ;
				}

				m_Zoom = m_Speed;
			}
			else if(ZoomMode == ZoomModes.PerPage && m_DataRng != 0)
			{
				if(m_Speed.Ticks / m_DataRng < minTime.Ticks )
				{
					m_Speed= new TimeSpan(minTime.Ticks * m_DataRng) ;
				}
					
				m_Zoom =  new TimeSpan(m_Speed.Ticks / m_DataRng);
			}

			//將最後資料顯示於螢幕上
			Invalidate();
            // Pushes the computed zoom to every pen's data, then registers with the parent form's
            // RTs list.
            RtTrendBox_Load(null, null);
            if (ParentIsFm())
            {
                ParentFm.RTs.Add(this);
            }      
		}

		public override void InitialControl()
		{
			base.InitialControl();
		}


		/// <summary>
		/// Pens 
		/// </summary>
        public List<MyPen> Pens
		{
			get { return this._RTPens; }
			set {this._RTPens = value; }

		}

		public double Source0
		{
			get { return m_Sources[0];}
			set { m_Sources[0] = value; }
		}
		public double Source1
		{
			get { return m_Sources[1];}
			set { m_Sources[1] = value; }
		}
		public double Source2
		{
			get { return m_Sources[2];}
			set { m_Sources[2] = value; }
		}
		public double Source3
		{
			get { return m_Sources[3];}
			set { m_Sources[3] = value; }
		}
		public double Source4
		{
			get { return m_Sources[4];}
			set { m_Sources[4] = value; }
		}
		public double Source5
		{
			get { return m_Sources[5];}
			set { m_Sources[5] = value; }
		}
		public double Source6
		{
			get { return m_Sources[6];}
			set { m_Sources[6] = value; }
		}
		public double Source7
		{
			get { return m_Sources[7];}
			set { m_Sources[7] = value; }
		}
		public double Source8
		{
			get { return m_Sources[8];}
			set { m_Sources[8] = value; }
		}
		public double Source9
		{
			get { return m_Sources[9];}
			set { m_Sources[9] = value; }
		}

		public double Source10
		{
			get { return m_Sources[10];}
			set { m_Sources[10] = value; }
		}
		public double Source11
		{
			get { return m_Sources[11];}
			set { m_Sources[11] = value; }
		}
		public double Source12
		{
			get { return m_Sources[12];}
			set { m_Sources[12] = value; }
		}
		public double Source13
		{
			get { return m_Sources[13];}
			set { m_Sources[13] = value; }
		}
		public double Source14
		{
			get { return m_Sources[14];}
			set { m_Sources[14] = value; }
		}
		public double Source15
		{
			get { return m_Sources[15];}
			set { m_Sources[15] = value; }
		}
		public double Source16
		{
			get { return m_Sources[16];}
			set { m_Sources[16] = value; }
		}
		public double Source17
		{
			get { return m_Sources[17];}
			set { m_Sources[17] = value; }
		}
		public double Source18
		{
			get { return m_Sources[18];}
			set { m_Sources[18] = value; }
		}
		public double Source19
		{
			get { return m_Sources[19];}
			set { m_Sources[19] = value; }
		}
		public double Source20
		{
			get { return m_Sources[20];}
			set { m_Sources[20] = value; }
		}
		public double Source21
		{
			get { return m_Sources[21];}
			set { m_Sources[21] = value; }
		}
		public double Source22
		{
			get { return m_Sources[22];}
			set { m_Sources[22] = value; }
		}
		public double Source23
		{
			get { return m_Sources[23];}
			set { m_Sources[23] = value; }
		}

		#endregion

		#region Methods
		public override void GetTagSourceLst()
		{
			// Built only once. It holds only bound pens, in pen order, the same order GetTempData
			// walks with its k index.
			if(TagSrcList.Count > 0)return ;

			for (int i = 0 ; i < Pens.Count ; i++)
			{
				if(Pens[i].TagBinding != "")
				{
					TagSrcList.Add(new BindData(Pens[i].TagBinding));
				}
			}
			GetTagIndexLst(TagSrcList);
		}

		public override void UpdateBinding(object value)
		{
		}

		private void LoadDefaultPens()
		{
			// A list whose first entry is null is treated as unloaded and rebuilt from m_DeftList.
			if(_RTPens.Count > 0 && _RTPens[0] == null)_RTPens.Clear();

			if(_RTPens.Count == 0)
			{
				for (int i = 0 ; i < m_DeftList.Length ; i++)
				{
					_RTPens.Add(new MyPen(m_DeftList[i]));
				}
			}
		}

        /// <summary>
        /// 設定趨勢到固定模式
        /// </summary>
        /// <param name="flg"></param>
		public void FixedPeriod(bool flg)
		{
			// Only a real change acts. Entering fixed mode pushes the page end one page later, and
			// either way the trend is stopped.
			if(m_FixedPeriod == flg)return ;

			m_FixedPeriod = flg;
			if(m_FixedPeriod)
			{
				m_PageEndTime = m_PageEndTime.AddTicks(m_Speed.Ticks * m_DataRng)  ;
			}
			Stop();
		}

        /// <summary>
        /// 設定更新速率
        /// </summary>
        /// <param name="inteval"></param>
		public void SetUpdateRate(int inteval)
		{
			// Divides by 100 with a floor of 1, e.g. 250 gives 2 and 50 gives 1.
			m_Interval = inteval / 100;
			if(m_Interval == 0)m_Interval = 1;
		}

        /// <summary>
        /// 將趨勢畫到指定的GC
        /// </summary>
        /// <param name="g"></param>
		public void ShowRTTrend(Graphics g)
		{
			if(m_Stop || ! Visible || ! m_RealTime || m_Bitmap2 == null) return ;

			if(UpdateCnt % m_Interval == 0)
			{
				//取得整體差異點數
				int Num = 0;
				lock(RTLock)
				{
					// Each pen's new samples go into its own buffer. Num ends as the count of the
					// last pen that had new data.
					for (int i = 0 ; i < Pens.Count ; i++)
					{
						if(m_RTData[i].m_NewCnt != 0 )
						{
							Num = m_RTData[i].m_NewCnt ;

							//太多資料就重畫
							if(Num > 100)
							{
								break;
							}

							m_RTData[i].GetNewPeriod(m_RTBuf[i] , Num , true) ;
						}
					}
				}

				if(Num == 0)
					return ;

				if(Num > 100)
				{
                    CanPaint = true;
					Refresh();
					return ;
				}



				Graphics gx = Graphics.FromImage(Bmp2);
				Graphics bg = Graphics.FromImage(Bmp1);


				// Rolling mode scrolls by Num pixels: Bmp1 is drawn onto Bmp2 shifted left
				// (horizontal) or down (vertical), then copied back. This opens Num fresh columns
				// at the right or top edge. Fixed mode does not scroll; its points are placed from
				// the left by data count.
				if(! m_FixedPeriod)
				{
					if(Direction == Directs.Horizontal)
					{
						gx.DrawImage(Bmp1 , - Num , 0);
					}
					else
					{
						gx.DrawImage(Bmp1 , 0 , Num);
					}

					bg.DrawImage(Bmp2 , 0 , 0);
				}
						
				DrawRTTrend(bg , Num);

				// Every 100 columns a time label is drawn; the remainder after subtracting 100 is
				// passed as the label's offset.
				if(! m_FixedPeriod && m_RTCnt >= 100)
				{
					m_RTCnt -= 100 ;
					DrawDateTime(bg , m_rectTrend , DateTime.Now , 0 , m_RTCnt) ;
				}


				g.DrawImage(Bmp1 , CtrlPos.X  , CtrlPos.Y);

				Rectangle rx = m_rectTrend ;
				rx.Offset(CtrlPos.X , CtrlPos.Y);

				DrawZoomRate(m_ZoomStr , g , rx);

				bg.Dispose();
				gx.Dispose();

				// A fixed page stops itself once the first pen holds m_DataRng samples.
				if(m_FixedPeriod &&  m_RTData[0].GetDataCount() >= m_DataRng)
				{
					Stop();
				}

			}
			UpdateCnt++;
			// The counter wraps at 100, keeping it small for the modulo test above.
			if(UpdateCnt >= 100 )UpdateCnt = 0 ;
		}

        /// <summary>
        /// 畫新的趨勢
        /// </summary>
        /// <param name="g"></param>
        /// <param name="Num"></param>
		private void DrawRTTrend(Graphics g  , int Num)
		{
			// Sample i lands in column Right − Num + i: with Right 400 and Num 3, columns 397, 398
			// and 399. Vertical mode uses rows Top + Num − 1 − i.
			for (int i = 0 ; i < Num ; i ++)
			{
				m_RTCnt++ ;

                BkLine = GlobalFunctions.GetPen(_BkgColor, 1);
                Point pt0, pt1;
                if (this._Direct == Directs.Horizontal)
                {
                    pt0 = new Point(m_rectBkg.Right - Num + i, m_rectBkg.Top);
                    pt1 = new Point(m_rectBkg.Right - Num + i, m_rectBkg.Bottom);
                }
                else
                {
                    pt0 = new Point(m_rectBkg.Left, m_rectBkg.Top + Num - 1 - i);
                    pt1 = new Point(m_rectBkg.Right, m_rectBkg.Top + Num - 1 - i);
                }

                // The column is first wiped with the background color so the scrolled-in strip
                // starts clean.
                if(BkLine.Color != Color.Transparent) g.DrawLine(BkLine  , pt0.X , pt0.Y , pt1.X , pt1.Y);

                GridPen = GlobalFunctions.GetPen(m_GridCl  , 1, BcDrawingBase.MyDashStyle.Dash);
				// Only the column where the counter hits exactly 100 gets the full dashed grid
				// line, in rolling mode only.
				if(m_RTCnt == 100)
                {
                    if (this._Direct == Directs.Horizontal)
                    {
                        pt0 = new Point(m_rectTrend.Right - Num + i, m_rectTrend.Top);
                        pt1 = new Point(m_rectTrend.Right - Num + i, m_rectTrend.Bottom);
                    }
                    else
                    {
                        pt0 = new Point(m_rectTrend.Left, m_rectTrend.Top+ Num - 1 - i);
                        pt1 = new Point(m_rectTrend.Right, m_rectTrend.Top+ Num - 1 - i);
                    }

                    if (!m_FixedPeriod && GridPen.Color != Color.Transparent) g.DrawLine(GridPen, pt0.X, pt0.Y, pt1.X, pt1.Y);
				}


				Point p1 = new Point();
				Point p2 = new Point();

				if(m_DotCnt > 1)
				{
					// Eleven tick positions: ten at GH or GW steps, plus one at the far edge minus
					// one pixel; each tick is one pixel long.
					for (int j = 0 ; j < 11 ; j++)
					{
                        if (this._Direct == Directs.Horizontal)
						{
							if(j < 10)
							{
								p1.X  = m_rectTrend.Right - Num + i  ;
								p1.Y  = m_rectTrend.Top + GH * j;
							}
							else
							{
								p1.X  = m_rectTrend.Right - Num + i  ;
								p1.Y  = m_rectTrend.Bottom - 1;
							}

							p2 = p1 ;
							p2.X += 1;
						}
						else
						{							
							if(j < 10)
							{
								p1.X  = m_rectTrend.Left +  GW * j;
								p1.Y  = m_rectTrend.Top + Num - 1 - i;
							}
							else
							{
								p1.X  = m_rectTrend.Right - 1; 
								p1.Y  = m_rectTrend.Top + Num - 1 - i  ;

							}

							p2 = p1 ;
							p2.Y -= 1;
						}

                        if (!m_FixedPeriod && GridPen.Color != Color.Transparent) g.DrawLine(GridPen, p1.X, p1.Y, p2.X, p2.Y);
					}
				}

				if(++m_DotCnt > 3)
				{
					m_DotCnt= 0;
				}


                m_Pen = Pens.ToArray() ;
                for (int j = 0; j < m_Pen.Length; j++)
				{
                    // Unbound or transparent pens are skipped, and their m_LastRT entry stays
                    // unchanged.
                    if ((m_Pen[j].TagBinding != "") && (m_Pen[j].Color != Color.Transparent))
                    {
                        Value = m_RTBuf[j][i];

                        TrendPens[j] = GlobalFunctions.GetPen(m_Pen[j].Color, (float)m_Pen[j].Width);


                        if (this._Direct == Directs.Horizontal)
                        {
                            if (m_FixedPeriod)
                            {
                                // Fixed mode positions from the left edge by the pen's sample
                                // count, so the line grows rightward instead of scrolling.
                                p1.X = m_rectTrend.Left + m_RTData[j].GetDataCount() + i - 2;
                            }
                            else
                            {
                                p1.X = m_rectTrend.Right - Num + i - 1;
                            }
                            // Locate turns a value into a pixel coordinate for pen j. The segment
                            // runs from the pen's previous value in m_LastRT to the new one.
                            p1.Y = Locate(m_LastRT[j], j) ;
                            if (m_FixedPeriod)
                            {
                                p2.X = m_rectTrend.Left + m_RTData[j].GetDataCount() + i - 1;
                            }
                            else
                            {
                                p2.X = m_rectTrend.Right - Num + i;
                            }
                            p2.Y = Locate(Value, j) ;

                        }
                        else
                        {
                            p1.Y = m_rectTrend.Top + Num - i;
                            p1.X = Locate( m_LastRT[j]  ,j ) ;
                            p2.Y = m_rectTrend.Top + Num - i - 1;
                            p2.X = Locate(Value  ,j ) ;
                        }

                        if (m_RTFirst)
                        {
                            // With no previous value, a zero-length line marks the first point.
                            g.DrawLine(TrendPens[j], p2.X, p2.Y, p2.X, p2.Y);
                        }
                        else
                        {
                            g.DrawLine(TrendPens[j], p1.X, p1.Y, p2.X, p2.Y);
                        }

                        m_LastRT[j] = Value;
                    }
				}
				// Cleared after the first column, so later samples connect to their predecessors.
				m_RTFirst = false;

			}
		}
		#endregion

		#region Overrides
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
		{
			base.OnPaint(pe);
			RTTrendPaint(pe.Graphics);
		}

		public override void SetParent(ScreenFm Fm)
		{
			base.SetParent (Fm);
			if(ParentIsFm())
			{
                ParentFm.OnActivated += fm_OnActivated;
			}
		}
		/// <summary>
		/// Parent changes also subscribe, so form activation sets CanPaint however the parent is
		/// assigned.
		/// </summary>
		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged (e);
			if(ParentIsFm())
			{
                ParentFm.OnActivated += fm_OnActivated;
			}


		}

        private void fm_OnActivated()
        {
            // Makes the next Draw a full repaint rather than a blit of the cached image.
            CanPaint = true;
        }

		public override void Draw(Graphics gx)
		{
			// Without a pending full repaint, only the cached Bmp1 is copied, which keeps the
			// incrementally drawn trend.
			if(! CanPaint)
			{
				gx.DrawImage(Bmp1 , CtrlPos.X , CtrlPos.Y);
				return ;
			}

			base.Draw(gx);
			RTTrendPaint(gx);
			CanPaint = false;
		}

		public void RTTrendPaint(Graphics g)
		{
            m_Pen = Pens.ToArray() ;

			// A full paint restarts the 100-column count used for grid lines and time labels.
			m_RTCnt = 0;
			SetZoomStr(m_Speed);

			Rectangle rx = m_rectTrend ;
			rx.Offset(CtrlPos.X , CtrlPos.Y);

			DrawZoomRate(m_ZoomStr , g , rx);
		}
		#endregion

		#region Event Handlers
		private void RtTrendBox_Load(object sender, System.EventArgs e)
		{
			if(ZoomMode == ZoomModes.PerDot)
			{
				m_Zoom = m_Speed;
			}
			else if (m_DataRng != 0)
			{
				// As in PropertiesInited, the division is skipped when m_DataRng is zero.
				m_Zoom =  new TimeSpan(m_Speed.Ticks / m_DataRng);
			}

            // Each pen's data takes the per-dot zoom time; m_RTData needs an entry for every pen.
            for (int i = 0; i < Pens.Count; i++)
			{
				m_RTData[i].m_ZoomTime = m_Zoom;
			}
		}
		#endregion

	}
}
