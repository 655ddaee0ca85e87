using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Windows.Forms;
using ControlsLib;
using DataStore;

namespace Process
{
    /// <summary>
    /// Runtime of the panel: holds MainForm's tags (its AnalogTag and StringTag fields), hosts the
    /// screens in the main form, runs the 100 ms scan and carries out the calls MainForm passes on.
    /// One Core per MainForm; the last one built is Core.myCore.
    /// </summary>
    public partial class Core
    {
        public delegate void SchedulerEventHandler(int SchedulerIdx);
        public delegate void AlarmEventHandler(int AlarmIdx);
        /// <summary>
        /// Gets the tag index, the value and the direction: IsRead is true when the value goes from
        /// the tag to the screens, false when a value written on the panel goes to the tag.
        /// </summary>
        public delegate double ConvertEventHandler(int TagIdx, double Value, bool IsRead);

        public SchedulerEventHandler SchedulerEvent;
        public AlarmEventHandler AlarmEvent;
        public ConvertEventHandler ConvertEvent;

        public static Core myCore;
        /// <summary>
        /// False here: the panel runs on a desktop system, not Windows CE.
        /// </summary>
        public static bool IsCE = false;
        public static WarningForm WarningDlg;
        /// <summary>
        /// Texts of the Core's own dialogs. Used: 0 login title, 1 change password title, 2 user,
        /// 3 password, 4 wrong user or password, 5 a new password is needed, 6 wrong old password,
        /// 7 new, 8 confirm, 10 new and confirm differ, 13 start, 14 end, 15 interval.
        /// </summary>
        public static string[] CoreLanguageStrings = new string[]
        {
            "Login", "Change Password", "User", "Password",
            "Wrong user or password.", "Please enter a new password.", "Wrong password.", "New",
            "Confirm", "", "New and confirm passwords differ.", "",
            "", "Start", "End", "Interval"
        };
        /// <summary>
        /// Days a password stays valid after it was set (DaysOfValidity holds that day, see WichDay).
        /// </summary>
        const int PasswordValidDays = 90;

        public bool CloseCancel = false;
        public Form loginForm;

        Form m_MainForm;
        List<ScreenFm> m_Screens;
        bool m_Simulation;
        /// <summary>
        /// The tags by index: an AnalogTag, a StringTag or null for an unused index.
        /// </summary>
        object[] m_Tags;
        Dictionary<string, object> m_TagsByName = new Dictionary<string, object>();
        System.Windows.Forms.Timer m_ScanTimer;
        int m_LCDTime = 0;
        int m_LastSecond = -1;

        public Core(Form mainForm, List<ScreenFm> screenLst, ref int step, bool Simulation)
        {
            myCore = this;
            m_MainForm = mainForm;
            m_Screens = screenLst;
            m_Simulation = Simulation;
            ControlsLib.GlobalFunctions.m_MainForm = mainForm;
            ControlsLib.GlobalFunctions.ActivePage = null;
            ControlsLib.GlobalFunctions.ActivePopup = null;
            DataStore.GlobalFunctions.CurSystemTime = DateTime.Now;

            // The tag table: every AnalogTag / StringTag field of the main form, named after the field.
            int maxIdx = -1;
            List<FieldInfo> tagFields = new List<FieldInfo>();
            foreach (FieldInfo fi in mainForm.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                object tag = fi.GetValue(mainForm);
                if (tag is AnalogTag || tag is StringTag)
                {
                    tagFields.Add(fi);
                    maxIdx = Math.Max(maxIdx, TagIndex(tag));
                }
            }
            m_Tags = new object[maxIdx + 1];
            ControlsLib.GlobalFunctions.Tags = new ControlsLib.GlobalFunctions.TagValue[maxIdx + 1];
            foreach (FieldInfo fi in tagFields)
            {
                object tag = fi.GetValue(mainForm);
                int idx = TagIndex(tag);
                m_Tags[idx] = tag;
                m_TagsByName[fi.Name] = tag;
                ControlsLib.GlobalFunctions.TagValue tv = new ControlsLib.GlobalFunctions.TagValue();
                tv.Name = fi.Name;
                tv.Type = (tag is StringTag) ? ControlsLib.GlobalFunctions.TagTypes.String : ControlsLib.GlobalFunctions.TagTypes.Analog;
                tv.m_TagIdx = idx;
                ControlsLib.GlobalFunctions.Tags[idx] = tv;
                UpdateTag(idx);
            }
            ControlsLib.GlobalFunctions.UpdateTagList(ControlsLib.GlobalFunctions.TagList, ControlsLib.GlobalFunctions.TagTypeList);

            // The runtime data (users...) lies beside the program.
            DataSet ds = new DataSet("RunTimeDataSet");
            string dataFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RunTimeData.xml");
            if (File.Exists(dataFile))
            {
                ds.ReadXml(dataFile);
            }
            ControlsLib.GlobalFunctions.RunTimeDataSet = ds;

            WarningDlg = new WarningForm(mainForm);
            InitAlarmHistory();
        }

