/*
 * A push button that turns mouse input into pressed, clicked and released notifications and
 * ButtonClicked events, timed by five WinForms timers. Mouse down moves the shared focused-button
 * reference, checks security, marks the button Pushed and starts auto-repeat when TimingData asks
 * for it. Mouse up raises ButtonClicked, then either starts the click and hold sequence or sends
 * the release at once. For alpha-drawn buttons a 100 ms poll of the shared left-button flag
 * produces the click and mouse up itself. MyBitmap is drawn centred on both the window paint path
 * and the Draw path.
 */
using System;
using DataStore;
using System.Windows.Forms;
using System.Drawing;

namespace ControlsLib
{
    public class Button : ButtonBase
    {
        /// <summary>
        /// HoldTimer keeps the WinForms default interval of 100 ms until a Timing with HoldTime
        /// above 0 is assigned through the property.
        /// </summary>
        private System.Windows.Forms.Timer PressTimer, HoldTimer, ClickTimer, ReleaseTimer, CheckTimer ;
        /// <summary>
        /// Backing delegate for ButtonClicked, raised on each PressTimer tick and when a mouse up
        /// ends a push.
        /// </summary>
        private MyClickDelegate q ;
        public event MyClickDelegate ButtonClicked
        {
            add { lock (this) { q += value; } }
            remove { lock (this) { q -= value; } }
        }
        private Button TmpBtn;
        /// <summary>
        /// The default TimingData has AutoRepeat and Hold off, with Interval and HoldTime at 50;
        /// because it is not assigned through the Timing setter, the timer intervals stay at their
        /// constructor values.
        /// </summary>
        private TimingData m_Timing = new TimingData();
        /// <summary>
        /// Set when a mouse up ends a push and cleared again in the same OnMouseUp call.
        /// </summary>
        private bool BtnClk;
        /// <summary>
        /// Set by OnClick and cleared by the next OnMouseUp that ends a push; only then is the
        /// clicked notification sent.
        /// </summary>
        private bool IsClicked;
        public Bitmap MyBitmap;
        private System.ComponentModel.IContainer components;
        public delegate void MyClickDelegate(Control sender);


