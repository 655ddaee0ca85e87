/*
 * Shows logged pen data as a pageable, zoomable time trend with a draggable cursor. The visible
 * page is PageStartTime to PageEndTime, sampled at m_DataRng points spaced by the per-point zoom
 * m_Zoom. Changing page bounds or zoom calls GetHistData, which does not decode: it sets
 * IsDecoding, records the box in the static HT and pauses paging. Each box's background
 * WaitProperties thread then runs GetHistDataA on the UI thread, which decodes every bound pen,
 * redraws, re-centres the cursor and clears the flags. Cursor moves turn a pixel position into a
 * sample index and time, write them to tags and raise IndexValueChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DataStore;

namespace ControlsLib
{
  public class HistoricalTrendBox : TrendBase
  {
    private System.ComponentModel.IContainer components;
	  private Thread WaitThread;
	
    public HistoricalTrendBox()
    {
      InitializeComponent();
      // This low-priority thread polls IsDecoding every 100 ms and marshals GetHistDataA onto the
      // UI thread. It runs until Dispose sets m_StopThread; a background thread, it does not keep
      // the process alive.
      WaitThread = new Thread(WaitProperties);
      WaitThread.Priority = ThreadPriority.Lowest;
      WaitThread.IsBackground = true;
      WaitThread.Start();
      // (-1,-1) means no cursor has been placed yet; fm_OnActivated redraws the cursor only once
      // this has changed.
      m_CursorPos = new Point(-1, -1);
      GlobalFunctions.HTs.Add(this);
    }
    
    public bool PaintCursor = false;
    public bool CanRefresh = false;

    /// <summary>
    /// The stop flag is set in the same branch as disposing the container, and the polling loop
    /// sees it only after its current 100 ms sleep.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
        m_StopThread = true;
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
    }

    #endregion

    #region Private DataMembers

    [NonSerialized]
    DataStore.DataStore m_DataStore = null;
    /// <summary>
    /// Stored through DataLocation but not read by any code in this class.
    /// </summary>
    private GlobalFunctions.DataLocations m_DataLocation;
    private DateTime m_StartTime;
    private DateTime m_EndTime;
    private DateTime m_PageStartTime = new DateTime();
    private bool m_StopThread = false;
    List<string> DataLogList = new List<string>();
    private bool Init_Once = true;
    /// <summary>
    /// The box whose decode is pending. GetHistData sets it, and every box's polling thread reads
    /// it to choose the control that runs the decode.
    /// </summary>
    public static HistoricalTrendBox HT;
    public bool forceflg = false;
    private DataStore.CPenData[] m_PenDatas = new DataStore.CPenData[24];
    /// <summary>
    /// Distinct store pens passed to FixPageData before each time-range query.
    /// </summary>
    List<DataStore.CPenData> FixPens = new List<DataStore.CPenData>();
    /// <summary>
    /// PET and PST are set by the PageEndTime and PageStartTime setters. A non-forced GetHistData
    /// needs both, and GetHistDataA clears both.
    /// </summary>
    private bool PET;
    private bool PST;
    private bool OverLimit;
    /// <summary>
    /// Time of the last finished decode. CheckTime and GetHistData refuse work for 1 s after it
    /// when user-operated and for 10 s otherwise.
    /// </summary>
    private DateTime LastTime = DateTime.Now;
    /// <summary>
    /// Longest page span allowed without asking: one hour or one day, chosen from pen speeds in
    /// UpdateBinding. It stays zero when no bound pen matches.
    /// </summary>
    private TimeSpan _Limit = new TimeSpan();

    private int m_ZoomSliderValue = 0;
    private int m_ZoomSliderGrids = 100;

    private bool CanMove;

    #endregion
    #region Public DataMembers

    /// <summary>
    /// Set by GetHistData and cleared by GetHistDataA. The polling thread checks it every 100 ms.
    /// </summary>
    public bool IsDecoding = false;

    #endregion

    public GlobalFunctions.DataLocations DataLocation
    {
      get { return m_DataLocation; }
      set
      {
        if (m_DataLocation != value)
        {
          m_DataLocation = value;
        }
      }
    }

    /// <summary>
    /// Returns false and shows UsbNotReadyMsg only when the DataLog folder under DataStorePath is
    /// missing. If the folder exists but no store is bound, it returns true without changing
    /// anything. All paging and zoom commands check this first.
    /// </summary>
    public bool ChangeDecodePath()
    {
      if (Directory.Exists(DataStore.GlobalFunctions.DataStorePath + "\\DataLog"))
      {
        if (TagDataStore != null)
        {
          TagDataStore.ChangeDecodePath(DataStore.GlobalFunctions.DataStorePath + "\\DataLog");
        }
      }
      else
      {
        GlobalFunctions.ShowMsg(DataStore.DataStore.UsbNotReadyMsg);
        return false;
      }
      return true;
    }

    public List<MyHistPen> Pens
    {
      get
      {
        return _HistPens;
      }
      set
      {
        _HistPens = value;
        this.Invalidate();   //35
      }
    }

    private void LoadDefaultPens()
    {
      // Defaults are added only to an empty pen list, one pen per m_DeftList entry.
      if (_HistPens.Count == 0)
      {
        for (int I = 0; I < m_DeftList.Length; I++)
        {
          _HistPens.Add(new MyHistPen(m_DeftList[I]));
        }
      }
    }

    public DateTime StartTime
    {
      get
      {
        // This getter has side effects: GetDataTimeRange pauses paging, fixes page data and
        // overwrites both m_StartTime and m_EndTime.
        if (m_Loaded && TagDataStore != null)
        {
          GetDataTimeRange(out m_StartTime, out m_EndTime);
          return m_StartTime;
        }
        // Before loading, the start is estimated as one zoom per pixel back from now. With a 1 s
        // zoom and a Width of 300, that is 5 minutes ago.
        return DateTime.Now.AddTicks(-1L * m_Zoom.Ticks * Width);
      }
    }

    public DateTime EndTime
    {
      get
      {
        if (m_Loaded && TagDataStore != null)
        {
            GetDataTimeRange(out m_StartTime, out m_EndTime);
            return m_EndTime;
        }
        return DateTime.Now;
      }
    }

    public DateTime PageEndTime
    {
      get { return m_PageEndTime; }
      set
      {
        m_PageEndTime = value;
        // Before the first paint only the value is stored. After it, the zoom is recomputed from
        // the new span and a decode is requested. That request proceeds only once PageStartTime
        // has also been set.
        if (!m_Loaded) return;
        m_Speed = GetZoomRate();
        m_Zoom = m_Speed;
        PET = true;
        GetHistData(false);
      }
    }

    public DateTime PageStartTime
    {
      get { return m_PageStartTime; }
      set
      {
        m_PageStartTime = value;
        if (!m_Loaded) return;
        m_Speed = GetZoomRate();
        m_Zoom = m_Speed;
        PST = true;
        GetHistData(false);
      }
    }

    private TimeSpan GetZoomRate()
    {
      // An unset bound (zero ticks) falls back to 1 s per point.
      if (m_PageEndTime.Ticks == 0 || m_PageStartTime.Ticks == 0)
      {
        return new TimeSpan(0, 0, 1);
      }
      // The span is divided into m_DataRng - 1 gaps so that both bounds land on a sample. A
      // 10-minute page (6,000,000,000 ticks) with m_DataRng 601 gives 10,000,000 ticks, which is 1
      // s per point.
      long lZoom = (m_PageEndTime.Ticks - m_PageStartTime.Ticks) / (m_DataRng - 1);
      return new TimeSpan(lZoom);      
    }

    public TimeSpan Zoom
    {
      get { return m_Speed; }
      set
      {
        m_Speed = value;
        if (!m_Loaded) return;
        switch (ZoomMode)
        {
          // In PerDot the value is already per point and is raised to at least
          // GlobalFunctions.m_100ms.
          case ZoomModes.PerDot:
            if (m_Speed.Ticks < GlobalFunctions.m_100ms.Ticks)
            {
              m_Speed = GlobalFunctions.m_100ms;
            }
            m_Zoom = m_Speed;
            break;
          // In PerPage the value is the whole page span and m_Zoom is that span divided by
          // m_DataRng. One hour over 600 points gives 6 s per point. The span is raised so the
          // per-point value is not below m_100ms, while PageZoom keeps the value as passed.
          case ZoomModes.PerPage:
            if (m_DataRng == 0)
            {
              break;
            }
            if ((m_Speed.Ticks / m_DataRng) < GlobalFunctions.m_100ms.Ticks)
            {
              m_Speed = new TimeSpan(GlobalFunctions.m_100ms.Ticks * m_DataRng);
            }
            m_Zoom = new TimeSpan(m_Speed.Ticks / m_DataRng);
            PageZoom = value;
            break;
        }
        // Once properties are initialised, any zoom change re-centres the page on IndexTime, which
        // in turn requests a decode.
        if (m_PropInited)
        {
          SetStartTime();
        }
      }
    }

    private DialogResult CheckLimit()
    {
      DialogResult dlgResult = DialogResult.OK;
      // Only the one-hour limit asks a Yes/No question. Callers apply the limit unless the answer
      // is No.
      if (_Limit.Ticks == TimeSpan.TicksPerHour)
      {
        dlgResult = DataStore.GlobalFunctions.ShowMsg(GlobalFunctions.ChangeZoomMsg, "",
                                    MessageBoxButtons.YesNo);
      }
      else
      {
        dlgResult = DataStore.GlobalFunctions.ShowMsg(GlobalFunctions.ZoomMsg);
      }
      return dlgResult;
    }

    public TrendBase.ZoomModes ZoomMode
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

    public int ZoomSliderGrids
    {
      get { return m_ZoomSliderGrids; }
      set { m_ZoomSliderGrids = value; }
    }

    public int ZoomSliderValue
    {
      get { return m_ZoomSliderValue; }
      set
      {
        m_ZoomSliderValue = value;
        if (m_Loaded)
        {
          // Uses the data range last stored by GetDataTimeRange. In PerDot the span is first
          // divided into a per-point value. For example, a one-day span in PerPage with value 25
          // of 100 grids gives a 6-hour zoom.
          long Ticks = (m_EndTime.Ticks - m_StartTime.Ticks);
          if (ZoomMode == ZoomModes.PerDot)
            Ticks = Ticks / m_DataRng;   //326 zoomAll bug
          TimeSpan NewZoom = new TimeSpan(Ticks * m_ZoomSliderValue / m_ZoomSliderGrids);
          // The new zoom is applied only if IndexTime lies more than m_Half1 points of that zoom
          // past tick zero; otherwise the zoom drops to m_100ms.
          if (IndexTime.Ticks > NewZoom.Ticks * m_Half1)
          {
            Zoom = new TimeSpan(Ticks * m_ZoomSliderValue / m_ZoomSliderGrids);
            // 090325 使 Zoom 不要大於 m_Speed >>
            if (m_ZoomSliderValue < 0 && Ticks > 0)
            {
              m_ZoomSliderValue = (int)(Zoom.Ticks / Ticks);
              if (m_ZoomSliderValue == 0)
              {
                m_ZoomSliderValue = 1;
              }
            }
          }
          else
          {
            Zoom = GlobalFunctions.m_100ms;
          }
        }
      }
    }

    protected override void OnPaint(PaintEventArgs pe)
    {
      base.OnPaint(pe);
      HistTrendPaint(pe.Graphics);
    }

    public override void Draw(Graphics gx)
    {
      // The trend is rendered into the off-screen TestBmp only when CanPaint is set; otherwise the
      // previous bitmap is reused. The cursor is drawn over the copy on every call, so it never
      // becomes part of the bitmap.
      Graphics g = Graphics.FromImage(TestBmp);
      if (CanPaint)
      {
        CanPaint = false;
        base.Draw(g);
        HistTrendPaint(g);
      }
      gx.DrawImage(TestBmp, CtrlPos.X, CtrlPos.Y);
      g.Dispose();
      DrawCursor(gx, m_CursorPos, m_rectBkg);
    }

    public void HistTrendPaint(Graphics g)
    {
      // The first paint marks the box as loaded. Before that, the page and zoom setters only store
      // their values.
      if (Init_Once)
      {
        Init_Once = false;
        TrendBox_Load(null, null);
      }

      m_Pen = _HistPens.ToArray();
      // An unset page start is derived from the page end, one full page of Zoom back.
      if (PageStartTime.Ticks == 0)
      {
        m_PageStartTime = m_PageEndTime.AddTicks(-1 * Zoom.Ticks * m_DataRng);
      }
      SetZoomStr(m_Speed);
      DrawZoomRate(m_ZoomStr, g, new Rectangle(0, 0, m_rectTrend.Width, m_rectTrend.Height));
    }

    public DataStore.DataStore TagDataStore
    {
      get { return m_DataStore; }
      set { m_DataStore = value; }
    }

    public DataStore.CPenData AI1Data
    {
      get { return m_PenDatas[0]; }
      set { m_PenDatas[0] = value; }
    }
    public DataStore.CPenData AI2Data
    {
      get { return m_PenDatas[1]; }
      set { m_PenDatas[1] = value; }
    }
    public DataStore.CPenData AI3Data
    {
      get { return m_PenDatas[2]; }
      set { m_PenDatas[2] = value; }
    }
    public DataStore.CPenData AI4Data
    {
      get { return m_PenDatas[3]; }
      set { m_PenDatas[3] = value; }
    }
    public DataStore.CPenData AI5Data
    {
      get { return m_PenDatas[4]; }
      set { m_PenDatas[4] = value; }
    }
    public DataStore.CPenData AI6Data
    {
      get { return m_PenDatas[5]; }
      set { m_PenDatas[5] = value; }
    }
    public DataStore.CPenData AI7Data
    {
      get { return m_PenDatas[6]; }
      set { m_PenDatas[6] = value; }
    }
    public DataStore.CPenData AI8Data
    {
      get { return m_PenDatas[7]; }
      set { m_PenDatas[7] = value; }
    }
    public DataStore.CPenData AI9Data
    {
      get { return m_PenDatas[8]; }
      set { m_PenDatas[8] = value; }
    }
    public DataStore.CPenData AI10Data
    {
      get { return m_PenDatas[9]; }
      set { m_PenDatas[9] = value; }
    }
    public DataStore.CPenData AI11Data
    {
      get { return m_PenDatas[10]; }
      set { m_PenDatas[10] = value; }
    }
    public DataStore.CPenData AI12Data
    {
      get { return m_PenDatas[11]; }
      set { m_PenDatas[11] = value; }
    }
    public DataStore.CPenData AI13Data
    {
      get { return m_PenDatas[12]; }
      set { m_PenDatas[12] = value; }
    }
    public DataStore.CPenData AI14Data
    {
      get { return m_PenDatas[13]; }
      set { m_PenDatas[13] = value; }
    }
    public DataStore.CPenData AI15Data
    {
      get { return m_PenDatas[14]; }
      set { m_PenDatas[14] = value; }
    }
    public DataStore.CPenData AI16Data
    {
      get { return m_PenDatas[15]; }
      set { m_PenDatas[15] = value; }
    }
    public DataStore.CPenData AI17Data
    {
      get { return m_PenDatas[16]; }
      set { m_PenDatas[16] = value; }
    }
    public DataStore.CPenData AI18Data
    {
      get { return m_PenDatas[17]; }
      set { m_PenDatas[17] = value; }
    }
    public DataStore.CPenData AI19Data
    {
      get { return m_PenDatas[18]; }
      set { m_PenDatas[18] = value; }
    }
    public DataStore.CPenData AI20Data
    {
      get { return m_PenDatas[19]; }
      set { m_PenDatas[19] = value; }
    }
    public DataStore.CPenData AI21Data
    {
      get { return m_PenDatas[20]; }
      set { m_PenDatas[20] = value; }
    }
    public DataStore.CPenData AI22Data
    {
      get { return m_PenDatas[21]; }
      set { m_PenDatas[21] = value; }
    }
    public DataStore.CPenData AI23Data
    {
      get { return m_PenDatas[22]; }
      set { m_PenDatas[22] = value; }
    }
    public DataStore.CPenData AI24Data
    {
      get { return m_PenDatas[23];  }
      set { m_PenDatas[23] = value; }
    }

    public override void GetTagSourceLst()
    {
      // Adds one source per pen with a non-empty DataSource, in pen order, and then the box's own
      // TagBinding source last.
      for (int I = 0; I < Pens.Count; I++)
      {
        if (Pens[I].DataSource != "")
        {
          TagSrcList.Add(new BindData(Pens[I].DataSource));
        }
      }
      TagSrcList.Add(new BindData(_TagBinding.TagBinding));
    }

    public override void InitialControl()
    {
      UpdateBinding(null);
    }

    public override void UpdateBinding(object value)
    {
      // Binding happens only once, on the first call while no store is set.
      if (TagDataStore == null)
      {
        TagDataStore = (DataStore.DataStore)GlobalFunctions.GetBindingValues(this, "TagDataStore");
        if (TagDataStore != null)
        {
          if (GlobalFunctions.DataLogList.Count == 0)
          {
            GlobalFunctions.UpdateDataLogList(GlobalFunctions.RunTimeDataSet.Tables["DataLog"], GlobalFunctions.DataLogList);
          }
          int I;
          int p;
          int s = 0;
          // s advances only for pens that have a DataSource, so blank pens are skipped without
          // using up a source. With pens [A, "", B], pen 0 gets source 0 and pen 2 gets source 1.
          // The loop stops one short of m_TagSrcLst's count.
          for (p = 0; p < Pens.Count && s < (m_TagSrcLst.Count - 1); p++)
          {
            if (Pens[p].DataSource == "")
            {
              continue;
            }
            I = GlobalFunctions.DataLogList.IndexOf(m_TagSrcLst[s++].m_TagSource);
            m_PenDatas[p] = TagDataStore.m_Pens[I];
            if (!FixPens.Contains(m_PenDatas[p]))
            {
              FixPens.Add(m_PenDatas[p]);
            }
          }
          // The first bound pen with Speed 1 sets a one-hour limit, and the first with Speed 10 or
          // more sets a one-day limit. Pens with other speeds are passed over.
          for (int J = 0; J < Pens.Count; J++)
          {
            if (m_PenDatas[J] != null)
            {
              if (m_PenDatas[J].Speed == 1)
              {
                _Limit = new TimeSpan(TimeSpan.TicksPerHour);
                break;
              }
              else if (m_PenDatas[J].Speed >= 10)   // 2005/10/05
              {
                _Limit = new TimeSpan(TimeSpan.TicksPerDay);
                break;
              }
            }
          }
        }
      }
    }

    private void GetDataTimeRange(out DateTime dtST, out DateTime dtET)
    {
      // Paging is paused for the length of the query and resumed at the end.
      DataStore.GlobalFunctions.PausePage(true);
      TagDataStore.FixPageData(FixPens.ToArray());
      DateTime dtStart = DateTime.Now;
      DateTime dtEnd = new DateTime(0);
      DateTime dtSt;
      DateTime dtEt;
      // Only the first pen whose Trigger is not None supplies the range. With no such pen, the
      // start stays at now and the end stays at DateTime(0).
      for (int I = 0; I < m_PenDatas.Length; I++)
      {
        if (m_PenDatas[I] != null && m_PenDatas[I].Trigger != CPenData.TriggerMode.None)
        {
          m_PenDatas[I].GetTimeRange(out dtSt, out dtEt);
          dtStart = dtSt;
          dtEnd = dtEt;
          break;
        }
      }
      dtST = dtStart;
      dtET = dtEnd;
      // Any bound whose Year is below m_MaxBufLen is replaced with now. This includes the
      // DateTime(0) end, whose Year is 1, whenever m_MaxBufLen exceeds 1.
      if (dtST.Year < m_MaxBufLen)
      {
        dtST = DateTime.Now;
      }
      if (dtET.Year < m_MaxBufLen)
      {
        dtET = DateTime.Now;
      }
      DataStore.GlobalFunctions.PausePage(false);
    }

    private void WaitProperties()
    {
      while (!m_StopThread)
      {
        Thread.Sleep(100);
        if (IsDecoding == true)
        {
          // Invoke blocks this thread until the UI-thread decode finishes, so decodes never
          // overlap. An alpha box has no window of its own: its page's window runs the decode.
          (HT.IsAlpha ? (Control)HT.ParentFm : HT).Invoke(new GetHistDataHandler(GetHistDataA), new object[] { false });
        }
      }
    }

    /// <summary>
    /// Uses the same throttle as GetHistData, so ZoomIn and ZoomOut are ignored while a new decode
    /// would be refused anyway.
    /// </summary>
    public bool CheckTime()
    {
      if (GlobalFunctions.OperateByUser)
      {
        DateTime dtTime = DateTime.Now;
        if ((dtTime.Ticks - LastTime.Ticks) < TimeSpan.TicksPerSecond)
          return false;
      }
      else
      {
        if ((DateTime.Now.Ticks - LastTime.Ticks) < TimeSpan.TicksPerSecond * 10)
          return false;
      }
      return true;
    }

    /// <summary>
    /// Checks run in this order: the throttle, properties not yet initialised, a decode already
    /// pending, a non-forced call without both page flags, then not loaded or an inverted page.
    /// Only after all of them pass is the decode armed. force bypasses only the page-flag check.
    /// </summary>
    public void GetHistData(bool force)
    {
      if (GlobalFunctions.OperateByUser)
      {
        DateTime dtTime = DateTime.Now;
        if ((dtTime.Ticks - LastTime.Ticks) < TimeSpan.TicksPerSecond)
          return;
      }
      else
      {
        if ((DateTime.Now.Ticks - LastTime.Ticks) < TimeSpan.TicksPerSecond * 10)
          return;
      }
      if (!m_PropInited)
      {
        return;
      }
      else if (IsDecoding)
      {
        return;
      }
      if (!(PST && PET))
      {
        if (!force)
        {
          IsDecoding = false;
          return;
        }
      }
      if (!m_Loaded || PageStartTime > PageEndTime)
      {
        IsDecoding = false;
        return;
      }
      // The loading dialog is shown only for user actions; GetHistDataA hides it again.
      if (GlobalFunctions.OperateByUser && TagDataStore != null)
      {
        TagDataStore.dlg.Show();
        TagDataStore.dlg.ChangeText(m_StrLoading);
      }
      HT = this;
      IsDecoding = true;
      // Matched by PausePage(false) at the end of GetHistDataA.
      DataStore.GlobalFunctions.PausePage(true);
    }

    public delegate void GetHistDataHandler(bool force);

    public void GetHistDataA(bool force)
    {
      if (TagDataStore != null)
      {
        for (int I = 0; I < _HistPens.Count; I++)
        {
          if (_HistPens[I].DataSource != "")
          {
            // Fills m_HistData[I] with m_DataRng samples starting at PageStartTime, spaced
            // Zoom.Ticks apart. This relies on m_PenDatas[I] having been bound for every pen that
            // has a DataSource.
            m_PenDatas[I].Decode(PageStartTime, m_HistData[I], m_DataRng, Zoom.Ticks, false);
          }
          System.Threading.Thread.Sleep(1);
        }
      }
      // Refresh has already repainted, so the cursor is placed mid-trend without an immediate
      // draw.
      Refresh();
      int X = m_rectTrend.Left + m_Half1 - 1;
      int Y = m_rectTrend.Top + m_Half2;
      SetCursor(X, Y, false);
      // Clearing both flags means the next non-forced request needs both page bounds set again.
      // CanPaint makes the next Draw rebuild the bitmap, and clearing IsDecoding stops the polling
      // thread from invoking again.
      PST = false;
      PET = false;
      CanPaint = true;
      IsDecoding = false;
      DataStore.GlobalFunctions.PausePage(false);
      if (TagDataStore != null)
      {
        TagDataStore.dlg.HideDlg();
      }
      LastTime = DateTime.Now;
    }

    private Color m_CursorColor = Color.White;
    public Color CursorColor
    {
      get { return m_CursorColor; }
      set { m_CursorColor = value; }
    }

    /// <summary>
    /// Skips the cursor only when it is outside the control along the trend direction. Otherwise it
    /// draws onto the parent form through a temporary Graphics, and draws nothing when there is no
    /// parent form.
    /// </summary>
    private void DrawCursor(Point pt, Rectangle rect)
    {
      if (Direction == Directs.Horizontal)
      {
        if (pt.X < 0 || pt.X > rect.Width)
        {
          return;
        }
      }
      else if (Direction == Directs.Vertical)
      {
        if (pt.Y < 0 || pt.Y > rect.Height)
        {
          return;
        }
      }
      rect.Offset(CtrlPos.X, CtrlPos.Y);
      if (ParentFm != null)
      {
        Graphics g = ParentFm.CreateGraphics();
        MyGdi.DrawCursor(pt, rect, CursorColor, g, (int)Direction);
        g.Dispose();
      }
    }

    private void DrawCursor(Graphics g, Point pt, Rectangle rect)
    {
      if (Direction == Directs.Horizontal)
      {
        if (pt.X < 0 || pt.X > rect.Width)
        {
          return;
        }
      }
      else if (Direction == Directs.Vertical)
      {
        if (pt.Y < 0 || pt.Y > rect.Height)
        {
          return;
        }
      }
      rect.Offset(CtrlPos.X, CtrlPos.Y);
      // A vertical line at pt.X is drawn for either direction; pt.Y is used only in the bounds
      // check above.
      g.DrawLine(GlobalFunctions.GetPen(CursorColor, 1f), rect.X + pt.X, rect.Top, rect.X + pt.X, rect.Bottom);
    }

    /// <summary>
    /// Control 本文座標系統的倒置座標
    /// </summary>
    private Point m_CursorPos;

    /// <summary>
    /// Sample index under the cursor, used to read m_HistData and compute the cursor time.
    /// </summary>
    private int m_CursorIdx = 0;

    private Point MouseDown;

    private void SetCursor(int X, int Y)
    {
      SetCursor(X, Y, true);
    }

    /// <summary>
    /// drawflg false skips the immediate redraw, for callers that repaint themselves.
    /// </summary>
    private void SetCursor(int X, int Y, bool drawflg)
    {
      m_CursorPos = new Point(X, Y);
      if (drawflg)
      {
        Graphics g = ParentFm.CreateGraphics();
        Draw(g);
        g.Dispose();
      }
      if (Direction == Directs.Horizontal)
      {
        m_CursorIdx = X;
      }
      else
      {
        // Vertical trends count samples from the bottom. With m_DataRng 300, Y 0 gives index 299.
        m_CursorIdx = m_DataRng - Y - 1;
      }
      // Writes the field directly rather than the IndexTime property, so moving the cursor does
      // not re-page.
      m_IndexTime = m_PageStartTime.AddTicks(m_CursorIdx * Zoom.Ticks);

      // The tag receives the date and time as one string separated by a space.
      if (IndexTimeTag != "")
      {
        GlobalFunctions.CallSysFunc(this, "WriteTag", IndexTimeTag, IndexTime.ToString(DateFormat, DataStore.GlobalFunctions.DateTimeInfo) + " " + IndexTime.ToString(DataStore.GlobalFunctions.TimeFormat, DataStore.GlobalFunctions.DateTimeInfo));                    
      }

      for (int I = 0; I < 24; I++)
      {
        // Slots beyond the pen count or the decoded length keep their previous values.
        if (m_CursorIdx >= 0 && I < Pens.Count && m_CursorIdx < m_HistData[I].Length)   //44026
        {
          m_IndexValues[I] = Convert.ToDouble(m_HistData[I][m_CursorIdx]);
          if (Pens[I].TagBinding != "")
            GlobalFunctions.CallSysFunc(this, "WriteTag", Pens[I].TagBinding, (object)m_HistData[I][m_CursorIdx]);
        }
      }

      // Raised once, after every value has been updated.
      if (IndexValueChanged != null)
      {
        IndexValueChanged();
      }
		}
		
		protected override void OnMouseDown(MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Left)
      {
        CanMove = true;
        // Mouse positions are made relative to CtrlPos. A drag keeps moving the cursor until the
        // left button is released.
        MouseDown = new Point(e.X - CtrlPos.X, e.Y - CtrlPos.Y);
        SetCursor(MouseDown.X, MouseDown.Y);
      }
      base.OnMouseDown(e);
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Left)
      {
        CanMove = false;
      }
      base.OnMouseUp(e);
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
			if (CanMove)
      {
        SetCursor(e.X - CtrlPos.X, e.Y - CtrlPos.Y);
      }
      base.OnMouseMove(e);
		}

    public double[] IndexValues
    {
      // Returns the array itself, so readers see later cursor updates.
      get { return m_IndexValues; }
    }

    private double[] m_IndexValues = new double[24];

    private DateTime m_IndexTime = DateTime.Now;
    public DateTime IndexTime
    {
      get { return m_IndexTime; }
      set
      {
        m_IndexTime = value;
        // After loading, setting a time re-centres the page on it through SetStartTime.
        if (m_Loaded)
        {
          SetStartTime();
        }
      }
    }

    private String m_IndexTimeTag = "";
    public String IndexTimeTag
    {
      get { return m_IndexTimeTag; }
      set { m_IndexTimeTag = value; }
    }

    public void SetZoomRate()
    {
      SetZoomDlg rateDlg = new SetZoomDlg();
      long ZoomRate = Zoom.Ticks;
      int rd = 0;
      // The dialog gets the per-point zoom with mode 0 or the page zoom with mode 1.
      if (ZoomMode == ZoomModes.PerPage)
      {
        ZoomRate = PageZoom.Ticks;
        rd = 1;
      }
      rateDlg.SetZoomRate(ZoomRate, rd);
      if (rateDlg.ShowDialog() == DialogResult.OK)
      {
        // 分頁控制鈕會讀到前景的檔案 070305
           if (!ChangeDecodePath())
           {
             return;
           }
        ZoomMode = (rateDlg.ZoomMode == 0) ? ZoomModes.PerDot : ZoomModes.PerPage;
        DialogResult dlgResult;
        long _ZoomRate = rateDlg.ZoomRate;
        if (ZoomMode == ZoomModes.PerDot)
        {
          // The limit is a page span, so a per-point rate is multiplied by m_DataRng first. At 10
          // s per point over 600 points the span is 100 minutes, which exceeds a one-hour limit.
          // Unless the answer is No, the rate becomes 6 s per point.
          _ZoomRate = rateDlg.ZoomRate * m_DataRng;
        }
        if (_ZoomRate > _Limit.Ticks)
        {
          dlgResult = CheckLimit();
          if (dlgResult != DialogResult.No)
          {
            rateDlg.ZoomRate = _Limit.Ticks;
            if (ZoomMode == ZoomModes.PerDot)
            {
              rateDlg.ZoomRate = rateDlg.ZoomRate / m_DataRng;
            }
          }
        }
        Zoom = new TimeSpan(rateDlg.ZoomRate);
      }
    }

    public void SearchByTime()
    {
      SearchTimeDlg SetIndTime = new SearchTimeDlg(GlobalFunctions.m_MainForm);
      SetIndTime.Result = IndexTime;
      if (SetIndTime.ShowDialog() == DialogResult.OK)
      {
        // Assigning through the property re-centres the page on the chosen time.
        IndexTime = SetIndTime.Result;
      }
    }

    private void SetStartTime()
    {
      // 當按下Increment / Decrement 之類的 buttons時, 會使InxTime的時間超過資料範圍
      // 如在檔案歸檔之後又不對分頁重新設定, 造成 Play 時讀到得不是
      // Pipe 當時的資料,但卻是圖上GetStartTime時所指定的 time 之所在的當時日期的資料 
      // >>070305    
        if (!ChangeDecodePath())
        {
          return;
        }
      // <<070305      
      TimeSpan Zoom = m_Zoom;
      DateTime IndxTime = IndexTime;
      // The page end lies m_Half2 points after IndexTime, and the start lies m_DataRng - 1 points
      // before the end. With 1 s zoom, m_Half2 300, m_DataRng 601 and IndexTime 12:00:00, the page
      // runs from 11:55:00 to 12:05:00. The end is set first, so the start setter raises the
      // second flag and the decode is armed.
      PageEndTime = IndxTime.AddTicks(Zoom.Ticks * m_Half2);
      long lstart = Zoom.Ticks * (m_DataRng - 1);
      PageStartTime = PageEndTime.AddTicks(-1L * lstart);
    }

    public override void PropertiesInited()
    {
      base.PropertiesInited();
      if (ParentIsFm())
      {
        // Each activation of the form redraws the cursor, which was drawn straight onto the form.
        ParentFm.OnActivated += new ScreenFm.ActivateDelegate(fm_OnActivated);

        #region 不允許 Trend box 超出 Form 範圍
        // Clips the box to the form's client area. For example, Left -20 with Width 200 becomes
        // Left 0 with Width 180.
        if (Left < 0)
        {
          Width = Width + Left;
          Left = 0;
        }

        if (Top < 0)
        {
          Height = Height + Top;
          Top = 0;
        }

        if (Bounds.Right > ParentFm.ClientRectangle.Right)
        {
          Width = ParentFm.ClientRectangle.Right - Left;
        }

        if (Bounds.Bottom > ParentFm.ClientRectangle.Bottom)
        {
          Height = ParentFm.ClientRectangle.Bottom - Top;
        }
        #endregion
      }
    }

    private void fm_OnActivated()
    {
      if (m_CursorPos.X != -1 && m_CursorPos.Y != -1)
      {
        SetCursor(m_CursorPos.X, m_CursorPos.Y);
      }
    }

    #region Bind ZoomAll Property
    private bool m_ZoomAll = false;
    public bool ZoomAll
    {
      get { return m_ZoomAll; }
      set
      {
        // m_ZoomAll is not assigned in this setter. Assigning true therefore runs SetZoomAll every
        // time, and assigning false does nothing.
        if (m_ZoomAll != value)
        {
          SetZoomAll();
        }
      }
    }

    public void SetZoomAll()
    {
      if (!ChangeDecodePath() || TagDataStore == null)
      {
        return;
      }
      DateTime dtStart = new DateTime();
      DateTime dtEnd = new DateTime();
      GetDataTimeRange(out dtStart, out dtEnd);
      // A data range wider than _Limit is cut to its newest _Limit span in PerPage mode. The user
      // is asked only when the action is user-operated, and the cut is skipped only on No.
      if ((dtEnd.Ticks - dtStart.Ticks) > _Limit.Ticks)
      {
        DialogResult dlgResult = DialogResult.OK;
        if (GlobalFunctions.OperateByUser)
        {
          dlgResult = CheckLimit();
        }
        if (dlgResult != DialogResult.No)
        {
          dtStart = new DateTime(dtEnd.Ticks - _Limit.Ticks);
          ZoomMode = ZoomModes.PerPage;
          Zoom = _Limit;
        }
      }
      // Setting the start and then the end raises both page flags and requests the decode. The
      // slider is moved to its full position without running its setter.
      PageStartTime = dtStart;
      PageEndTime = dtEnd;
      m_ZoomSliderValue = m_ZoomSliderGrids;
    }
    #endregion

    #region Events
    public event IndexValueChangedDelegate IndexValueChanged;

    public delegate void IndexValueChangedDelegate();
    #endregion

    ///////////////////////////////////////////////////////////////////////////////////
    #region for DataViewPro
    ///////////////////////////////////////////////////////////////////////////////////


    public void ClearBuf()
    {
      SetHistBuf(false);
      PageStartTime = DateTime.Now;
      PageEndTime = DateTime.Now;
      // Makes the next Draw rebuild the off-screen bitmap.
      CanPaint = true;
    }

    public void ZoomIn()
    {
      if (!CheckTime())
      {
        return;
      }

      if (!ChangeDecodePath())
      {
        return;
      }
      ZoomMode = ZoomModes.PerDot;
      TimeSpan spdChInterval = Zoom;
      // 1,000,000 ticks is 0.1 s. A zoom at or below that is reset to 0.1 s, while larger zooms
      // halve. For example, 0.15 s halves to 0.075 s, and then the Zoom setter's minimum applies.
      if (spdChInterval.Ticks > 1000000L)
      {
        Zoom = new TimeSpan(Zoom.Ticks / 2);
      }
      else
      {
        Zoom = new TimeSpan(1000000L);
      }
    }

    public void ZoomOut()
    {
      if (!CheckTime())
      {
        return;
      }
      if (!ChangeDecodePath())
      {
        return;
      }
      ZoomMode = ZoomModes.PerDot;
      long Ticks;
      TimeSpan spdChInterval = Zoom;
      // The doubled page span is compared with the absolute ticks of PageStartTime, so doubling is
      // refused once a page of that span would reach back before tick zero. In that case the zoom
      // resets to 0.1 s.
      Ticks = spdChInterval.Ticks * 2 * (m_DataRng - 1);
      if (Ticks < PageStartTime.Ticks)
      {
        Zoom = new TimeSpan(Zoom.Ticks * 2);
      }
      else
      {
        Zoom = new TimeSpan(1000000L);
      }
    }

    private TimeSpan PagePeriod(TimeSpan Zm)
    {
      return new TimeSpan(Zm.Ticks * m_DataRng);
    }

    public void FirstPage()
    {
      if (!ChangeDecodePath())
      {
        return;
      }
      // Reads StartTime, which re-queries the data range, and places one page after it.
      m_PageStartTime = StartTime;
      m_PageEndTime = PageStartTime.AddTicks(PagePeriod(Zoom).Ticks);
      GetHistData(true);
    }

    /// <summary>
    /// 現在時間是否已超出資料範圍
    /// </summary>
    /// <param name="Step">true:單步移動; false:分頁</param>
    /// <param name="Forward">true:向前; false:向後</param>
    /// <returns>已在資料區的底部(StartTime或u_EndTime)</returns>
    private bool IsEnd(bool Step, bool Forward)
    {
      // 若 辨識到無 pipe 時, 將 PageStartTime 之 PageEndTime 都存成 DateTime.Now.Ticks 
      if (PageEndTime.Ticks == 0 ||
          PageStartTime.Ticks == 0)
      {
        return true;
      }

      bool bRtn = false;

      // A step is checked only when the cursor is already at or past the page edge in the step's
      // direction. Paging checks one zoom beyond the current page bound.
      if (Step)
      {
        if (Forward && m_IndexTime.Ticks >= m_PageEndTime.Ticks)
        {
          if (m_IndexTime.AddTicks(Zoom.Ticks).Ticks > EndTime.Ticks)
            bRtn = true;
        }
        else if (!Forward && m_IndexTime.Ticks <= m_PageStartTime.Ticks)
        {
          if (m_IndexTime.AddTicks(-1 * Zoom.Ticks).Ticks < StartTime.Ticks)
            bRtn = true;
        }
      }
      else
      {
        if (Forward)
        {
          if (PageEndTime.AddTicks(Zoom.Ticks).Ticks > EndTime.Ticks)
            bRtn = true;
        }
        else
        {
          if (PageStartTime.AddTicks(-1 * Zoom.Ticks).Ticks < StartTime.Ticks)
            bRtn = true;
        }
      }
      if (bRtn)
      {
        GlobalFunctions.ShowMsg(GlobalFunctions.EndOfDataMsg);
      }
      return bRtn;
    }

    public bool PreviousPage()
    {
      // Returns false only at the start of the data. A missing DataLog folder returns true.
      if (!ChangeDecodePath())
        return true;
      //判斷是否是空資料
      if (IsEnd(false, false))
      {
        return false;
      }
      // The previous page ends one point before the current start, so pages neither overlap nor
      // leave a gap. The fields are set directly, end first because the start is derived from it,
      // which avoids the setters' zoom recomputation. The decode is then forced.
      m_PageEndTime = PageStartTime.AddTicks(-1 * Zoom.Ticks);
      m_PageStartTime = PageEndTime.AddTicks(-1 * PagePeriod(Zoom).Ticks);

      GetHistData(true);
      return true;
    }

    public bool NextPage()
    {
      if (!ChangeDecodePath())
        return true;
      if (IsEnd(false, true))
      {
        return false;
      }
      // The next page starts one point after the current end, mirroring PreviousPage.
      m_PageStartTime = PageEndTime.AddTicks(Zoom.Ticks);
      m_PageEndTime = PageStartTime.AddTicks(PagePeriod(Zoom).Ticks);
      GetHistData(true);
      return true;
    }

    public void LastPage()
    {
      if (!ChangeDecodePath())
        return;
      // EndTime re-queries the data range before the page is placed.
      m_PageEndTime = EndTime;
      m_PageStartTime = PageEndTime.AddTicks(-1 * PagePeriod(Zoom).Ticks);
      GetHistData(true);
    }

    public void StepForward()
    {
      if (IsEnd(true, true))
      {
        return;
      }
      // The cursor moves one pixel on both axes, and only the axis that matches Direction changes
      // the index.
      SetCursor(m_CursorPos.X + 1, m_CursorPos.Y + 1);
      if (m_IndexTime.Ticks > m_PageEndTime.Ticks)
      {
        // The decode runs later on the polling thread, but SetCursor already uses the new page
        // start to place the cursor at the start of the page.
        if (NextPage())
        {
          SetCursor(0, 0);
        }
        else
        {
          SetCursor(Width / 2, Height / 2);
        }
      }
    }

    public void StepBackward()
    {
      if (IsEnd(true, false))
      {
        return;
      }
      SetCursor(m_CursorPos.X - 1, m_CursorPos.Y - 1);
      if (m_IndexTime.Ticks < m_PageStartTime.Ticks)
      {
        if (PreviousPage())
        {
          // After moving back a page, the cursor goes to the far edge so stepping continues
          // backwards.
          SetCursor(this.Width, this.Height);
        }
        else
        {
          SetCursor(Width / 2, Height / 2);
        }
      }
    }

    #endregion
    ///////////////////////////////////////////////////////////////////////////////////

		
		
    private void TrendBox_Load(object sender, EventArgs e)
    {
      // Called only from the first HistTrendPaint, which means setters apply page and zoom changes
      // only after the control has painted once.
      m_Loaded = true;
    }
  }

}