        static int TagIndex(object tag)
        {
            AnalogTag at = tag as AnalogTag;
            return (at != null) ? at.Index : ((StringTag)tag).Index;
        }

        #region Start, scan and close
        /// <summary>
        /// Hosts the screens in the main form, shows the first one and starts the 100 ms scan.
        /// </summary>
        public void ProjectStart()
        {
            ControlsLib.GlobalFunctions.ShutDownFlag = false;
            ControlsLib.GlobalFunctions.LCDStatus = 1;
            for (int k = 0; k < m_Screens.Count; k++)
            {
                HostPage(m_Screens[k]);
            }
            if (m_Screens.Count > 0)
            {
                ActivatePage(m_Screens[0]);
            }
            m_ScanTimer = new System.Windows.Forms.Timer();
            m_ScanTimer.Interval = 100;
            m_ScanTimer.Tick += new EventHandler(ScanTimer_Tick);
            m_ScanTimer.Start();
        }

        void ScanTimer_Tick(object sender, EventArgs e)
        {
            DateTime now = DateTime.Now + m_ClockOffset;
            DataStore.GlobalFunctions.CurSystemTime = now;
            m_LCDTime++;
            ScreenSaver();

            // System tags: a trigger flips on every scan / every new second; the RTC tags follow the clock.
            TriggerTag("TriggerPer100ms");
            if (now.Second != m_LastSecond)
            {
                m_LastSecond = now.Second;
                TriggerTag("TriggerPer1sec");
            }
            SetSystemTag("RTC_Day", now.Day);
            SetSystemTag("RTC_Month", now.Month);
            SetSystemTag("RTC_Year", now.Year);
            SetSystemTag("RTC_Hour", now.Hour);
            SetSystemTag("RTC_Min", now.Minute);
            SetSystemTag("RTC_Sec", now.Second);
            SetSystemTag("RTC_DayofWeek", (int)now.DayOfWeek);

            for (int i = 0; i < m_Tags.Length; i++)
            {
                UpdateTag(i);
            }
            ScanDataLog(now);
            if (ControlsLib.GlobalFunctions.ActivePage != null)
            {
                ControlsLib.GlobalFunctions.ActivePage.Scan_100ms();
            }
            if (ControlsLib.GlobalFunctions.ActivePopup != null)
            {
                ControlsLib.GlobalFunctions.ActivePopup.Scan_100ms();
            }
        }

        void TriggerTag(string name)
        {
            AnalogTag tag = SystemTag(name);
            if (tag != null)
            {
                tag.Value = (tag.Value == 0) ? 1 : 0;
            }
        }

        void SetSystemTag(string name, double value)
        {
            AnalogTag tag = SystemTag(name);
            if (tag != null)
            {
                tag.Value = value;
            }
        }