        public Button()
        {
            InitializeComponent();

            PressTimer = new System.Windows.Forms.Timer();
            PressTimer.Interval = 1000;
            PressTimer.Tick += new System.EventHandler(PressTimer_Tick);
            PressTimer.Enabled = false;

            HoldTimer = new System.Windows.Forms.Timer();
            HoldTimer.Tick += new System.EventHandler(HoldTimer_Tick);
            HoldTimer.Enabled = false;

            ClickTimer = new System.Windows.Forms.Timer();
            ClickTimer.Interval = 1000;
            ClickTimer.Tick += new System.EventHandler(ClickTimer_Tick);
            ClickTimer.Enabled = false;

            ReleaseTimer = new System.Windows.Forms.Timer();
            ReleaseTimer.Interval = 1000;
            ReleaseTimer.Tick += new System.EventHandler(ReleaseTimer_Tick);
            ReleaseTimer.Enabled = false;

            CheckTimer = new System.Windows.Forms.Timer();
            CheckTimer.Interval = 100;
            CheckTimer.Tick += new EventHandler(CheckTimer_Tick);
            CheckTimer.Enabled = false;
        }
        /// <summary>
        /// OnClick runs before OnMouseUp, so IsClicked is already set when the mouse up handling
        /// checks it and the click path is taken. Both receive null arguments.
        /// </summary>
        private void CheckTimer_Tick(object sender, EventArgs e)
        {
            if (!GlobalFunctions.LeftBtnDown)
            {
                CheckTimer.Enabled = false;
                OnClick(null);
                OnMouseUp(null);
            }
        }
        /// <summary>
        /// Sends the clicked notification again once a second until HoldTimer_Tick stops this
        /// timer.
        /// </summary>
        private void ClickTimer_Tick(object sender, EventArgs e)
        {
            OnClicked_Base();
        }
        /// <summary>
        /// Example with Hold on and HoldTime 2500: the mouse up sends clicked at 0 ms, ClickTimer
        /// sends it at 1000 and 2000 ms, this tick sends it at 2500 ms and stops both timers, and
        /// ReleaseTimer sends released at 3500 ms.
        /// </summary>
        private void HoldTimer_Tick(object sender, EventArgs e)
        {
            HoldTimer.Enabled = false;
            ClickTimer.Enabled = false;

            OnClicked_Base();
            ReleaseTimer.Enabled = true;
        }
        /// <summary>
        /// The first tick comes after 1000 ms, or after Interval when it is above 1000. From then
        /// on the timer uses Timing.Interval, so with Interval 50 the pressed notification fires at
        /// mouse down, at 1000 ms and then every 50 ms, each time also raising ButtonClicked.
        /// </summary>
        private void PressTimer_Tick(object sender, EventArgs e)
        {
            PressTimer.Interval = Timing.Interval;
            OnPressed_Base();
            if (q != null)
            {
                q(this);
            }
        }
        private void ReleaseTimer_Tick(object sender, EventArgs e)
        {
            ReleaseTimer.Enabled = false;
            OnReleased_Base();
        }
        internal override void AlphaMouseDown(object sender, MouseEventArgs e)
        {
            base.AlphaMouseDown(sender, e);
        }
        internal override void AlphaMouseUp(object sender, MouseEventArgs e)
        {
            base.AlphaMouseUp(sender, e);
        }
        /// <summary>
        /// Moves are ignored unless the button is pushed. Dragging out of the hit area ends the
        /// push through OnMouseUp, which still raises ButtonClicked because Pushed was set.
        /// </summary>
        internal override void AlphaMouseMove(object sender, MouseEventArgs e)
        {
            if (!Pushed)
            {
                return;
            }
            if (!HitTest(e.X, e.Y))
            {
                OnMouseUp(e);
            }
            base.AlphaMouseMove(sender, e);
        }
        internal override void AlphaClick(object sender, EventArgs e)
        {
            base.AlphaClick(sender, e);
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The previously focused button is refreshed so that it repaints after losing the
            // shared focus.
            if (GlobalFunctions.FocusedBtn != this)
            {
                TmpBtn = GlobalFunctions.FocusedBtn;
                GlobalFunctions.FocusedBtn = this;
                if (TmpBtn != null)
                {
                    TmpBtn.Refresh();
                }
            }
         
            // When the security check fails, the method returns before Pushed is set and before
            // base.OnMouseDown runs, so that press sends no notifications.
            if (!CheckSecurity())
                return;
            // Alpha-drawn buttons poll GlobalFunctions.LeftBtnDown every 100 ms; CheckTimer_Tick
            // produces the click and mouse up once it clears.
            if (IsAlpha)
            {
                CheckTimer.Enabled = true;
            }
            Pushed = true;
            if (m_Timing.AutoRepeat)
            {
                PressTimer.Enabled = true;
            }
           
            OnPressed_Base();
            base.OnMouseDown(e);
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (Timing.AutoRepeat)
            {
                PressTimer.Enabled = false;
                // This restores the one-second delay before the first repeat of the next press;
                // intervals set above 1000 by the Timing setter are kept.
                if (PressTimer.Interval < 1000)
                {
                    PressTimer.Interval = 1000;
                }
            }
            // Only a mouse up that ends a push goes on; a later second call finds Pushed false and
            // sends nothing more.
            if (Pushed)
            {
                Pushed = false;
                BtnClk = true;
            }

            base.OnMouseUp(e);

            // The order is ButtonClicked first, then clicked if OnClick preceded, then released at
            // once when Hold is off. When Hold is on, ReleaseTimer sends the release instead.
            if (BtnClk)
            {
                BtnClk = false;
                if (q != null)
                {
                    CheckTimer.Enabled = false;
                    q(this);
                }
                if (IsClicked)
                {
                    CheckTimer.Enabled = false;
                    IsClicked = false;
                    OnClicked_Base();
                    if ((this.Timing != null) && (this.Timing.Hold))
                    {
                        HoldTimer.Enabled = true;
                        ClickTimer.Enabled = true;

                    }
                }
                if ((this.Timing != null) && (this.Timing.Hold == false))
                {
                    CheckTimer.Enabled = false;
                    OnReleased_Base();
                   
                }

            }
           
        }
        /// <summary>
        /// Only sets the flag; the clicked notification itself waits for the mouse up.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            IsClicked = true;
            base.OnClick(e);
        }
        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
        }

        public TimingData Timing
        {
            get { return m_Timing; }
            // HoldTimer takes HoldTime from the assigned data unless it is 0 (the keypads pass 0
            // with Hold off; a desktop timer refuses an interval below 1). PressTimer takes
            // Interval here only when it is above 1000 ms; shorter intervals apply from the first
            // repeat tick onward.
            set
            {
                m_Timing = value;
                if (m_Timing.HoldTime > 0)
                    HoldTimer.Interval = m_Timing.HoldTime;
                if (m_Timing.Interval > 1000)
                {
                    PressTimer.Interval = m_Timing.Interval;
                }
            }
        }
        protected override void OnPaint(PaintEventArgs pe)
        {
            if (MyBitmap != null)
            {
                // Centres the bitmap: a 32x32 image on an 80x40 button is drawn at (24, 4).
                Rectangle DestRect = new Rectangle((this.Width - MyBitmap.Width) / 2, (this.Height - MyBitmap.Height) / 2, MyBitmap.Width, MyBitmap.Height);

                BitmapCtrl.DrawTransparentImage(MyBitmap, DestRect, pe.Graphics);
            }
           
            base.OnPaint(pe);
        }
        public override void Draw(Graphics gx)
        {
            base.Draw(gx);
            if (MyBitmap != null)
            {
                // Same centring, offset by CtrlRect so the image lands at the control's place on
                // the shared drawing surface, drawn after the base content.
                Rectangle DestRect = new Rectangle(this.CtrlRect.X + (this.Width - MyBitmap.Width) / 2, this.CtrlRect.Y + (this.Height - MyBitmap.Height) / 2, MyBitmap.Width, MyBitmap.Height);

                BitmapCtrl.DrawTransparentImage(MyBitmap, DestRect, gx);
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                if (PressTimer != null)
                {
                    ReleaseTimer.Tick -= new EventHandler(ReleaseTimer_Tick);
                    PressTimer.Dispose();
                    PressTimer = null;
                }
                if (HoldTimer != null)
                {
                    HoldTimer.Tick -= new EventHandler(HoldTimer_Tick);
                    HoldTimer.Dispose();
                    HoldTimer = null;
                }
                if (ClickTimer != null)
                {
                    ClickTimer.Tick -= new EventHandler(ClickTimer_Tick);
                    ClickTimer.Dispose();
                    ClickTimer = null;
                }
                if (ReleaseTimer != null)
                {
                    ReleaseTimer.Tick -= new EventHandler(ReleaseTimer_Tick);
                    ReleaseTimer.Dispose();
                    ReleaseTimer = null;
                }
                if (CheckTimer != null)
                {
                    CheckTimer.Tick -= new EventHandler(CheckTimer_Tick);
                    CheckTimer.Dispose();
                    CheckTimer = null;
                }
                if (Timing != null)
                {
                    m_Timing.Dispose();
                    m_Timing = null;
                }
                if (MyBitmap != null)
                {
                    MyBitmap.Dispose();
                    MyBitmap = null;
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
            components = new System.ComponentModel.Container();
        }

        #endregion

    }

    /// <summary>
    /// A plain holder for repeat and hold settings. The four-argument constructor takes them in the
    /// order auto-repeat, interval, hold, hold time.
    /// </summary>
    public class TimingData : IDisposable
    {
        public TimingData()
        {
        }
        public TimingData(bool Auto, int Intvl, bool hold, int HoldTm)
        {
            AutoRepeat = Auto;
            Interval = Intvl;
            HoldTime = HoldTm;
            Hold = hold;
        }

        private bool m_AutoRepeat;
        public bool AutoRepeat
        {
            get { return m_AutoRepeat; }
            set { m_AutoRepeat = value; }
        }
        /// <summary>
        /// Milliseconds between press repeats after the first repeat.
        /// </summary>
        private int m_Interval = 50;
        public int Interval
        {
            get { return m_Interval; }
            set { m_Interval = value; }
        }
        private bool m_Hold;
        public bool Hold
        {
            get { return m_Hold; }
            set { m_Hold = value; }
        }
        /// <summary>
        /// Milliseconds from the click to the hold tick; 0 leaves HoldTimer's interval as it is.
        /// </summary>
        private int m_HoldTime = 50;
        public int HoldTime
        {
            get { return m_HoldTime; }
            set { m_HoldTime = value; }
        }
        #region IDisposable Members

        public void Dispose()
        {

        }

        #endregion
    }
}
