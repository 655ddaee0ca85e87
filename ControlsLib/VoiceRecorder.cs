/*
 * Ten-slot voice memo control made of a row of status labels with a progress bar, above a row of
 * seven buttons: previous, next, play, stop, record, play all and delete. Each slot is a file
 * named by its one-based number plus .wav in internal storage, and Index chooses the slot, its
 * file name and its length. Playback and recording are handed to methods on the main form, which
 * AudioFunctions finds by reflection, while the control counts elapsed seconds itself. The base
 * one-second scan drives m_Timer_Tick, which advances Position and stops once the length is
 * passed. m_bStop, m_bRecording and m_bAll hold the playing, recording and play-all states that
 * all handlers share.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Runtime.InteropServices;

namespace ControlsLib
{
    public class VoiceRecorder : BcFontBase
    {
        /// <summary>
        /// Labels from left to right: slot number, elapsed or recorded seconds, a blank background
        /// for the bar, and total or maximum seconds.
        /// </summary>
        Label[] StatusBars = new Label[4];
        BarBox m_Bar;

        Button[] m_Btns;
        Button m_Prev;
        Button m_Next;
        Button m_Play;
        Button m_Stop;
        Button m_Rec;
        Button m_PlayAll;
        Button m_Clear;

        int m_Index = 0;
        string m_RecordPath = "";
        /// <summary>
        /// Seconds elapsed in the current playback or recording, advanced once per scan tick.
        /// </summary>
        long Position = 0;
        /// <summary>
        /// Seconds in the current slot's file, or 60 while recording.
        /// </summary>
        long Length = 0;
        /// <summary>
        /// Upper bound for play-all; the Index setter keeps its own limit of ten.
        /// </summary>
        int m_Records = 10;//MaxRecords
        string CurFullName = "";
        string CurFileName = "";
        string strNoRecord = "No Record";
        string strRecord = "Record";
        string strPos = "Position";
        string strLength = "Length";
        /// <summary>
        /// True while nothing plays or records; the record button acts only in this state.
        /// </summary>
        Boolean m_bStop = true;
        Boolean m_bRecording = false;
        /// <summary>
        /// True during play-all, so each finished slot starts the next one.
        /// </summary>
        Boolean m_bAll = false;
        private System.ComponentModel.IContainer components;
        #region consts
        /// <summary>
        /// Bit values for the flags argument of the imported PlaySound call, combined with OR.
        /// </summary>
        private enum Flags : int
        {
            SND_SYNC = 0x0000,
            SND_ASYNC = 0x0001,
            SND_NODEFAULT = 0x0002,
            SND_MEMORY = 0x0004,
            SND_LOOP = 0x0008,
            SND_NOSTOP = 0x0010,
            SND_NOWAIT = 0x00002000,
            SND_ALIAS = 0x00010000,
            SND_ALIAS_ID = 0x00110000,
            SND_FILENAME = 0x00020000,
            SND_RESOURCE = 0x00040004
        }
        [DllImport("CoreDll.DLL", EntryPoint = "PlaySound", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern int MobilePlaySound(
                                 string szSound,
                                 IntPtr hMod, int flags);
        #endregion
        public VoiceRecorder()
        {
            InitializeComponent();

            this.IsAlpha = true;
            // Each label is added to Controls and given the same font, colors and height; OnResize
            // later sets its real size and place.
            for (int i = 0; i < StatusBars.Length; i++)
            {
                StatusBars[i] = new Label();
                StatusBars[i].FontName = "Tahoma";
                StatusBars[i].FontSize = 12;
                StatusBars[i].FontStyle = FontStyle.Bold;
                this.Controls.Add(StatusBars[i]);
                StatusBars[i].Text = "";
                StatusBars[i].BackColor = Color.Blue;
                StatusBars[i].ForeColor = Color.White;
                StatusBars[i].Height = 30;
                StatusBars[i].IsAlpha = true;
                StatusBars[i].Decimal = 0;
                StatusBars[i].PropertiesInited();
            }
            StatusBars[0].Text = "1";
            StatusBars[0].TextAlign = TextAlignment.MiddleCenter;

            StatusBars[1].Text = "0S";
            StatusBars[1].TextAlign = TextAlignment.MiddleCenter;

            StatusBars[3].Text = "60S";
            StatusBars[3].TextAlign = TextAlignment.MiddleCenter;

            m_Bar = new BarBox();
            this.Controls.Add(m_Bar);
            // The bar spans 0 to 60 seconds at first; UpdateStatus resets its range on every
            // update.
            m_Bar.RangeLow = 0;
            m_Bar.RangeHi = 60;
            m_Bar.BorderStyle = BorderStyle.FixedSingle;
            m_Bar.Direction = BarBox.Directs.Right;
            m_Bar.Back_Color = Color.Black;
            m_Bar.Fore_Color = Color.Lime;
            m_Bar.PropertiesInited();

            // The array order is the left-to-right button order that OnResize lays out.
            m_Btns = new Button[7];
            for (int i = 0; i < m_Btns.Length; i++)
            {
                m_Btns[i] = new Button();
                m_Btns[i].ButtonClicked += new Button.MyClickDelegate(VoiceRecorder_ButtonClicked);
                m_Btns[i].Back_Color = SystemColors.Control;
                m_Btns[i].Width = 40;
                m_Btns[i].Height = 40;
                m_Btns[i].ShowSelect = false;
                // One click per press, with no repeat while the button is held down.
                m_Btns[i].Timing.AutoRepeat = false;
                m_Btns[i].Timing.Interval = 200;
                this.Controls.Add(m_Btns[i]);
                m_Btns[i].IsAlpha = true;
            }
            m_Prev = m_Btns[0];
            // Icons come from bitmaps embedded in this assembly under the ControlsLib namespace.
            m_Prev.MyBitmap = new Bitmap(Assembly.GetExecutingAssembly().
                                GetManifestResourceStream("ControlsLib.Previous.bmp"));

            m_Next = m_Btns[1];
            m_Next.MyBitmap = new Bitmap(Assembly.GetExecutingAssembly().
                            GetManifestResourceStream("ControlsLib.Next.bmp"));

            m_Play = m_Btns[2];
            m_Play.MyBitmap = new Bitmap(Assembly.GetExecutingAssembly().
                                GetManifestResourceStream("ControlsLib.Play.bmp"));

            m_Stop = m_Btns[3];
            m_Stop.MyBitmap = new Bitmap(Assembly.GetExecutingAssembly().
                                GetManifestResourceStream("ControlsLib.Stop.bmp"));

            m_Rec = m_Btns[4];
            m_Rec.MyBitmap = new Bitmap(Assembly.GetExecutingAssembly().
                                GetManifestResourceStream("ControlsLib.Record.bmp"));

            m_PlayAll = m_Btns[5];
            m_PlayAll.MyBitmap = new Bitmap(Assembly.GetExecutingAssembly().
                                GetManifestResourceStream("ControlsLib.PlayAll.bmp"));

            m_Clear = m_Btns[6];
            m_Clear.MyBitmap = new Bitmap(Assembly.GetExecutingAssembly().
                            GetManifestResourceStream("ControlsLib.Delete.bmp"));
        }

        public override void InitialControl()
        {
            base.InitialControl();
            // The record folder must be known before Index is set, because the setter builds the
            // file path from it.
            m_RecordPath = DataStore.GlobalFunctions.InternalStorage;
            Index = 0;
            UpdateStatus();
        }

        private void VoiceRecorder_ButtonClicked(Control sender)
        {
            Button btn = sender as Button;
            if (btn == null)
                return;
            // Every click is ignored when the security check fails.
            if (!CheckSecurity())
                return;

            // While recording, only Stop is handled; Rec needs the stopped state, so a second
            // recording cannot start.
            if (!m_bRecording)
            {
                if (btn == m_Prev)
                {
                    // Moving to another slot while playing starts that slot at once; while
                    // stopped, it only shows the slot.
                    Index--;
                    if (!m_bStop)
                        Play(Index);
                }
                else if (btn == m_Next)
                {
                    Index++;
                    if (!m_bStop)
                        Play(Index);
                }
                else if (btn == m_Play)
                    Play(Index);
                else if (btn == m_PlayAll)
                    PlayAll();
                else if (btn == m_Clear)
                    Clear();
            }
            if (btn == m_Stop)
            {
                Stop(sender);
            }
            else
            {
                // Recording starts only from the stopped state, so it cannot interrupt playback.
                if (btn == m_Rec && m_bStop)
                    RecordVoice();
            }
        }

        public int Index
        {
            get { return m_Index; }
            // Values outside 0 to 9 fall back to 0, so Next on slot 9 and Previous on slot 0 both
            // land on slot 0. Setting Index to its own value refreshes the file name and length,
            // which Stop and Clear rely on.
            set
            {
                m_Index = value;
                if (m_Index >= 10 || m_Index < 0)
                    m_Index = 0;
                //Check the File
                CurFileName = (m_Index + 1).ToString() + ".wav";
                CurFullName = m_RecordPath + "\\" + CurFileName;
                // While recording, the length is the fixed 60-second cap; otherwise it is read
                // from the slot's file.
                if (m_bRecording)
                    Length = 60;
                else
                    Length = MediaFunctions.GetMediaLength(CurFullName);
                UpdateStatus();
            }
        }
        public int Records
        {
            get { return m_Records; }
            set { m_Records = value; }
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            // A one-second timer interval, matching the Scan_1s hook that advances the count.
            Set_Timer(1000);
        }
        public override void SetParent(ScreenFm Fm)
        {
            base.SetParent(Fm);
            // Its parts find their page through the recorder only now: they take their places on it.
            foreach (BcBase ctrl in Controls)
                ctrl.ParentFm = ParentFm;
            // Lays out the parts now that their page is known.
            OnResize(EventArgs.Empty);
            Set_Timer(1000);
        }
        public override void Scan_1s()
        {
            if ((bool)(TimerEnabled))
                m_Timer_Tick();
        }
        private void m_Timer_Tick()
        {
            Position++;
            // Counting goes on while the control is not stopped and Position is at most Length.
            // With Length 5, the sixth tick makes Position 6 and ends it, and a recording ends on
            // the 61st tick because Length is 60.
            TimerEnabled = !m_bStop && (Position <= Length) ;
            UpdateStatus();
            if (!TimerEnabled)  //Stop
            {
                // Stop gets null here so play-all stays on; play-all then moves to the next slot
                // until Index reaches Records - 1.
                Stop(null);
                if (m_bAll)
                {
                    if (Index < (Records - 1))
                    {
                        Index++;
                        Play(Index);
                    }
                    else
                        m_bAll = false;
                }
            }
        }

        private void UpdateStatus()
        {
            StatusBars[0].Text = (Index + 1).ToString();
            StatusBars[1].Text = Position.ToString() + "S";
            StatusBars[3].Text = Length.ToString() + "S";
            m_Bar.RangeHi = Length;
            m_Bar.Value = Position;
            // While playing or recording, the bar shows Position out of Length. When stopped, it
            // shows the slot's length out of the 60-second maximum, so a 25-second memo reads 25S
            // and 60S with the bar a little under half full.
            if (m_bStop)
            {
                StatusBars[1].Text = Length.ToString() + "S";
                StatusBars[3].Text = "60S";
                m_Bar.RangeHi = 60;
                m_Bar.Value = Length;
            }
            m_Bar.Refresh();
        }
        private void Play(int index)
        {
            // index only gates the call; the file played is CurFileName, which the Index setter
            // last chose.
            if (index < 0)
                return;
            if (m_bRecording)
                return;
            Position = 0;
            m_bStop = false;
            TimerEnabled = true;
            // Only the file name is passed, not CurFullName.
            AudioFunctions.PlaySound(CurFileName);
        }

        private void RecordVoice()
        {
            m_bRecording = true;
            Position = 0;
            Length = 60;
            m_bStop = false;
            // Any old recording in this slot is deleted first.
            string FileName = m_RecordPath + "\\" + (Index + 1).ToString() + ".wav";
            if (File.Exists(FileName))
                File.Delete(FileName);
            // The timer runs only if the main form's StartRecording returns true; when the form
            // has no such method, the call counts as success.
            this.TimerEnabled = (Boolean)(AudioFunctions.StartVoiceRecord((Index + 1).ToString() + ".wav"));
        }
        private void Stop(Control Sender)
        {
            if (m_bRecording)
            {
                m_bRecording = false;
                AudioFunctions.StopVoiceRecord();
                // Reassigning Index re-reads the new file's length now that recording is off.
                Index = Index;//check
            }
            else
                AudioFunctions.StopSound();
            m_bStop = true;
            Position = 0;
            UpdateStatus();
            // A button press ends play-all, while the timer's own stop passes null and keeps it
            // going.
            if (Sender != null)
                m_bAll = false;
        }
       
        private void PlayAll()
        {
            if (this.m_bRecording)
                return;
            this.m_bAll = true;
            Index = 0;
            Play(Index);
        }
        private void Clear()
        {
            // Deletes the current slot's file only after the user confirms, then refreshes the
            // shown length.
            if (GlobalFunctions.ShowMsg(GlobalFunctions.DeleteRecordMsg, "", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                string FileName = m_RecordPath + "\\" + (Index + 1).ToString() + ".wav";
                if (File.Exists(FileName))
                    File.Delete(FileName);
                Index = Index;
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

        public override void CreateFont()
        {
            base.CreateFont();
            UpdateFont(this.Font);
        }

        private void UpdateFont(Font font)
        {
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            int Width1 = 40;
            // The label height is what remains after the button height and two 10-pixel gaps.
            int Height = this.Height - m_Btns[0].Height - 10 - 10;
            for (int i = 0; i < StatusBars.Length; i++)
            {
                StatusBars[i].Top = 1;
                if (i == 0)
                    StatusBars[i].Left = 1;
                else
                    StatusBars[i].Left = StatusBars[i - 1].Right;
                // Labels 0, 1 and 3 are 40 pixels wide and label 2 takes the rest, so at a client
                // width of 300 it is 300 - 2 - 120 = 178.
                if (i != 2)
                    StatusBars[i].Width = Width1;
                else
                    StatusBars[i].Width = this.ClientSize.Width - 2 - Width1 * 3;
                StatusBars[i].Height = Height;
            }
            m_Bar.Left = StatusBars[2].Left;
            m_Bar.Width = StatusBars[2].Width;
            m_Bar.Height = 10;
            // The 10-pixel bar is centered vertically within label 2.
            m_Bar.Top = StatusBars[0].Top + (Height - m_Bar.Height) / 2;

            int x = 0;
            for (int i = 0; i < m_Btns.Length; i++)
            {
                m_Btns[i].Top = StatusBars[0].Bottom + 10;
                // The button row is centered using the first button's width for all seven, so at
                // width 300 the first button starts at (300 - 280) / 2 = 10. Each following button
                // starts at the previous one's right edge.
                if (i == 0)
                    x = (this.ClientSize.Width - m_Btns[0].Width * m_Btns.Length) / 2;
                else
                    x = m_Btns[i - 1].Right;
                m_Btns[i].Left = x;
            }
        }
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }
        public override void Draw(Graphics gx)
        {
            base.Draw(gx);
            // The background and border are drawn first, then the labels, bar and buttons, so the
            // buttons end up on top.
            gx.FillRectangle(GlobalFunctions.GetBrush(this.BackColor), CtrlRect);
            gx.DrawRectangle(GlobalFunctions.GetPen(Color.Black, 1), new Rectangle(Left, Top, Width - 1, Height - 1));
            for (int i = 0; i < StatusBars.Length; i++)
                StatusBars[i].DrawInternal(gx);
            m_Bar.DrawInternal(gx);
            for (int i = 0; i < m_Btns.Length; i++)
                m_Btns[i].DrawInternal(gx);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                if (m_Btns != null)
                {
                    for (int i = 0; i < m_Btns.Length; i++)
                    {
                        if (m_Btns[i] != null)
                        {
                            // Handlers are detached before each button is disposed.
                            m_Btns[i].ButtonClicked -= new Button.MyClickDelegate(VoiceRecorder_ButtonClicked);
                            m_Btns[i].Dispose();
                            m_Btns[i] = null;
                        }
                    }
                    m_Btns = null;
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

    }
    public class AudioFunctions
    {
        /// <summary>
        /// Each helper looks up a public method by name on the main form and invokes it; when the
        /// form has no such method, the call does nothing.
        /// </summary>
        public static Boolean StartVoiceRecord(string FileName)
        {
            Boolean Rc = true;
            MethodInfo miStart = GlobalFunctions.m_MainForm.GetType().GetMethod("StartRecording");
            if (miStart != null)
                Rc = (Boolean)(miStart.Invoke(GlobalFunctions.m_MainForm, new object[] { FileName }));
            return Rc;
        }
        public static void StopVoiceRecord()
        {
            MethodInfo miStop = GlobalFunctions.m_MainForm.GetType().GetMethod("StopRecording");
            if (miStop != null)
                miStop.Invoke(GlobalFunctions.m_MainForm, new object[]{});
        }

        public static void PlaySound(string FileName)
        {
            MethodInfo miPlay = GlobalFunctions.m_MainForm.GetType().GetMethod("PlaySound");
            // Passes the file name together with the mode string "One time".
            if (miPlay != null)
                miPlay.Invoke(GlobalFunctions.m_MainForm, new object[] { FileName, "One time" });

        }
        public static void StopSound()
        {
            MethodInfo miStop = GlobalFunctions.m_MainForm.GetType().GetMethod("StopSound");
            if (miStop != null)
                miStop.Invoke(GlobalFunctions.m_MainForm, new object[] { });
        }
    }
}