        AnalogTag SystemTag(string name)
        {
            object tag;
            m_TagsByName.TryGetValue(name, out tag);
            return tag as AnalogTag;
        }

        /// <summary>
        /// Copies one tag's value into ControlsLib.GlobalFunctions.Tags, through ConvertEvent for analog tags.
        /// </summary>
        void UpdateTag(int idx)
        {
            ControlsLib.GlobalFunctions.TagValue tv = ControlsLib.GlobalFunctions.Tags[idx];
            if (tv == null)
            {
                return;
            }
            AnalogTag at = m_Tags[idx] as AnalogTag;
            if (at != null)
            {
                tv.ValueDouble = ReadValue(at);
            }
            else
            {
                tv.ValueString = ((StringTag)m_Tags[idx]).Value;
            }
        }

        double ReadValue(AnalogTag tag)
        {
            return (ConvertEvent != null) ? ConvertEvent(tag.Index, tag.Value, true) : tag.Value;
        }

        void WriteValue(AnalogTag tag, double value)
        {
            tag.Value = (ConvertEvent != null) ? ConvertEvent(tag.Index, value, false) : value;
            UpdateTag(tag.Index);
        }

        /// <summary>
        /// Stops the scan unless the close is to be cancelled (CloseCancel, read by MainForm after this).
        /// </summary>
        public void OnClose()
        {
            if (CloseCancel)
            {
                return;
            }
            ControlsLib.GlobalFunctions.ShutDownFlag = true;
            if (m_ScanTimer != null)
            {
                m_ScanTimer.Stop();
            }
        }

        /// <summary>
        /// A touch while the screen is dark (LCDStatus 0) only wakes it.
        /// </summary>
        public void TouchMousedown(int Mode)
        {
            ControlsLib.GlobalFunctions.LCDStatus = 1;
            LCDTimeReset();
        }

        /// <summary>
        /// Restarts the screen-saver count (scans without a touch).
        /// </summary>
        public void LCDTimeReset()
        {
            m_LCDTime = 0;
        }

        /// <summary>
        /// Redraws the control of that name on the active page and popup.
        /// </summary>
        public void RefreshControl(string CtrlName, int Mode)
        {
            ScreenFm[] fms = { ControlsLib.GlobalFunctions.ActivePage, ControlsLib.GlobalFunctions.ActivePopup };
            foreach (ScreenFm fm in fms)
            {
                if (fm == null)
                    continue;
                foreach (Control ctrl in fm.FormControls)
                {
                    if (ctrl.Name == CtrlName)
                    {
                        ctrl.Refresh();
                    }
                }
            }
        }
        #endregion

        #region Pages
        void HostPage(ScreenFm fm)
        {
            if (fm.Parent != m_MainForm)
            {
                fm.Visible = false;
                fm.Location = new Point(0, 0);
                m_MainForm.Controls.Add(fm);
            }
        }

        void ActivatePage(ScreenFm fm)
        {
            ScreenFm old = ControlsLib.GlobalFunctions.ActivePage;
            if (fm == old)
            {
                return;
            }
            HostPage(fm);
            if (fm.ActiveLanguage != (int)SystemTag("LanguageIndex").Value)
                TranslatePage(fm);
            ControlsLib.GlobalFunctions.ActivePage = fm;
            if (old != null)
            {
                old.Active = false;
                old.Visible = false;
            }
            fm.Visible = true;
            fm.BringToFront();
            fm.Active = true;
            SetSystemTag("CurrentPage", fm.PageNo);
            UpdateTag(SystemTag("CurrentPage").Index);
        }

        /// <summary>
        /// Pages go in the order they were added to the screen list; first and last stay put at the ends.
        /// </summary>
        public void ActivateFirstPage()
        {
            if (m_Screens.Count > 0)
                ActivatePage(m_Screens[0]);
        }

        public void ActivateLastPage()
        {
            if (m_Screens.Count > 0)
                ActivatePage(m_Screens[m_Screens.Count - 1]);
        }

