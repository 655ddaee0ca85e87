/*
 * Hosts one screen of runtime controls and drives their periodic refresh. AddControl registers
 * each control and looks up its UpdateBindings, DoBlink and ResetOldValue methods by reflection
 * into lists kept parallel to FormControls, so every loop over FormControls indexes them by the
 * same position. The first time Active turns true, GetFormControls initializes properties, then
 * InitBindings wires tags and calls OnLoad, which builds the ITemplate array used for animation.
 * Each call to Scan_100ms then fans work out by a counter that cycles 0 to 99 and by elapsed
 * system time. Deactivation clears each control's stored old value through ResetOldValue.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using DataStore;
using ControlsLib;
using System.Collections.Generic;
using System.Reflection;
namespace ControlsLib
{
    public class ScreenFm : AlphaForm
    {
        public delegate void ActivateDelegate();
        public delegate void DeActivateDelegate();
        public delegate void LoopDelegate();
        private System.ComponentModel.IContainer components = null;
        public Rectangle m_ChildBounds = new Rectangle();
        private Control TempControl;
        private PropertyInfo propertyInfo;
        private MethodInfo methodInfo;
        private List<int> TagIdxLst = new List<int>();
        int TagIdx;
        int cnt;
        StandardControl Std;
        CutawayControl Cut;
        List<Control> TabControls;
        public Form ParentFm;
        BcBase Ctrl;


        #region Read only to other classes
        public int FixedHeight = -1;
        public int FixedWidth = -1;
        #endregion
        public int ActiveLanguage = -1;
        #region Constructors


        /// <summary>
        /// Cleanup runs only when components is set, and the constructor sets it through
        /// InitializeComponent. The tab list is emptied, and each entry of FormControls and ICtrls
        /// is nulled before the references are dropped. The base form then releases the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                if (TabControls != null)
                {
                    TabControls.Clear();
                    TabControls = null;
                }
                if (FormControls != null)
                {
                    for (int k = 0; k < FormControls.Count; k ++)
                    {
                        FormControls[k] = null;
                    }
                    FormControls = null;
                }
                if (ICtrls != null)
                {
                    for (int k = 0; k < ICtrls.Length; k++)
                    {
                        ICtrls[k] = null;
                    }
                    ICtrls = null;
                }

            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();
            // 
            // ScreenFm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Silver;
            this.BorderStyle = BorderStyle.None;
            this.Name = "ScreenFm";
            this.Size = new Size(439, 316);
            this.Resize += new EventHandler(this.ScreenFm_Resize);
            this.Load += new EventHandler(this.ScreenFm_Load);
            this.ResumeLayout(false);
        }
        

        public ScreenFm()
        {
            InitClass();
            BackColor = Color.Silver;
            Active = false;
            this.AutoScroll = false;
        }

        #endregion
        #region Position Popups
        /// <summary>
        /// Places fm at an offset from mForm's top-left corner, or at the origin when there is no
        /// main form; for example, mForm at (50, 20) with x=10, y=5 puts fm at (60, 25).
        /// </summary>
        public static void SetPosition(Form mForm, Form fm,  int x, int y)
        {

            if (mForm == null)
            {
                fm.Left = 0;
                fm.Top = 0;
            }
            else
            {
                fm.Left = mForm.Left + x;
                fm.Top = mForm.Top + y;
            }
        }
        #endregion
        void GetControlsBindingData()
        {
            for (int k = 0; k < FormControls.Count; k++)
            {
            }
        }

        bool DoOnce = true;
        /// <summary>
        /// On the first call, each ITemplate control first gets FirstTimeUpdateBand; after that,
        /// every call only advances UpdateAnimation. Only the first ICnt entries are visited,
        /// because OnLoad packs the ITemplate controls at the front of ICtrls.
        /// </summary>
        void UpdateAnimation()
        {
            if (DoOnce)
            {
                DoOnce = false;
                for (int k  = 0; k < ICnt;k ++)
                {
                    ICtrls[k].FirstTimeUpdateBand();
                }
            }
            for (int k = 0; k < ICnt; k++)
            {
               ICtrls[k].UpdateAnimation();
            }
        
        }

        /// <summary>
        /// Scan counter in the range 0 to 99. It is passed to controls and drives the modulo-based
        /// rates in Scan_100ms.
        /// </summary>
        int UpdateCnt = 0;
        /// <summary>
        /// Calls each control's reflected UpdateBindings with the current counter, then advances
        /// the counter and wraps it from 100 back to 0.
        /// </summary>
        void UpdateControls()
        {
            for (int k = 0; k < FormControls.Count; k++)
            {
                if (UpdateBindings_Methods[k] != null)
                {
                    UpdateBindings_Methods[k].Invoke(FormControls[k], new Object[] { UpdateCnt });
                }
            }
            UpdateCnt++;
            if (UpdateCnt >= 100)
                UpdateCnt = 0;
        }

        DateTime OldTime_400ms = DateTime.Now;
        /// <summary>
        /// Static, so all screens share this one-second timestamp.
        /// </summary>
        static DateTime OldSystemTime = DateTime.Now;

        #region Scan Methods
        public List<RealtimeTrendBox> RTs = new List<RealtimeTrendBox>();
        public List <DateTimeLabel> DTLs = new List<DateTimeLabel>();

        public List <Control> m_400msCtrls = new List<Control>();
        public List<BcBase> m_1sCtrls = new List<BcBase>();
        public List<BcBase> m_100msCtrls = new List<BcBase>();

        /// <summary>
        /// Order per call: bindings, the optional OnLoop event, animation, the 400 ms and
        /// one-second work, per-scan controls, alarms, trend drawing, and then blinking. While the
        /// global pause flag is set, nothing runs and the counter does not advance.
        /// </summary>
        public void Scan_100ms()
        {

            if (DataStore.GlobalFunctions.m_PausePage)
            {
                return;
            }
            UpdateControls();

            // m_LoopCnt is LoopInterval divided by 100. The default of 1000 gives 10, so OnLoop
            // fires when the counter is 0, 10, ..., 90. A value such as 3 fires at 99 and again at
            // 0 right after the wrap.
            if (UpdateCnt % m_LoopCnt == 0)
            {
                if (OnLoop != null)
                    OnLoop();
            }

            UpdateAnimation();
       
            // DateTime ticks are 100 ns, so 4,000,000 ticks is 400 ms. A current time earlier than
            // the stored one, such as after a clock change, also triggers the work and resets the
            // baseline.
            if ((DataStore.GlobalFunctions.CurSystemTime.Ticks < OldTime_400ms.Ticks) || ((DataStore.GlobalFunctions.CurSystemTime.Ticks - OldTime_400ms.Ticks) >= 4000000))
            {
                OldTime_400ms = DataStore.GlobalFunctions.CurSystemTime;
                Do_400ms();

            }
            // 10,000,000 ticks is one second, checked against the timestamp that all screens
            // share.
            if ((DataStore.GlobalFunctions.CurSystemTime.Ticks < OldSystemTime.Ticks) || ((DataStore.GlobalFunctions.CurSystemTime.Ticks - OldSystemTime.Ticks) >= 10000000))
            {
                // Only the active popup, or any screen when no popup is open, refreshes date
                // labels and advances the shared timestamp. Do_1s still runs whenever the check
                // passes.
                if ((this == GlobalFunctions.ActivePopup) || (GlobalFunctions.ActivePopup == null))
                {
                    OldSystemTime = DataStore.GlobalFunctions.CurSystemTime;
                    UpdateDateTime();
                }
                Do_1s();

            }
            Do_100ms();
            // Alarm boxes refresh when the counter is 0, 10, ..., 90, and blinking below runs when
            // it is a multiple of 5.
            if (UpdateCnt % 10 == 0)
            {
                UpdateAlarmBoxes();
            }
 
            // A fresh Graphics is made for each scan so trend boxes draw straight onto the form,
            // and it is disposed right after.
            Graphics g = this.CreateGraphics();
            UpdateRealtimeTrend(g);
            g.Dispose();
            if (UpdateCnt % 5 == 0)
            {
                DoBlink();
            }


        }
        /// <summary>
        /// Invokes each control's reflected DoBlink with no arguments, skipping controls that have
        /// none.
        /// </summary>
        private void DoBlink()
        {
            for (int k = 0; k < FormControls.Count; k++)
            {
                if (DoBlink_Methods[k] != null)
                {
                    DoBlink_Methods[k].Invoke(FormControls[k], null);
                }
            }
        }

        public void UpdateRealtimeTrend(Graphics g)
        {
            for (int k = 0; k < RTs.Count; k++)
            {
                RTs[k].ShowRTTrend(g);
            }
        }

        private void UpdateDateTime()
        {
            for (int k = 0; k < DTLs.Count; k++)
            {
                DTLs[k].UpdateDateTime();
            }
        }

        /// <summary>
        /// Only entries that are StandardControl get TimerNotify; any other control in the 400 ms
        /// list is passed over.
        /// </summary>
        void Do_400ms()
        {
            for (int k = 0; k < m_400msCtrls.Count; k++)
            {
                Std = m_400msCtrls[k] as StandardControl;
                if (Std != null)
                {
                    Std.TimerNotify();
                }
            }
        }

        void Do_1s()
        {
            for (int k = 0; k < m_1sCtrls.Count; k ++)
            {
                m_1sCtrls[k].Scan_1s();
            }
        }
        void Do_100ms()
        {
            for (int k = 0; k < m_100msCtrls.Count; k++)
            {
                m_100msCtrls[k].Scan_100ms();
            }
        }
        #endregion
        #region UpdateAlarmBoxes
        List<AlarmBase> Alms = new List<AlarmBase>();
        void UpdateAlarmBoxes()
        {
            for (int k = 0; k < Alms.Count; k ++)
            {
                Alms[k].UpdateAlarm();
            }
        }
        #endregion




        #region GetFormControls
        /// <summary>
        /// Makes sure the global tag list is filled, then lets each BcBase and StandardControl
        /// finish property setup and collects historical trend boxes into PgHTs. InitBindings runs
        /// last, so all properties are in place before bindings resolve.
        /// </summary>
        public void GetFormControls()
        {
            if (GlobalFunctions.TagList.Count == 0)
                GlobalFunctions.UpdateTagList(GlobalFunctions.TagList, GlobalFunctions.TagTypeList);
            BcBase Ctrl = null;
             
            for (int k = 0; k < FormControls.Count; k ++)
            {
                Ctrl = FormControls[k] as BcBase;
                if (Ctrl != null)
                {
                    Ctrl.PropertiesInited();
                }
                StandardControl StdCtrl = FormControls[k] as StandardControl;
                if (StdCtrl != null)
                {
                    StdCtrl.PropertiesInited();
                }
                HistoricalTrendBox HTB = FormControls[k] as HistoricalTrendBox;
                if (HTB != null)
                {
                    PgHTs.Add(HTB);
                }
            }

            InitBindings();

        }

        #endregion

        public void InitBindings()
        {
            // The direct cast throws if the parent is a non-Form control; a null parent leaves
            // ParentFm null.
            ParentFm = (Form)Parent;
            // Rebuilds ICtrls and ICnt from FormControls; UpdateAnimation depends on them.
            OnLoad(null);
            
            MethodInfo mi = null;
            // For each control, registers its tag sources, then invokes InitialControl,
            // _UpdateTagTypes and GetTagIndex by reflection when the control declares them
            // publicly. The calls pass no arguments, so they only suit parameterless methods.
            // Alarm controls are also collected for UpdateAlarmBoxes.
            for(int k = 0; k < FormControls.Count;k ++)
            {
                DataStore.GlobalFunctions.CtrlInitTagSrcLst( FormControls[k]);
               mi = FormControls[k].GetType().GetMethod("InitialControl");
               if (mi != null)
               {
                   mi.Invoke(FormControls[k], null);
               }
                
                mi = FormControls[k].GetType().GetMethod("_UpdateTagTypes");
                if (mi != null)
                {
                    mi.Invoke(FormControls[k], null);
                }
                AlarmBase ab = FormControls[k] as AlarmBase;
                if (ab != null)
                {
                    Alms.Add(ab);
                }
                mi = FormControls[k].GetType().GetMethod("GetTagIndex");
                if (mi != null)
                {
                    mi.Invoke(FormControls[k], null);
                }
            }
        }

        bool InitString = true;
        public string[] StringList;
        
        /// <summary>
        /// Runs once per screen: the flag is cleared first, so later calls do nothing even if
        /// controls were added since.
        /// </summary>
        public void InitStringList()
        {
            if (InitString)
            {
                InitString = false;
                BcBase ctrl;
                for (int k = 0; k < FormControls.Count; k++)
                {
                    ctrl = FormControls[k] as BcBase;
                    if (ctrl != null)
                    {
                        ctrl.InitStringList();
                    }
                }
            }
        }

        #region PopupMouseHandler

        /// <summary>
        /// Centers the popup over MainForm. For example, Left 100 and Width 800 with a popup Width
        /// 400 gives xPos = 100 + (800 - 400) / 2 = 300. The position is only stored here and
        /// applied when the form loads.
        /// </summary>
        public void SetPopupPosition(Form MainForm)
        {
            xPos = MainForm.Left + ((MainForm.Width - Width) / 2);
            yPos = MainForm.Top + (( MainForm.Height - Height) / 2);  
        }
        public int pNo = 0;
        private int xPos = 0;
       
        private int yPos =0;

        #endregion

        #region Load

        /// <summary>
        /// Applies the stored centered position only for popups; pages and templates keep their own
        /// location.
        /// </summary>
        private void ScreenFm_Load(object sender, EventArgs e)
        {
            if (Type == ScreenTypes.Popup)
            {
                this.Left = xPos;
                this.Top = yPos;
            }
        }
               #endregion


        #region Events

        private TextAlignment m_Alignment = TextAlignment.MiddleCenter;
        public TextAlignment Alignment
        {
            set
            {
                m_Alignment = value;
            }
            get
            {
                return m_Alignment;
            }
        }

        public delegate void TypeEventDelegate(ScreenTypes OldType, string OldScreenName);
        public event TypeEventDelegate TypeChange;
        private ScreenTypes m_ScreenType;
        private ScreenTypes m_OldType;
        public ScreenTypes Type
        {
            get
            {
                return m_ScreenType;
            }
            // TypeChange fires only on a real change and receives the previous type and the
            // current Text.
            set
            {
                if (m_ScreenType != value)
                {
                    m_OldType = m_ScreenType;
                    m_ScreenType = value;
                    if (TypeChange != null)
                        TypeChange(m_OldType, Text);

                }
            }
        }
        public delegate void TemplateDelegate(string TemplateName);
        public event TemplateDelegate TemplateChange;
        private string m_TemplateSrc = "";
        public string Template
        {
            // Unlike Type, this raises TemplateChange on every assignment, even when the value is
            // unchanged.
            set
            {
               
                    m_TemplateSrc = value;
                    if (TemplateChange != null)
                        TemplateChange(m_TemplateSrc);
            }
            get
            {
                return m_TemplateSrc;
            }
        }

        public delegate void TitleDelegate(ScreenFm fm);
        public event TitleDelegate TitleBarChange;
        private bool m_TitleBar = true;
        public bool TitleBar
        {
            // Raises TitleBarChange on every assignment and passes this screen so handlers can
            // read the new value.
            set
            {
               m_TitleBar = value;
                if (TitleBarChange != null)
                    TitleBarChange(this);
            }
            get
            {
                return m_TitleBar;
            }
        }


        private void InitClass()
        {
           
            InitializeComponent();

        }
        #endregion

        public bool TabArranged = false;
        Control FocusedCtrl = null;
        #region Draw Event
        /// <summary>
        /// An inactive screen skips base painting entirely.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            
            if (Active)
            {
               base.OnPaint(e);
            }
      
           
        }
        BcTransparent[] BTLst;
        BcTransparent BT;
        int BTCnt;
        /// <summary>
        /// Alpha controls are attached through SetParent rather than the Controls collection. The
        /// three method lookups must be appended in this order and kept aligned with FormControls,
        /// because later loops use the same index k for both; a missing method is stored as null
        /// and skipped.
        /// </summary>
        public void AddControl(Control Ctrl)
        {
           FormControls.Add(Ctrl);

            ITemplate ICtrl = Ctrl as ITemplate;
            if (ICtrl.IsAlpha)
            {
                ICtrl.SetParent(this);
            }
            else
            {
                Controls.Add(Ctrl);
            }
            UpdateBindings_Methods.Add(Ctrl.GetType().GetMethod("UpdateBindings"));
            DoBlink_Methods.Add(Ctrl.GetType().GetMethod("DoBlink"));

            ResetOldValue_Methods.Add(Ctrl.GetType().GetMethod("ResetOldValue"));
        }
        int ICnt = 0;

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
        }
        private void ScreenFm_Resize(object sender, EventArgs e)
        {

        }
        public Point CurMousePos = new Point(0, 0);

       
        #endregion
        #region  Set and Gets
        public Color Back_Color
        {
            set
            {
                BackColor = value;
            }
            get
            {
                return BackColor;
            }
        }

        public int PageNo
        {
            set
            {
                m_PageNo = value;
            }
            get
            {
                return m_PageNo;
            }
        }
        Graphics m_Scrn_g;
        SolidBrush m_BackBrush;

        int m_PageNo;
        bool m_Active = false;
        public bool Active
        {
            // Only a real change of state does any work, and the global active-page record is
            // updated before the rest.
            set
            {
                if (m_Active != value)
                {
                    m_Active = value;
                    DataStore.GlobalFunctions.UpdateActivePages(GlobalFunctions.ActivePage, GlobalFunctions.ActivePopup);
                    if (m_Active == true)
                    {
                        // With the minimum LoopInterval of 100, this gives 1, so OnLoop fires
                        // every scan.
                        m_LoopCnt = m_LoopInterval / 100;
                        // Full control initialization happens on the first activation only and
                        // must come before UpdateControls, which needs the reflected method lists
                        // and bindings.
                        if (RuntimeInit)
                        {
                            RuntimeInit = false;
                            GetFormControls();
                        }
                        SetCanUpdate();
                        UpdateControls();
                        // Focus goes back to the remembered control, or else to the first tab
                        // stop, because SelectNextControl(null) starts from index 0.
                        if (FocusedCtrl != null)
                        {
                            FocusedCtrl.Focus();
                        }
                        else
                        {
                            SelectNextControl(null);
                        }
                        UpdateDateTime();
                        if (OnActivated != null)
                        {
                            OnActivated();
                        }
                    }
                    else
                    {
                        // On deactivation the form is re-enabled and the global button-down flag
                        // is cleared. The stored old values are then reset after the OnDeactivated
                        // handlers run.
                        Enabled = true;
                        GlobalFunctions.LeftBtnDown = false;
                        if (OnDeactivated != null)
                        {
                            OnDeactivated();
                        }
                        ResetOldValue();
                    }
                }
            }
            get
            {
                return m_Active;
            }
        }

        /// <summary>
        /// Sets CanUpdate on every BcBase; other control types are left alone.
        /// </summary>
        void SetCanUpdate()
        {
            for (int k = 0; k < FormControls.Count; k++)
            {
                BcBase bc = FormControls[k] as BcBase;
                if (bc != null)
                {
                    bc.CanUpdate = true;
                }
            }
        }
        /// <summary>
        /// Calls each control's reflected ResetOldValue with an empty argument array, skipping
        /// controls that lack it.
        /// </summary>
        void ResetOldValue()
        {
            int timeStart = System.Environment.TickCount;
            for (int k = 0; k < FormControls.Count; k++)
            {
                if (ResetOldValue_Methods[k] != null)
                {
                    ResetOldValue_Methods[k].Invoke(FormControls[k], new object[] { });
                }
            }
            int timeDif = System.Environment.TickCount - timeStart;
            
        }

       /// <summary>
       /// Builds TabControls by repeated selection of the lowest TabIndex among the remaining
       /// TabStop controls. Controls with TabStop off are never added, and extra outer passes find
       /// nothing. For example, TabIndex values 2, 0, 1 give the order 0, 1, 2.
       /// </summary>
       void ArrangeTabCtrls(Control[] FmCtrls)
        {
            List<Control> fmList = new List<Control>(FmCtrls);
            TabControls = new List<Control>();

            for (int k = 0; k < FmCtrls.Length; k ++)
            {
                Control nextTab = null;
                for (int m = 0; m < fmList.Count; m ++)
                {
                    if ((nextTab == null) && (fmList[m].TabStop))
                        nextTab = fmList[m];

                    // The strict comparison keeps the earlier control in the list when two
                    // TabIndex values tie.
                    if ((nextTab != fmList[m]) && (fmList[m].TabStop) && (nextTab.TabIndex > fmList[m].TabIndex))
                    {
                        nextTab = fmList[m];
                    }
                }
                if (nextTab != null)
                {
                    TabControls.Add(nextTab);
                    fmList.Remove(nextTab);
                }
            }
            TabArranged = true;
        }

        /// <summary>
        /// Moves focus to the next visible, tab-stopping AlphaControl after CurCtrl in tab order,
        /// wrapping to the start. The tab order is built lazily on first use.
        /// </summary>
        public void SelectNextControl(Control CurCtrl)
        {
            if (!TabArranged)
                ArrangeTabCtrls(FormControls.ToArray());
            
            if (TabControls.Count == 0)
                return;

            AlphaControl NxtCtrl = null;
            int eIdx = -1;

            // A control not in the list gives -1, so the search starts at index 0.
            if (CurCtrl != null)
            {
                eIdx = TabControls.IndexOf(CurCtrl);
            }
            int cnt = 0;
            do
            {
                eIdx++; 
                // cnt counts wraps: the second wrap means a full pass found no focusable control,
                // so focus is left unchanged. For example, with 3 entries and CurCtrl at index 2,
                // the search wraps to 0 with cnt 1.
                if (eIdx >= TabControls.Count)
                {
                    eIdx = 0;
                    cnt++;
                    if (cnt > 1)
                        return;
                }

                NxtCtrl = TabControls[eIdx] as AlphaControl;

            } while ((NxtCtrl == null) || ((NxtCtrl.TabStop == false) || (NxtCtrl.Visible == false)));
            

           NxtCtrl.SetFocus();
            

        }



        public bool RuntimeInit = true;
        #endregion

        #region Time/Date and Analog Block


        public void InitAllTagIndex()
        {
        }
        #endregion

        /// <summary>
        /// Packs FormControls that implement ITemplate at the front of ICtrls, with ICnt as their
        /// count, then runs the base load logic.
        /// </summary>
        protected void OnLoad(EventArgs e)
        {
            DateTime readTime = DateTime.Now;

            ICnt = 0;
            ICtrls = new ITemplate[FormControls.Count];
            for (int k = 0; k < FormControls.Count; k++)
            {
                ICtrls[ICnt] = FormControls[k] as ITemplate;
                if (ICtrls[ICnt] != null)
                    ICnt++;

              
                ICtrls[k].SetBandsCtrl();
            }
            base.OnLoad(e);
            DateTime readTime2 = DateTime.Now;
        }

        /// <summary>
        /// Ignored while inactive. Otherwise it marks the press as user input; with LCDStatus 0,
        /// the press goes to the system MouseDown function instead of the form, and in other cases
        /// HitTest is cleared and the base handler runs.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        { 
            if (Active == false) return;
            GlobalFunctions.LeftBtnDown = true;
            GlobalFunctions.OperateByUser = true;
            if (GlobalFunctions.LCDStatus == 0)
            {
                GlobalFunctions.CallSysFunc(null, "MouseDown", 1, null);
            }
            else
            {

                GlobalFunctions.HitTest = false;
                base.OnMouseDown(e);
            }
        }
        /// <summary>
        /// Ignored while inactive; otherwise it clears the global left-button flag before the base
        /// handler runs.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (Active == false) return;
            GlobalFunctions.LeftBtnDown = false;
            base.OnMouseUp(e);
            

        }

        /// <summary>
        /// The position is recorded even while inactive; only the base handling is skipped.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            CurMousePos = new Point(e.X, e.Y);
            if (Active == false) return;
            base.OnMouseMove(e);
        }

        public event ActivateDelegate OnActivated;
        public event DeActivateDelegate OnDeactivated;
        public event LoopDelegate OnLoop;
        /// <summary>
        /// Number of scans between OnLoop events, derived from LoopInterval each time the screen
        /// activates.
        /// </summary>
        private int m_LoopCnt;

        #region ScriptEnable
        private string m_Activated = "";
        public string Activated
        {
            set { m_Activated = value; }
            get { return m_Activated; }
        }

        private string m_Deactivated = "";
        public string Deactivated
        {
            set { m_Deactivated = value; }
            get { return m_Deactivated; }
        }

        private string m_Loop = "";
        public string Loop
        {
            set { m_Loop = value; }
            get { return m_Loop; }
        }

        private int m_LoopInterval = 1000;
        public int LoopInterval
        {
            // Values under 100 are raised to 100; for example, 50 is stored as 100, which keeps
            // the derived scan count at 1 or more.
            set {
                m_LoopInterval = value;
                if (m_LoopInterval < 100)
                    m_LoopInterval = 100;
                }
            get { return m_LoopInterval; }
        }

    

        /// <summary>
        /// Used by Type: a Popup is placed at the stored centered position when it loads.
        /// </summary>
        public enum ScreenTypes
        {
            Page,
            Template,
            Popup
        }
        #endregion ScriptEnable
    }

}
