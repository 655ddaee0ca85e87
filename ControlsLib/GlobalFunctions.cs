using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace ControlsLib
{
    #region GlobalFunctions
    /// <summary>
    /// Static helpers for drawing objects, tag binding and control calls, and the state the
    /// controls of every page share (tags, active pages, shared bitmaps, message strings).
    /// </summary>
    public static class GlobalFunctions
    {
        #region Tags
        public enum TagTypes
        {
            Analog, Digital, String, bcUInt, WORD, USHORT
        }

        /// <summary>
        /// One tag as the controls read it. Process.Core fills one per tag index and writes the
        /// value on every scan; m_ScanRate is in 100 ms ticks.
        /// </summary>
        public class TagValue
        {
            public string Name;
            public TagTypes Type;
            public double ValueDouble;
            public string ValueString = "";
            public int m_ScanRate = 1;
            public bool Initialed;
            public int m_TagIdx;
        }

        // Index = tag index; entries of unused indices may be null.
        public static TagValue[] Tags = new TagValue[0];
        public static List<string> TagList = new List<string>();
        public static List<TagTypes> TagTypeList = new List<TagTypes>();

        /// <summary>
        /// Refills both lists from Tags, so that index i of each list is Tags[i].
        /// </summary>
        public static void UpdateTagList(List<string> names, List<TagTypes> types)
        {
            names.Clear();
            types.Clear();
            for (int i = 0; i < Tags.Length; i++)
            {
                if (Tags[i] != null)
                {
                    names.Add(Tags[i].Name);
                    types.Add(Tags[i].Type);
                }
                else
                {
                    names.Add(null);
                    types.Add(TagTypes.Analog);
                }
            }
        }

        /// <summary>
        /// The index of the named tag, -1 when there is none (an empty binding included).
        /// </summary>
        public static int GetTagIndex(string name)
        {
            if (string.IsNullOrEmpty(name))
                return -1;
            if (TagList.Count == 0)
                UpdateTagList(TagList, TagTypeList);
            return TagList.IndexOf(name);
        }

        public static TagTypes GetTagType(string name)
        {
            int idx = GetTagIndex(name);
            if (idx < 0)
                return TagTypes.Analog;
            return TagTypeList[idx];
        }

        public static int GetScanRate(string name)
        {
            int idx = GetTagIndex(name);
            if (idx < 0 || Tags[idx] == null)
                return 1;
            return Tags[idx].m_ScanRate;
        }

        /// <summary>
        /// Looks up the index of every source in the list; a source with a tag can be updated.
        /// </summary>
        public static void BindTagSource(List<BindData> pTagSrcList, bool bPostValue)
        {
            if (pTagSrcList == null)
                return;
            for (int i = 0; i < pTagSrcList.Count; i++)
            {
                pTagSrcList[i].m_TagIdx = GetTagIndex(pTagSrcList[i].m_TagSource);
                pTagSrcList[i].m_Bindable = pTagSrcList[i].m_TagIdx >= 0;
                if (bPostValue && pTagSrcList[i].m_Bindable)
                    pTagSrcList[i].m_Count = pTagSrcList[i].m_Interval;
            }
        }

        public static void CtrlUnbindTag(Control pCtrl)
        {
            ITemplate t = pCtrl as ITemplate;
            if (t == null || t.TagSrcList == null)
                return;
            for (int i = 0; i < t.TagSrcList.Count; i++)
            {
                t.TagSrcList[i].m_TagIdx = -1;
                t.TagSrcList[i].m_Bindable = false;
            }
        }

        // Sentinels carried in tag values: ERROR_DATA for a failed read, NULL_DATA for no sample.
        public const double ERROR_DATA = 1E+20;
        public const double NULL_DATA = -1E+20;
        public const decimal DEC_ERROR_DATA = 100000000000000000000m;

        /// <summary>
        /// A tag value as text: strings as they are, whole-number tags as whole numbers, analog
        /// tags with Decimal places (rounded or cut, see GetTrendValue).
        /// </summary>
        public static string GetTagValue(TagTypes type, int dec, object v, bool round)
        {
            return GetTagValue(type, dec, v, round, false);
        }

        public static string GetTagValue(TagTypes type, int dec, object v, bool round, bool hex)
        {
            if (v == null)
                return "";
            if (type == TagTypes.String || v is string)
                return v.ToString();
            double d = Convert.ToDouble(v, CultureInfo.InvariantCulture);
            if (type == TagTypes.Analog)
                return GetTrendValue(d, dec, round, hex);
            long l = (long)Math.Truncate(d);
            if (hex)
                return l.ToString("X");
            return l.ToString(CultureInfo.InvariantCulture);
        }

        public static string GetTrendValue(double v, int dec, bool round)
        {
            return GetTrendValue(v, dec, round, false);
        }

        /// <summary>
        /// A number with dec decimal places: rounded half away from zero when round is set, else
        /// cut (1.239 with 2 places gives 1.23). Hex shows the whole part in hexadecimal.
        /// </summary>
        public static string GetTrendValue(double v, int dec, bool round, bool hex)
        {
            if (hex)
                return ((long)Math.Truncate(v)).ToString("X");
            if (dec < 0)
                dec = 0;
            double p = Math.Pow(10, dec);
            if (round)
                v = Math.Round(v, dec, MidpointRounding.AwayFromZero);
            else
                v = Math.Truncate(v * p + (v < 0 ? -1E-9 : 1E-9)) / p;
            return v.ToString("F" + dec.ToString(), CultureInfo.InvariantCulture);
        }

        public static string GetTrendValue(decimal v, int dec, bool round, bool hex)
        {
            return GetTrendValue((double)v, dec, round, hex);
        }

        /// <summary>
        /// Text that is a number is formatted as GetTrendValue(double...); other text is kept.
        /// </summary>
        public static string GetTrendValue(string v, int dec, bool round)
        {
            if (!IsNumber(v))
                return v;
            return GetTrendValue(double.Parse(v, CultureInfo.InvariantCulture), dec, round, false);
        }

        public static bool IsNumber(string s)
        {
            double d;
            return s != null && double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d);
        }

        public static bool IsTimeSpan(string s)
        {
            TimeSpan ts;
            return s != null && TimeSpan.TryParse(s, out ts);
        }
        #endregion

        #region System calls
        public delegate void SystemFuncDelegate(string CallFunc, object parm1, object parm2);
        public static SystemFuncDelegate SystemFunc;

        /// <summary>
        /// Hands a control's call (WriteTag, MouseDown, ChangeLanguage...) to the main form.
        /// </summary>
        public static void CallSysFunc(Control pCtrl, String sFuncName, Object param1, Object param2)
        {
            if (SystemFunc != null)
                SystemFunc(sFuncName, param1, param2);
        }

        /// <summary>
        /// Reads the main form's public property of that name (GetAlmList, TagDataStore).
        /// </summary>
        public static object GetBindingValues(Control pCtrl, string propName)
        {
            if (m_MainForm == null)
                return null;
            PropertyInfo pi = m_MainForm.GetType().GetProperty(propName);
            if (pi == null)
                return null;
            return pi.GetValue(m_MainForm, null);
        }

        /// <summary>
        /// True when the current security level (the CurrentSecurityLevel tag) reaches the
        /// control's SecurityLevel.
        /// </summary>
        public static bool CheckSecurityLevel(Control pCtrl)
        {
            if (pCtrl == null)
                return true;
            PropertyInfo pi = pCtrl.GetType().GetProperty("SecurityLevel");
            if (pi == null)
                return true;
            int level = Convert.ToInt32(pi.GetValue(pCtrl, null));
            double cur = 0;
            int idx = GetTagIndex("CurrentSecurityLevel");
            if (idx >= 0 && Tags[idx] != null)
                cur = Tags[idx].ValueDouble;
            return level <= cur;
        }

        public static string GetPlatformType()
        {
            return Environment.OSVersion.Platform.ToString();
        }

        /// <summary>
        /// The names in the Language table of the runtime data set.
        /// </summary>
        public static List<string> GetLanguages()
        {
            List<string> lst = new List<string>();
            if (RunTimeDataSet != null && RunTimeDataSet.Tables.Contains("Language"))
            {
                foreach (DataRow dr in RunTimeDataSet.Tables["Language"].Rows)
                    lst.Add(dr[0].ToString());
            }
            return lst;
        }

        public static int GetSchedulerCnt()
        {
            if (RunTimeDataSet != null && RunTimeDataSet.Tables.Contains("Scheduler"))
                return RunTimeDataSet.Tables["Scheduler"].Rows.Count;
            return 0;
        }

        /// <summary>
        /// The tag names of the data log, in the order of its table (the pens' order).
        /// </summary>
        public static void UpdateDataLogList(DataTable dt, List<string> lst)
        {
            lst.Clear();
            if (dt == null)
                return;
            foreach (DataRow dr in dt.Rows)
                lst.Add(dr[0].ToString());
        }

        /// <summary>
        /// The control named target on the same page as ctrl.
        /// </summary>
        public static Control GetTarget(Control ctrl, string target)
        {
            if (string.IsNullOrEmpty(target))
                return null;
            Control page = GlobalClass.GetPageParent(ctrl);
            if (page == null)
                page = ctrl.Parent;
            if (page == null)
                return null;
            // A control drawn by its page (IsAlpha) is in its FormControls, not in its Controls.
            ScreenFm fm = page as ScreenFm;
            if (fm != null)
            {
                foreach (Control c in fm.FormControls)
                {
                    if (c.Name == target)
                        return c;
                }
            }
            Control[] found = page.Controls.Find(target, true);
            return found.Length > 0 ? found[0] : null;
        }

        /// <summary>
        /// The key's text in the current language; {0}, {1}... take the arguments.
        /// </summary>
        public static string GetString(string key, params string[] args)
        {
            string s = LanguageTool.LangFuncs.GetString(key);
            if (args != null && args.Length > 0)
                s = string.Format(s, args);
            return s;
        }
        #endregion

        #region UI state
        public static Form m_MainForm;
        public static ScreenFm ActivePage;
        public static ScreenFm ActivePopup;
        public static DataSet RunTimeDataSet;
        public static bool ShutDownFlag = false;
        public static bool OperateByUser = false;
        public static bool LeftBtnDown = false;
        public static bool HitTest = false;
        public static bool SkipDropDown = false;
        public static int AlmChangeFlg = 0;
        public static Button FocusedBtn;
        public static TextBox FocusedControl;
        public static SetTextDlg TextDlg;
        public static UserDlg UserDlg;
        public static List<ComboBox> Cmbs = new List<ComboBox>();
        public static List<HistoricalTrendBox> HTs = new List<HistoricalTrendBox>();
        public static List<RealtimeTrendBox> RTs = new List<RealtimeTrendBox>();
        public static List<string> DataLogList = new List<string>();
        public static readonly TimeSpan m_100ms = new TimeSpan(0, 0, 0, 0, 100);

        public enum DataLocations
        {
            InternalStorage, RemovableDisk
        }

        // Held by DataStore.GlobalFunctions; handed on here.
        public static int LCDStatus
        {
            get { return DataStore.GlobalFunctions.LCDStatus; }
            set { DataStore.GlobalFunctions.LCDStatus = value; }
        }
        public static Mutex AlmListMut
        {
            get { return DataStore.GlobalFunctions.AlmListMut; }
        }
        public static DateTimeFormatInfo DateTimeInfo
        {
            get { return DataStore.GlobalFunctions.DateTimeInfo; }
        }
        public static string TimeFormat
        {
            get { return DataStore.GlobalFunctions.TimeFormat; }
        }

        public static DialogResult ShowMsg(string msg)
        {
            return DataStore.GlobalFunctions.ShowMsg(msg);
        }
        public static DialogResult ShowMsg(string msg, string caption)
        {
            return DataStore.GlobalFunctions.ShowMsg(msg, caption);
        }
        public static DialogResult ShowMsg(string msg, string caption, MessageBoxButtons btns)
        {
            return DataStore.GlobalFunctions.ShowMsg(msg, caption, btns);
        }

        /// <summary>
        /// Closes the open drop-down list of every combo box but the one pressed.
        /// </summary>
        public static void HideComboBoxList(Control hit)
        {
            List<ComboBox> cmbs = new List<ComboBox>(Cmbs);
            foreach (ComboBox cb in cmbs)
            {
                if (cb != hit && !(hit is ListBox))
                    cb.ControlList();
            }
        }

        /// <summary>
        /// Types a key into a text box at its caret: "\b" removes the selection or the character
        /// before the caret, any other text replaces the selection.
        /// </summary>
        public static void KeyInString(System.Windows.Forms.TextBox pCtrl, String keyString)
        {
            string s = pCtrl.Text;
            int start = pCtrl.SelectionStart;
            int len = pCtrl.SelectionLength;
            if (keyString == "\b")
            {
                if (len == 0 && start > 0)
                {
                    start--;
                    len = 1;
                }
                pCtrl.Text = s.Remove(start, len);
            }
            else
            {
                pCtrl.Text = s.Remove(start, len).Insert(start, keyString);
                start += keyString.Length;
            }
            pCtrl.SelectionStart = start;
            pCtrl.SelectionLength = 0;
        }

        /// <summary>
        /// Places the dialog in the middle of the main form (or the screen).
        /// </summary>
        public static void CenterWindow(Form pForm)
        {
            CenterWindow(pForm, TextAlignment.MiddleCenter);
        }

        /// <summary>
        /// Places the dialog at that position of the main form (or the screen).
        /// </summary>
        public static void CenterWindow(Form pForm, TextAlignment pos)
        {
            Rectangle rc = (m_MainForm != null) ? m_MainForm.Bounds : Screen.PrimaryScreen.Bounds;
            int x, y;
            switch (pos)
            {
                case TextAlignment.TopLeft:
                case TextAlignment.MiddleLeft:
                case TextAlignment.BottomLeft:
                    x = rc.Left;
                    break;
                case TextAlignment.TopRight:
                case TextAlignment.MiddleRight:
                case TextAlignment.BottomRight:
                    x = rc.Right - pForm.Width;
                    break;
                default:
                    x = rc.Left + (rc.Width - pForm.Width) / 2;
                    break;
            }
            switch (pos)
            {
                case TextAlignment.TopLeft:
                case TextAlignment.TopCenter:
                case TextAlignment.TopRight:
                    y = rc.Top;
                    break;
                case TextAlignment.BottomLeft:
                case TextAlignment.BottomCenter:
                case TextAlignment.BottomRight:
                    y = rc.Bottom - pForm.Height;
                    break;
                default:
                    y = rc.Top + (rc.Height - pForm.Height) / 2;
                    break;
            }
            pForm.StartPosition = FormStartPosition.Manual;
            pForm.Location = new Point(x, y);
        }

        public static void CenterWindow_Designtime(Form pForm)
        {
            pForm.StartPosition = FormStartPosition.CenterScreen;
        }
        #endregion

        #region Message strings
        // The texts of the current language; Process.Core sets them when the language changes.
        public static string Term_OK = "OK";
        public static string Term_Cancel = "Cancel";
        public static string Term_NewRecord = "New Record";
        public static string Term_EditRecord = "Edit Record";
        public static string Term_RecordName = "Record Name";
        public static string Term_Insert = "Insert";
        public static string InputTerm = "Input";
        public static string RangeTerm = "Range";
        public static string InsertMsg = "Insert before the selected record";
        public static string InvalidValueMsg = "Invalid value";
        public static string NameExistsMsg = "The name already exists";
        public static string RemoveUserMsg = "Remove this user?";
        public static string RemoveFirstUserMsg = "The first user cannot be removed";
        public static string DeleteRecordMsg = "Delete this recording?";
        public static string EndOfDataMsg = "End of data";
        public static string ZoomMsg = "Cannot zoom further";
        public static string ChangeZoomMsg = "Change the zoom?";
        #endregion

        #region Drawing
        public static Bitmap BufBmp1;
        public static Bitmap BufBmp2;
        public static Bitmap BufBmp3;
        public static Bitmap BufBmp4;
        public static Bitmap AlphaBmp;
        public static Bitmap RgnBmp;

        private static Dictionary<string, Pen> m_Pens = new Dictionary<string, Pen>();
        private static Dictionary<int, SolidBrush> m_Brushes = new Dictionary<int, SolidBrush>();

        /// <summary>
        /// A shared pen of that colour and width; callers must not dispose it. The dash style is
        /// set back on every call, since a caller may change it on the pen it got.
        /// </summary>
        public static Pen GetPen(Color color, float penWidth)
        {
            return GetPen(color, penWidth, DashStyle.Solid);
        }

        public static Pen GetPen(Color color, float penWidth, BcDrawingBase.MyDashStyle pDashStyle)
        {
            return GetPen(color, penWidth, pDashStyle == BcDrawingBase.MyDashStyle.Dash ? DashStyle.Dash : DashStyle.Solid);
        }

        public static Pen GetPen(Color color, float penWidth, DashStyle pDashStyle)
        {
            string key = color.ToArgb().ToString() + "/" + penWidth.ToString(CultureInfo.InvariantCulture) + "/" + ((int)pDashStyle).ToString();
            Pen pen;
            if (!m_Pens.TryGetValue(key, out pen))
            {
                pen = new Pen(color, penWidth);
                m_Pens[key] = pen;
            }
            pen.DashStyle = pDashStyle;
            return pen;
        }

        /// <summary>
        /// A shared brush of that colour; callers must not dispose it.
        /// </summary>
        public static SolidBrush GetBrush(Color color)
        {
            SolidBrush br;
            if (!m_Brushes.TryGetValue(color.ToArgb(), out br))
            {
                br = new SolidBrush(color);
                m_Brushes[color.ToArgb()] = br;
            }
            return br;
        }

        public static Font CreateGlobalFont(string name, float size, FontStyle style)
        {
            return new Font(name, size, style);
        }

        /// <summary>
        /// A sunken frame two pixels wide around rect (right and bottom edges included).
        /// </summary>
        public static void Draw3DFrame(Graphics pGraphics, Rectangle rect)
        {
            int l = rect.Left, t = rect.Top, r = rect.Right, b = rect.Bottom;
            pGraphics.DrawLine(GetPen(SystemColors.ControlDark, 1), l, t, r, t);
            pGraphics.DrawLine(GetPen(SystemColors.ControlDark, 1), l, t, l, b);
            pGraphics.DrawLine(GetPen(SystemColors.ControlDarkDark, 1), l + 1, t + 1, r - 1, t + 1);
            pGraphics.DrawLine(GetPen(SystemColors.ControlDarkDark, 1), l + 1, t + 1, l + 1, b - 1);
            pGraphics.DrawLine(GetPen(SystemColors.ControlLightLight, 1), l, b, r, b);
            pGraphics.DrawLine(GetPen(SystemColors.ControlLightLight, 1), r, t, r, b);
            pGraphics.DrawLine(GetPen(SystemColors.ControlLight, 1), l + 1, b - 1, r - 1, b - 1);
            pGraphics.DrawLine(GetPen(SystemColors.ControlLight, 1), r - 1, t + 1, r - 1, b - 1);
        }

        /// <summary>
        /// The focus mark: a dotted rectangle in the colour opposite to the back colour, drawn
        /// only when bFoucs is set.
        /// </summary>
        public static void DrawSelection(Graphics pGraphics, Rectangle rect, Color hlColor, bool bFoucs)
        {
            if (!bFoucs)
                return;
            Color c = Color.FromArgb(255 - hlColor.R, 255 - hlColor.G, 255 - hlColor.B);
            pGraphics.DrawRectangle(GetPen(c, 1, DashStyle.Dot), rect);
        }

        /// <summary>
        /// Paints the active page's background colour (TCtrl's template).
        /// </summary>
        public static void DrawTemplate(Graphics g)
        {
            if (ActivePage != null)
                g.Clear(ActivePage.BackColor);
        }

        /// <summary>
        /// Disposes the bitmaps of the BandData in a list or array.
        /// </summary>
        public static void DisposeBmp(object bands)
        {
            System.Collections.IEnumerable lst = bands as System.Collections.IEnumerable;
            if (lst == null)
                return;
            foreach (object o in lst)
            {
                BandData bd = o as BandData;
                if (bd != null)
                    bd.DisposeBmp();
            }
        }
        #endregion

        #region Design time
        public static bool DesignMode = false;
        public static PropertyGrid PropGrid;
        public static PropertyGrid EditorPropGrid;

        /// <summary>
        /// Edits a control's text in a multi-line box.
        /// </summary>
        public class MyLabelTextUITypeEditor : UITypeEditor
        {
            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.Modal;
            }

            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                using (Form fm = new Form())
                {
                    System.Windows.Forms.TextBox tb = new System.Windows.Forms.TextBox();
                    tb.Multiline = true;
                    tb.Dock = DockStyle.Fill;
                    tb.Text = (value == null) ? "" : value.ToString();
                    System.Windows.Forms.Button ok = new System.Windows.Forms.Button();
                    ok.Text = Term_OK;
                    ok.Dock = DockStyle.Bottom;
                    ok.DialogResult = DialogResult.OK;
                    fm.Controls.Add(tb);
                    fm.Controls.Add(ok);
                    fm.AcceptButton = null;
                    fm.StartPosition = FormStartPosition.CenterScreen;
                    if (fm.ShowDialog() == DialogResult.OK)
                        return tb.Text;
                }
                return value;
            }
        }
        #endregion
    }
    #endregion
}