        public void ActivatePreviousPage()
        {
            int idx = m_Screens.IndexOf(ControlsLib.GlobalFunctions.ActivePage);
            if (idx > 0)
                ActivatePage(m_Screens[idx - 1]);
        }

        public void ActivateNextPage()
        {
            int idx = m_Screens.IndexOf(ControlsLib.GlobalFunctions.ActivePage);
            if (idx + 1 < m_Screens.Count)
                ActivatePage(m_Screens[idx + 1]);
        }

        /// <summary>
        /// Shows the page whose PageNo is PageNo; nothing happens when there is none.
        /// </summary>
        public void ActivatePageByNumber(int PageNo)
        {
            for (int k = 0; k < m_Screens.Count; k++)
            {
                if (m_Screens[k].PageNo == PageNo)
                {
                    ActivatePage(m_Screens[k]);
                    return;
                }
            }
        }

        public void GotoPage(ScreenFm fm)
        {
            ActivatePage(fm);
        }

        /// <summary>
        /// Shows fm in its own form, centred over the main form; an open popup is closed first.
        /// </summary>
        public void GotoPopup(ScreenFm fm)
        {
            if (fm == ControlsLib.GlobalFunctions.ActivePopup)
            {
                return;
            }
            if (ControlsLib.GlobalFunctions.ActivePopup != null)
            {
                ClosePopup(ControlsLib.GlobalFunctions.ActivePopup);
            }
            Form host = fm.Parent as Form;
            if (host == null || host == m_MainForm)
            {
                host = new Form();
                host.FormBorderStyle = FormBorderStyle.None;
                host.ShowInTaskbar = false;
                host.StartPosition = FormStartPosition.Manual;
                host.ClientSize = fm.Size;
                fm.Location = new Point(0, 0);
                host.Controls.Add(fm);
            }
            if (fm.ActiveLanguage != (int)SystemTag("LanguageIndex").Value)
                TranslatePage(fm);
            ScreenFm.SetPosition(m_MainForm, host, (m_MainForm.Width - host.Width) / 2, (m_MainForm.Height - host.Height) / 2);
            ControlsLib.GlobalFunctions.ActivePopup = fm;
            fm.Visible = true;
            host.Owner = m_MainForm;
            host.Show();
            fm.Active = true;
        }

        public void ClosePopup(ScreenFm fm)
        {
            if (fm != ControlsLib.GlobalFunctions.ActivePopup)
            {
                return;
            }
            ControlsLib.GlobalFunctions.ActivePopup = null;
            fm.Active = false;
            ((Form)fm.Parent).Hide();
        }
        #endregion

        #region Tags
        /// <summary>
        /// Returns the tag's value (double or string), or null for an unused index.
        /// </summary>
        public object GetTagValue(int idx)
        {
            if (idx < 0 || idx >= m_Tags.Length || m_Tags[idx] == null)
                return null;
            AnalogTag at = m_Tags[idx] as AnalogTag;
            if (at != null)
                return at.Value;
            return ((StringTag)m_Tags[idx]).Value;
        }

