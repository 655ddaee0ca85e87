using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ControlsLib;

namespace Process
{
    /// <summary>
    /// Language, the input helpers, screen saver and backlight.
    /// </summary>
    public partial class Core
    {
        System.Windows.Forms.Panel m_DarkCover;
        /// <summary>
        /// The dialogs' texts as designed (CoreLanguageStrings and ControlsLib's message strings):
        /// the keys their translations are looked up by.
        /// </summary>
        static string[] m_DesignedStrings;
        static Dictionary<FieldInfo, string> m_DesignedTerms;

        /// <summary>
        /// Switches to the language of that name, a row of the runtime data's Language table
        /// (unknown names do nothing): LanguageTool.LangFuncs takes that language's column of the
        /// LanguageText table (Key = the text as designed; an empty cell or no column leaves the
        /// text as designed), LanguageIndex the language's row, and the controls of the pages and the
        /// dialogs' texts (CoreLanguageStrings, ControlsLib's message strings) show in it.
        /// </summary>
        public void ChangeLanguage(string LanguageName)
        {
            int idx = ControlsLib.GlobalFunctions.GetLanguages().IndexOf(LanguageName);
            if (idx < 0)
                return;
            LanguageTool.LangFuncs.Strings.Clear();
            DataTable dt = ControlsLib.GlobalFunctions.RunTimeDataSet.Tables["LanguageText"];
            if (dt != null && dt.Columns.Contains(LanguageName))
            {
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr[LanguageName].ToString() != "")
                        LanguageTool.LangFuncs.Strings[dr["Key"].ToString()] = dr[LanguageName].ToString();
                }
            }
            SetSystemTag("LanguageIndex", idx);
            UpdateTag(SystemTag("LanguageIndex").Index);

            if (m_DesignedStrings == null)
            {
                m_DesignedStrings = (string[])CoreLanguageStrings.Clone();
                m_DesignedTerms = new Dictionary<FieldInfo, string>();
                foreach (FieldInfo fi in typeof(ControlsLib.GlobalFunctions).GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    if (fi.FieldType == typeof(string) && (fi.Name.StartsWith("Term_") || fi.Name.EndsWith("Term") || fi.Name.EndsWith("Msg")))
                        m_DesignedTerms[fi] = (string)fi.GetValue(null);
                }
            }
            for (int k = 0; k < m_DesignedStrings.Length; k++)
                CoreLanguageStrings[k] = ControlsLib.GlobalFunctions.GetString(m_DesignedStrings[k]);
            foreach (KeyValuePair<FieldInfo, string> term in m_DesignedTerms)
                term.Key.SetValue(null, ControlsLib.GlobalFunctions.GetString(term.Value));

            List<ScreenFm> fms = new List<ScreenFm>(m_Screens);
            foreach (ScreenFm fm in new ScreenFm[] { ControlsLib.GlobalFunctions.ActivePage, ControlsLib.GlobalFunctions.ActivePopup })
            {
                if (fm != null && !fms.Contains(fm))
                    fms.Add(fm);
            }
            foreach (ScreenFm fm in fms)
                TranslatePage(fm);
        }

        /// <summary>
        /// Shows the controls' texts of fm in the current language (LanguageIndex); a page is
        /// translated again when it is shown after a language change.
        /// </summary>
        void TranslatePage(ScreenFm fm)
        {
            // The first time, each control keeps its texts as designed: they are the keys.
            fm.InitStringList();
            foreach (Control ctrl in fm.FormControls)
            {
                BcBase bc = ctrl as BcBase;
                if (bc == null || bc.StringList.Count == 0)
                    continue;
                List<string> strs = new List<string>();
                bool translated = false;
                foreach (string key in bc.StringList)
                {
                    strs.Add(ControlsLib.GlobalFunctions.GetString(key));
                    translated |= (strs[strs.Count - 1] != key);
                }
                bc.UpdateStrings(strs);
                // A page not shown yet still holds the lines laid out for the designed text
                // (LayoutStrs, CJK, NCJK): a translated text is laid out again.
                if (translated)
                    bc.IsLayoutChanged = true;
            }
            fm.ActiveLanguage = (int)SystemTag("LanguageIndex").Value;
        }

        /// <summary>
        /// Moves the focus to the next input control of the active popup, else of the active page.
        /// </summary>
        public void GotoNextControl()
        {
            ScreenFm fm = ControlsLib.GlobalFunctions.ActivePopup ?? ControlsLib.GlobalFunctions.ActivePage;
            if (fm != null)
                fm.SelectNextControl(ControlsLib.GlobalFunctions.FocusedControl);
        }

        /// <summary>
        /// Opens the text keypad on Data; OK writes the entry (an empty one too) to InputTag,
        /// Cancel leaves InputTag as it was.
        /// </summary>
        public void EditInputTag(string Data)
        {
            if (ControlsLib.GlobalFunctions.TextDlg == null)
            {
                ControlsLib.GlobalFunctions.TextDlg = new SetTextDlg();
            }
            SetTextDlg dlg = ControlsLib.GlobalFunctions.TextDlg;
            dlg.DlgPos = TextAlignment.MiddleCenter;
            dlg.PasswordChar = '\0';
            dlg.First = true;
            dlg.Result = Data;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                SetStringtoTag((StringTag)m_TagsByName["InputTag"], dlg.Result);
            }
        }

        /// <summary>
        /// Holds the calling script (and the panel) for Data milliseconds.
        /// </summary>
        public void Delay(int Data)
        {
            if (Data > 0)
                Thread.Sleep(Data);
        }

        /// <summary>
        /// Every scan: after ScreenSaverTime minutes without a touch (m_LCDTime scans of 100 ms)
        /// the panel goes dark, LCDStatus 0; 0 minutes keeps it lit. TouchMousedown lights it again.
        /// A touch on a page (ScreenFm sets OperateByUser) starts the count again.
        /// Backlight shows the state (1 lit, 0 dark). The dark panel is a black cover over the main
        /// form; a touch on it is the touch that wakes the panel (ScreenFm sends the same).
        /// </summary>
        void ScreenSaver()
        {
            if (ControlsLib.GlobalFunctions.OperateByUser)
            {
                ControlsLib.GlobalFunctions.OperateByUser = false;
                LCDTimeReset();
            }
            AnalogTag sst = SystemTag("ScreenSaverTime");
            if (ControlsLib.GlobalFunctions.LCDStatus == 1 && sst != null && ReadValue(sst) > 0 && m_LCDTime >= ReadValue(sst) * 600)
            {
                ControlsLib.GlobalFunctions.LCDStatus = 0;
            }
            bool dark = (ControlsLib.GlobalFunctions.LCDStatus == 0);
            SetSystemTag("Backlight", dark ? 0 : 1);
            if (m_DarkCover == null)
            {
                if (!dark)
                    return;
                m_DarkCover = new System.Windows.Forms.Panel();
                m_DarkCover.BackColor = Color.Black;
                m_DarkCover.Dock = DockStyle.Fill;
                m_DarkCover.Visible = false;
                m_DarkCover.MouseDown += delegate { ControlsLib.GlobalFunctions.CallSysFunc(null, "MouseDown", 1, null); };
                m_MainForm.Controls.Add(m_DarkCover);
            }
            if (m_DarkCover.Visible != dark)
            {
                m_DarkCover.Visible = dark;
                if (dark)
                    m_DarkCover.BringToFront();
            }
        }
    }
}