        /// <summary>
        /// Writes a value entered on the panel (double, int or string) to the named tag; an
        /// analog tag gets it through ConvertEvent. An unknown name is ignored.
        /// </summary>
        public void WriteTag(string TagName, object Val)
        {
            object tag;
            if (!m_TagsByName.TryGetValue(TagName, out tag))
                return;
            AnalogTag at = tag as AnalogTag;
            if (at != null)
            {
                WriteValue(at, Convert.ToDouble(Val, CultureInfo.InvariantCulture));
            }
            else
            {
                SetStringtoTag((StringTag)tag, Convert.ToString(Val, CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Opens the numeric keypad on the tag's value; OK writes the entry to the tag.
        /// </summary>
        public void EditValuetoTag(AnalogTag TagName)
        {
            NumericDlg dlg = new NumericDlg();
            dlg.First = true;
            dlg.Result = ReadValue(TagName).ToString(CultureInfo.InvariantCulture);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                WriteValue(TagName, double.Parse(dlg.Result, CultureInfo.InvariantCulture));
            }
            dlg.Dispose();
        }

        public void SetValuetoTag(AnalogTag TagName, double Val)
        {
            WriteValue(TagName, Val);
        }

        public void AddValuetoTag(AnalogTag TagName, double Val)
        {
            WriteValue(TagName, ReadValue(TagName) + Val);
        }

        public void SubtractValuefromTag(AnalogTag TagName, double Val)
        {
            WriteValue(TagName, ReadValue(TagName) - Val);
        }

        public void CopyTagBtoTagA(AnalogTag TagA, AnalogTag TagB)
        {
            WriteValue(TagA, ReadValue(TagB));
        }

        public void AddTagBtoTagA(AnalogTag TagA, AnalogTag TagB)
        {
            WriteValue(TagA, ReadValue(TagA) + ReadValue(TagB));
        }

        public void SubtractTagBfromTagA(AnalogTag TagA, AnalogTag TagB)
        {
            WriteValue(TagA, ReadValue(TagA) - ReadValue(TagB));
        }

        public void SwapTagAandTagB(AnalogTag TagA, AnalogTag TagB)
        {
            double a = ReadValue(TagA);
            WriteValue(TagA, ReadValue(TagB));
            WriteValue(TagB, a);
        }

        public void CopyStringTagBToTagA(StringTag TagA, StringTag TagB)
        {
            SetStringtoTag(TagA, TagB.Value);
        }

        public void SetStringtoTag(StringTag TagA, string str)
        {
            TagA.Value = str;
            UpdateTag(TagA.Index);
        }

        /// <summary>
        /// Copies Count tags from TagB's index on to TagA's index on. The block ends early at the
        /// first index on either side that holds no analog tag; overlapping blocks copy the old values.
        /// </summary>
        public void CopyBlockfromTagBtoTagA(AnalogTag TagA, AnalogTag TagB, int Count)
        {
            List<double> values = new List<double>();
            for (int k = 0; k < Count; k++)
            {
                AnalogTag src = AnalogAt(TagB.Index + k);
                if (src == null || AnalogAt(TagA.Index + k) == null)
                    break;
                values.Add(ReadValue(src));
            }
            for (int k = 0; k < values.Count; k++)
            {
                WriteValue(AnalogAt(TagA.Index + k), values[k]);
            }
        }

        AnalogTag AnalogAt(int idx)
        {
            if (idx < 0 || idx >= m_Tags.Length)
                return null;
            return m_Tags[idx] as AnalogTag;
        }

        /// <summary>
        /// The bit calls treat the value as a 32-bit word (bits 0..31, as BindingClass does); another bit number does nothing.
        /// </summary>
        public void TurnBitOn(AnalogTag TagName, int Bitwise)
        {
            if (Bitwise >= 0 && Bitwise < 32)
                WriteValue(TagName, (uint)(long)ReadValue(TagName) | (1u << Bitwise));
        }

        public void TurnBitOff(AnalogTag TagName, int Bitwise)
        {
            if (Bitwise >= 0 && Bitwise < 32)
                WriteValue(TagName, (uint)(long)ReadValue(TagName) & ~(1u << Bitwise));
        }

        public void ToggleBit(AnalogTag TagName, int Bitwise)
        {
            if (Bitwise >= 0 && Bitwise < 32)
                WriteValue(TagName, (uint)(long)ReadValue(TagName) ^ (1u << Bitwise));
        }
        #endregion

        #region Security
        DataTable SecurityTable
        {
            get { return ControlsLib.GlobalFunctions.RunTimeDataSet.Tables["Security"]; }
        }

        /// <summary>
        /// The day number (days since 1 Jan 2000 on the panel's clock); a changed password stores
        /// it in DaysOfValidity.
        /// </summary>
        public static int WichDay()
        {
            return (DataStore.GlobalFunctions.CurSystemTime - new DateTime(2000, 1, 1)).Days;
        }

        /// <summary>
        /// Row of the Security table with this name and password, or -1.
        /// </summary>
        internal int FindUser(string UserName, string UserPassword)
        {
            DataTable dt = SecurityTable;
            if (dt == null || string.IsNullOrEmpty(UserName))
                return -1;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i]["Name"].ToString() == UserName)
                {
                    return PasswordMatches(dt.Rows[i]["Password"].ToString(), UserPassword ?? "") ? i : -1;
                }
            }
            return -1;
        }

        const string HashPrefix = "PBKDF2:";

        /// <summary>
        /// The Security table's form of a password: "PBKDF2:" and the Base64 of a random 16-byte
        /// salt followed by the 32-byte PBKDF2-SHA256 hash of the password.
        /// </summary>
        internal static string HashPassword(string Password)
        {
            byte[] salt = new byte[16];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                rng.GetBytes(salt);
            byte[] stored = new byte[48];
            salt.CopyTo(stored, 0);
            Pbkdf2(Password, salt).CopyTo(stored, 16);
            return HashPrefix + Convert.ToBase64String(stored);
        }

        /// <summary>
        /// Whether the entered password is the stored one. An empty stored password is one never
        /// set; a stored value without the hash prefix was saved before passwords were hashed and
        /// is compared as it is until the next change.
        /// </summary>
        internal static bool PasswordMatches(string Stored, string Entered)
        {
            if (!Stored.StartsWith(HashPrefix, StringComparison.Ordinal))
                return Stored == Entered;
            byte[] stored = Convert.FromBase64String(Stored.Substring(HashPrefix.Length));
            byte[] salt = new byte[16];
            Array.Copy(stored, salt, 16);
            byte[] hash = Pbkdf2(Entered, salt);
            int diff = 0;
            for (int i = 0; i < hash.Length; i++)
                diff |= hash[i] ^ stored[16 + i];
            return diff == 0;
        }

        static byte[] Pbkdf2(string Password, byte[] Salt)
        {
            using (Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(Password, Salt, 10000, HashAlgorithmName.SHA256))
                return kdf.GetBytes(32);
        }

        /// <summary>
        /// A password never set (no DaysOfValidity) or set PasswordValidDays or more days ago has expired.
        /// </summary>
        internal bool PasswordExpired(int UserIdx)
        {
            int day;
            if (!int.TryParse(SecurityTable.Rows[UserIdx]["DaysOfValidity"].ToString(), out day))
                return true;
            return WichDay() - day >= PasswordValidDays;
        }

        /// <summary>
        /// Logs the user in when name and password match a row of the Security table and the
        /// password has not expired: CurrentUser and CurrentSecurityLevel are set.
        /// </summary>
        public bool Login(string UserName, string UserPassword)
        {
            int idx = FindUser(UserName, UserPassword);
            if (idx < 0 || PasswordExpired(idx))
                return false;
            SetStringtoTag((StringTag)m_TagsByName["CurrentUser"], UserName);
            SetSystemTag("CurrentSecurityLevel", int.Parse(SecurityTable.Rows[idx]["Level"].ToString()));
            UpdateTag(SystemTag("CurrentSecurityLevel").Index);
            return true;
        }

        public void Logout()
        {
            SetStringtoTag((StringTag)m_TagsByName["CurrentUser"], "");
            SetSystemTag("CurrentSecurityLevel", 0);
            UpdateTag(SystemTag("CurrentSecurityLevel").Index);
        }

        public void ShowLoginDialog()
        {
            if (loginForm == null)
            {
                loginForm = new LoginDlg(m_MainForm);
            }
            ((LoginDlg)loginForm).ShowDialog();
        }
        #endregion
    }
}
