/*
 * Builds a tabbed settings dialog for a target control, lets the user edit the values, and writes
 * the edited values back onto their source objects. Setting Ctrl calls the target's GetConfigData
 * method, reads its RootCfg tree through reflection, and adds one tab page for each entry of
 * RootCfg.m_CfgLst. AddControl fills each page with editor controls, choosing each editor from the
 * entry's CtrlType and Editor string. On collection pages, a numeric count editor adds or removes
 * list items and their editors. On OK, ApplyCfg pushes every editor value through property
 * descriptors and ORs any difference into MyCfgData.Modified; entries flagged ApplyLast are held
 * back for a second pass.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Data;
using System.Text;
using System.Xml.Serialization;
using DataStore;
using System.Reflection;
using System.ComponentModel.Design;
using System.Collections;
using GlobalLib;

namespace ControlsLib
{
    public class ConfigDlg : System.Windows.Forms.Form
    {

        private System.Windows.Forms.TabControl TabCtrl;
        private System.Windows.Forms.Button OKBtn;
        private System.Windows.Forms.Button CancelBtn;
        /// <summary>
        /// Stays true until the first Paint of any tab page, so the layout and initialisation in
        /// ConfigDlg_Paint run only once.
        /// </summary>
        private bool first = true;
        private System.ComponentModel.Design.IComponentChangeService m_CmpChg;
        /// <summary>
        /// A one-shot delay: CheckSyntax enables it after a failed check, and its tick disables it
        /// again and focuses MyCfgData.ErrCtrl.
        /// </summary>
        private System.Windows.Forms.Timer ErrTimer;
        private System.Windows.Forms.Control m_Ctrl;
        /// <summary>
        /// The configuration tree taken from the target's RootCfg property. Index i of m_CfgLst
        /// matches tab page i, because SetData adds one page per entry in order.
        /// </summary>
        private MyCfgData RootCfg;
        /// <summary>
        /// The tab being left. It is updated only in SelectedIndexChanged, so during Selecting it
        /// still names the old tab.
        /// </summary>
        private int LastSelection;
        private System.ComponentModel.IContainer components;


        public ConfigDlg()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // The timer is created here rather than in designer code, and it starts disabled.
            ErrTimer = new System.Windows.Forms.Timer();
            ErrTimer.Interval = 500;
            ErrTimer.Tick += new System.EventHandler(ErrTimer_Tick);
            ErrTimer.Enabled = false;
            // Replaces the literal button texts set by InitializeComponent with localized strings.
            UpdateLanguage();
        }

        #region Public Methods
        public void UpdateLanguage()
        {
            OKBtn.Text = GlobalFunctions.GetString("OK");
            CancelBtn.Text = GlobalFunctions.GetString("Cancel");
        }
        #endregion
        #region Overrides

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);

            // Re-centers the form after the base handler has run. With AutoScaleMode.Font, a font
            // change can resize the form.
            GlobalFunctions.CenterWindow_Designtime(this);
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// The control whose configuration is edited. Every reflection call in the dialog targets
        /// it.
        /// </summary>
        public System.Windows.Forms.Control Ctrl
        {
            get { return m_Ctrl; }
            set
            {
                m_Ctrl = value;
                // Assigning the control builds the tab pages at once, so the dialog has no pages
                // until this property is set.
                SetData();

            }
        }
        #endregion
        #region Public Methods

        /// <summary>
        /// Returns with no effect when Ctrl is null. The target type is expected to have a public
        /// GetConfigData method and a RootCfg property that holds a MyCfgData.
        /// </summary>
        public void SetData()
        {
            if (Ctrl == null)
                return;

            MethodInfo GetCfg = Ctrl.GetType().GetMethod("GetConfigData");
            // GetConfigData is invoked before RootCfg is read, so the tree it reads has been
            // prepared first.
            GetCfg.Invoke(Ctrl, null);

            PropertyInfo pRootCfg = Ctrl.GetType().GetProperty("RootCfg");
            RootCfg = pRootCfg.GetValue(Ctrl, null) as MyCfgData;

            MyCfgData CfgData = null;
            for (int i = 0; i < RootCfg.m_CfgLst.Count; i++)
            {
                CfgData = RootCfg.m_CfgLst[i];
                // ApplyListData later uses this reference to find the target property named
                // TabName.
                CfgData.Ctrl = this.Ctrl;

                // The caption is localized, while the Name on the next line keeps the raw TabName.
                // That Name is the key used by TabPages[CfgData.TabName] below.
                TabCtrl.TabPages.Add(GlobalFunctions.GetString(CfgData.TabName));
                TabCtrl.TabPages[TabCtrl.TabPages.Count - 1].Name = CfgData.TabName;
                // The handler is attached before AddTabPageControls fills the page, so NumericCtrl
                // editors added to the page get hooked as they arrive.
                TabCtrl.TabPages[TabCtrl.TabPages.Count - 1].ControlAdded += new ControlEventHandler(ConfigDlg_ControlAdded);
                CfgData.m_TabPage = TabCtrl.TabPages[TabCtrl.TabPages.Count - 1];

                AddTabPageControls(TabCtrl.TabPages[CfgData.TabName], CfgData);

            }
            // Runs after every page exists. It attaches the shared first-paint handler, enables
            // scrolling and lays out each page with the Layout of the matching root entry.
            for (int i = 0; i < TabCtrl.TabPages.Count; i++)
            {
                TabCtrl.TabPages[i].Paint += new PaintEventHandler(ConfigDlg_Paint);
                TabCtrl.TabPages[i].AutoScroll = true;
                GroupBoxCtrl.MoveAllCtrls(TabCtrl.TabPages[i], RootCfg.m_CfgLst[i].Layout);
            }

        }
        /// <summary>
        /// Inserts a blue label that shows one of two localized messages, chosen by FullMsg. The
        /// label is docked at the top of Ctrl and placed first in its z-order.
        /// </summary>
        private void AddLabelMsg(bool FullMsg, Control Ctrl)
        {
            System.Windows.Forms.Label l = new System.Windows.Forms.Label();
            if (FullMsg)
                l.Text = (string)LanguageTool.LangFuncs.GetString("AddBandMsg");
            else
                l.Text = (string)LanguageTool.LangFuncs.GetString("Band>32Msg");
            l.TextAlign = ContentAlignment.MiddleLeft;
            Ctrl.Controls.Add(l);
            Ctrl.Controls.SetChildIndex(l, 0);
            l.Dock = DockStyle.Top;
            Graphics g = l.CreateGraphics();
            // The height is three text lines: if "123" measures 16 px high in the parent font, the
            // label is 48 px high.
            l.Height = (int)g.MeasureString("123", Ctrl.Font).Height * 3;
            g.Dispose();
            l.ForeColor = Color.Blue;
        }

        /// <summary>
        /// Non-collection pages are cleared and then get one editor per child entry. On collection
        /// pages, the editors are moved into ItemPanel and ItemGroup is added to the page.
        /// </summary>
        public void AddTabPageControls(TabPage Page, MyCfgData CfgData)
        {
            if (CfgData.IsCollection)
            {
                // Entry 0 of a collection receives the collection's item-count limits.
                CfgData.m_CfgLst[0].MaxItemCnt = CfgData.MaxItemCnt;
                CfgData.m_CfgLst[0].MinItemCnt = CfgData.MinItemCnt;
            }
            else
                Page.Controls.Clear();

            for (int i = 0; i < CfgData.m_CfgLst.Count; i++)
            {
                AddControl(CfgData.m_CfgLst[i], Page.Controls);
            }
            if (CfgData.IsCollection)
            {
                bool Equal = (CfgData.MinItemCnt == CfgData.MaxItemCnt);

                // When the limits are equal, every control moves into ItemPanel. When they differ,
                // the control at index 0 stays on the page.
                Int32 LastControl = Page.Controls.Count;
                if (Equal == false)
                    LastControl--;
                for (int i = 0; i < LastControl; i++)
                {
                    // Each Add takes the control off the page, so the next one slides into the
                    // same index. With 4 controls and unequal limits, Controls[1] is moved three
                    // times and carries the original controls 1, 2 and 3.
                    if (Equal == true)
                        CfgData.ItemPanel.Controls.Add(Page.Controls[0]);
                    else
                        CfgData.ItemPanel.Controls.Add(Page.Controls[1]);
                }

                Page.Controls.Add(CfgData.ItemGroup);
            }
        }

        #endregion
        #region Event Handler Methods

        /// <summary>
        /// Hooks OnChange only for NumericCtrl editors whose entry has no SourceObj. Numeric
        /// editors bound to a property are left alone.
        /// </summary>
        private void ConfigDlg_ControlAdded(object sender, ControlEventArgs e)
        {
            NumericCtrl nc = e.Control as NumericCtrl;
            if (nc == null)
                return;
            if (nc.m_CfgData.SourceObj != null)
                return;

            nc.OnChange += new NumericCtrl.ValueChangeDelegate(nc_OnChange);
        }
        /// <summary>
        /// Cnt is the new item count. Each call adds or removes at most one item, by comparing Cnt
        /// with the number of editors in the tab's ItemPanel.
        /// </summary>
        private void nc_OnChange(Object sender, Int32 Cnt)
        {

            // Only a numeric editor that sits directly on a tab page gets this far. The page's
            // index selects the matching root entry.
            TabPage page = ((sender as Control).Parent) as TabPage;
            if (page == null)
                return;
            Int32 TabIndex = TabCtrl.TabPages.IndexOf(page);
            // This count is taken before any change, so ItemCnt - 1 below is the last existing
            // entry.
            Int32 ItemCnt = RootCfg.m_CfgLst[TabIndex].m_CfgLst.Count;

            MyCfgData tabcfg = RootCfg.m_CfgLst[TabIndex];

            if (Cnt < tabcfg.ItemPanel.Controls.Count)
            {
                // Removes the last item editor, its configuration entry and the last element of
                // the edited list, in that order.
                tabcfg.ItemPanel.Controls.RemoveAt(tabcfg.ItemPanel.Controls.Count - 1);
                tabcfg.m_CfgLst.RemoveAt(ItemCnt - 1);
                RemoveObj(tabcfg.TabValue);
            }
            else if (Cnt > tabcfg.ItemPanel.Controls.Count)
            {
                // Entry 0 holds the count limits, so a count above 1 means at least one item entry
                // exists. Its editor values are written back first, so NewObject copies current
                // values from the last list element.
                if (tabcfg.m_CfgLst.Count > 1)
                    ApplyControlValue(tabcfg.m_CfgLst[tabcfg.m_CfgLst.Count - 1], Ctrl);

                // The new element is appended to TabValue before the target's add method is
                // called.
                AddObj(tabcfg.TabValue, NewObject(tabcfg.TabValue));

                // The element type of tabcfg.Value chooses the name of a public method on the
                // target control. Both List<XYData> and List<ProfileData> map to AddProfileItem.
                string AddMethod = "";
                if (tabcfg.Value is List<BandData>)
                    AddMethod = "AddBandItem";
                else if (tabcfg.Value is List<String>)
                    AddMethod = "AddItem";
                else if (tabcfg.Value is List<MyHistPen> || tabcfg.Value is List<MyPen>)
                    AddMethod = "AddPenItem";
                else if (tabcfg.Value is List<ColorSection>)
                    AddMethod = "AddSectionItem";
                else if (tabcfg.Value is List<XYData>)
                    AddMethod = "AddProfileItem";
                else if (tabcfg.Value is List<ProfileData>)
                    AddMethod = "AddProfileItem";

                MethodInfo AddMethodInfo = Ctrl.GetType().GetMethod(AddMethod);
                if (AddMethodInfo != null)
                {
                    // Each method is passed m_CfgLst.Count - 1, taken before the call.
                    // AddSectionItem also gets the tab's root entry, and the remaining names get
                    // an extra false.
                    if (AddMethod == "AddPenItem" || AddMethod == "AddProfileItem")
                        AddMethodInfo.Invoke(Ctrl, new object[] { (tabcfg.m_CfgLst.Count - 1) });
                    else if (AddMethod == "AddSectionItem")
                        AddMethodInfo.Invoke(Ctrl, new object[] { (tabcfg.m_CfgLst.Count - 1), RootCfg.m_CfgLst[TabIndex] });
                    else
                        AddMethodInfo.Invoke(Ctrl, new object[] { tabcfg.m_CfgLst.Count - 1, false });
                }
                // The count is read again after the invoked method has run. An editor for the last
                // entry is then built inside ItemPanel.
                ItemCnt = tabcfg.m_CfgLst.Count;
                AddControl(tabcfg.m_CfgLst[ItemCnt - 1], tabcfg.ItemPanel.Controls);

            }
            if (tabcfg.ItemPanel.Controls.Count > 0)
            {
                Control ctrl = tabcfg.ItemPanel.Controls[0];
                // Moves the first item up by 100 px, then scrolls it into view before the panel is
                // laid out again.
                ctrl.Top -= 100;
                tabcfg.ItemPanel.ScrollControlIntoView(ctrl);
            }
            GroupBoxCtrl.MoveAllCtrls(tabcfg.ItemPanel, tabcfg.Layout);
        }

        /// <summary>
        /// Removes the last element of whichever known list type value holds. Each list is expected
        /// to be non-empty. A removed BandData also has its bitmap disposed.
        /// </summary>
        private void RemoveObj(Object value)
        {
            if (value is List<XYData>)
            {
                List<XYData> List = value as List<XYData>;
                List.RemoveAt(List.Count - 1);
            }
            if (value is List<ProfileData>)
            {
                List<ProfileData> List = value as List<ProfileData>;
                List.RemoveAt(List.Count - 1);
            }

            if (value is List<BandData>)
            {
                List<BandData> List = value as List<BandData>;
                BandData bd = List[List.Count - 1];
                List.RemoveAt(List.Count - 1);
                bd.DisposeBmp();
            }
            if (value is List<MyHistPen>)
            {
                List<MyHistPen> List = value as List<MyHistPen>;
                List.RemoveAt(List.Count - 1);
            }
            if (value is List<MyPen>)
            {
                List<MyPen> List = value as List<MyPen>;
                List.RemoveAt(List.Count - 1);
            }
            if (value is List<ColorSection>)
            {
                List<ColorSection> List = value as List<ColorSection>;
                List.RemoveAt(List.Count - 1);
            }
            if (value is List<string>)
            {
                List<string> List = value as List<string>;
                List.RemoveAt(List.Count - 1);
            }
        }

        /// <summary>
        /// Appends NewObj to the list that value holds. A string list stores NewObj.ToString(), and
        /// any other type is left unchanged.
        /// </summary>
        private void AddObj(Object value, Object NewObj)
        {
            if (value is List<BandData>)
            {
                List<BandData> List = value as List<BandData>;
                List.Add(NewObj as BandData);
            }
            if (value is List<string>)
            {
                List<string> List = value as List<string>;
                List.Add(NewObj.ToString());
            }
            if (value is List<MyHistPen>)
            {
                List<MyHistPen> List = value as List<MyHistPen>;
                List.Add(NewObj as MyHistPen);
            }
            if (value is List<MyPen>)
            {
                List<MyPen> List = value as List<MyPen>;
                List.Add(NewObj as MyPen);
            }
            if (value is List<ColorSection>)
            {
                List<ColorSection> List = value as List<ColorSection>;
                List.Add(NewObj as ColorSection);
            }
            if (value is List<XYData>)
            {
                List<XYData> List = value as List<XYData>;
                List.Add(NewObj as XYData);
            }
            if (value is List<ProfileData>)
            {
                List<ProfileData> List = value as List<ProfileData>;
                List.Add(NewObj as ProfileData);
            }

        }
        /// <summary>
        /// Builds the element to append, based on the list's type. It returns null for list types
        /// it does not handle.
        /// </summary>
        private Object NewObject(Object value)
        {
            Object NewObj = null;
            if (value is List<XYData>)
            {
                List<XYData> List = value as List<XYData>;
                if (List.Count == 0)
                    NewObj = new XYData();
                else
                    NewObj = new XYData(List[List.Count - 1]);
            }
            if (value is List<ProfileData>)
            {
                List<ProfileData> List = value as List<ProfileData>;
                if (List.Count == 0)
                    NewObj = new ProfileData();
                else
                    NewObj = new ProfileData(List[List.Count - 1]);
            }

            if (value is List<BandData>)
            {
                List<BandData> List = value as List<BandData>;
                if (List.Count == 0)
                    NewObj = new BandData(0.0);
                else
                {
                    // A new band copies the last one, then takes the next index as No and a Value
                    // 100 higher. After three bands ending at 250, the new band has No 3 and Value
                    // 350.
                    NewObj = new BandData(new BandData(List[List.Count - 1]));
                    (NewObj as BandData).No = List.Count;
                    (NewObj as BandData).Value += 100.0;
                    (NewObj as BandData).InitBmpCtrl((NewObj as BandData).Ctrl);
                }
            }
            if (value is List<string>)
            {
                // String lists get an empty string. Pens and color sections always start from a
                // new default object.
                NewObj = "";
            }
            if (value is List<MyHistPen>)
            {
                MyHistPen pen = new MyHistPen();
                NewObj = pen;
            }
            if (value is List<MyPen>)
            {
                MyPen pen = new MyPen();
                NewObj = pen;
            }
            if (value is List<ColorSection>)
            {
                ColorSection cs = new ColorSection();
                NewObj = cs;
            }
            return NewObj;
        }
        /// <summary>
        /// Copies an edited list back onto the target property named TabName, and returns if that
        /// property does not exist.
        /// </summary>
        private void ApplyListData(MyCfgData TagCfgData)
        {
            PropertyInfo pSrcCfgData = TagCfgData.Ctrl.GetType().GetProperty(TagCfgData.TabName);
            if (pSrcCfgData == null)
                return;

            Object SrcCfgData = pSrcCfgData.GetValue(TagCfgData.Ctrl, null);

            // When the lists differ, DoControl runs, Modified is set, any old band bitmaps are
            // disposed and the edited list replaces them. When the lists are equal, the edited
            // copy's bitmaps are disposed instead, and the original stays in place.
            if (CheckChange(SrcCfgData, TagCfgData.TabValue))
            {
                TagCfgData.DoControl(null);
                MyCfgData.Modified = true;
                if (TagCfgData.TabName == "Bands")
                    GlobalFunctions.DisposeBmp(SrcCfgData);

                pSrcCfgData.SetValue(TagCfgData.Ctrl, TagCfgData.TabValue, null);
            }
            else
                if (TagCfgData.TabName == "Bands")
                    GlobalFunctions.DisposeBmp(TagCfgData.TabValue);
        }

        /// <summary>
        /// Returns true when the two values differ. The known list types are tried in this order:
        /// BandData, MyPoint, ArrayList, string[], ColorSection, MyHistPen and MyPen. Each pair
        /// compares its counts first, then its elements by Equals.
        /// </summary>
        public static bool CheckChange(Object Obj1, Object Obj2)
        {
            List<BandData> l1 = Obj1 as List<BandData>;
            List<BandData> l2 = Obj2 as List<BandData>;
            int i;
            if (l1 != null && l2 != null)
            {
                if (l1.Count != l2.Count)
                    return true;
                for (i = 0; i < l1.Count; i++)
                    if (!l1[i].Equals(l2[i]))
                        return true;
                return false;
            }
            List<MyPoint> p1 = Obj1 as List<MyPoint>;
            List<MyPoint> p2 = Obj2 as List<MyPoint>;
            int j;
            if (p1 != null && p2 != null)
            {
                if (p1.Count != p2.Count)
                    return true;
                for (j = 0; j < p1.Count; j++)
                    if (!p1[j].Equals(p2[j]))
                        return true;
                return false;
            }
            ArrayList a1 = Obj1 as ArrayList;
            ArrayList a2 = Obj2 as ArrayList;
            int k;
            if (a1 != null && a2 != null)
            {
                if (a1.Count != a2.Count)
                    return true;
                for (k = 0; k < a1.Count; k++)
                    if (!a1[k].Equals(a2[k]))
                        return true;
                return false;
            }
            string[] s1 = Obj1 as string[];
            string[] s2 = Obj2 as string[];
            int L;
            if (s1 != null && s2 != null)
            {
                if (s1.Length != s2.Length)
                    return true;
                for (L = 0; L < s1.Length; L++)
                {
                    // A null string in s1 is replaced with "" inside the caller's array. So {"a",
                    // null} compared with {"a", ""} gives false.
                    if (s1[L] == null)
                        s1[L] = "";
                    if (!s1[L].Equals(s2[L]))
                        return true;
                }
                return false;
            }
            List<ColorSection> c1 = Obj1 as List<ColorSection>;
            List<ColorSection> c2 = Obj2 as List<ColorSection>;
            int m;
            if (c1 != null && c2 != null)
            {
                if (c1.Count != c2.Count)
                    return true;
                for (m = 0; m < c1.Count; m++)
                    if (!c1[m].Equals(c2[m]))
                        return true;
                return false;
            }
            List<MyHistPen> h1 = Obj1 as List<MyHistPen>;
            List<MyHistPen> h2 = Obj2 as List<MyHistPen>;
            int n;
            if (h1 != null && h2 != null)
            {
                if (h1.Count != h2.Count)
                    return true;
                for (n = 0; n < h1.Count; n++)
                    if (!h1[n].Equals(h2[n]))
                        return true;
                return false;
            }

            List<MyPen> MyP5 = Obj1 as List<MyPen>;
            List<MyPen> MyP6 = Obj2 as List<MyPen>;
            int P;
            if (MyP5 != null && MyP6 != null)
            {
                if (MyP5.Count != MyP6.Count)
                    return true;
                for (P = 0; P < MyP5.Count; P++)
                    if (!MyP5[P].Equals(MyP6[P]))
                        return true;
                return false;
            }

            // When neither pair matches a known type, Obj1.Equals decides, so Obj1 must not be
            // null here.
            Boolean b = !Obj1.Equals(Obj2);
            return b;
        }


        /// <summary>
        /// Shared by every tab page. On the first paint it lays out all pages again, sets m_InitOk
        /// and runs DoControl on the root.
        /// </summary>
        private void ConfigDlg_Paint(object sender, PaintEventArgs e)
        {
            if (!first)
                return;
            first = false;
            for (int k = 0; k < TabCtrl.TabPages.Count; k++)
            {
                GroupBoxCtrl.MoveAllCtrls(TabCtrl.TabPages[k], RootCfg.m_CfgLst[k].Layout);
            }

            RootCfg.m_InitOk = true;
            RootCfg.DoControl(null);

        }

        /// <summary>
        /// Splits the parent width into align.Total slots and centers the control in slot Idx
        /// (counted from 1), plus Offset. With width 300, Total 3, control width 60, Idx 2 and
        /// Offset 0, Left = 20 + 100 = 120. Total must not be zero.
        /// </summary>
        public static void CenterCtrl(Control ctrl, AlignData align)
        {
            Int32 EachWidth = ctrl.Parent.Width / align.Total;
            ctrl.Left = (EachWidth - ctrl.Width) / 2 + EachWidth * (align.Idx - 1) + align.Offset;
        }
        public static void CenterCtrl(Control ctrl)
        {
            // Left becomes negative when the control is wider than its parent.
            ctrl.Left = (ctrl.Parent.Width - ctrl.Width) / 2;
        }
        /// <summary>
        /// A Group entry becomes a GroupBoxCtrl. Any other entry's editor is chosen by its Editor
        /// string. An Editor that matches none of the checks adds nothing and leaves CfgData.Ctrl
        /// unchanged.
        /// </summary>
        public static void AddControl(MyCfgData CfgData, Control.ControlCollection Ctrls)
        {
            Control ctrl = null;
            if (CfgData.CtrlType == MyCfgData.CfgDataTypes.Group)
            {
                GroupBoxCtrl gb = new GroupBoxCtrl(CfgData);
                ctrl = gb;
            }
            else if (CfgData.Editor == "Numeric")
            {
                NumericCtrl nc = new NumericCtrl(CfgData);
                ctrl = nc;
            }
            else if (CfgData.Editor == "ListBox")
            {
                ListBoxCtrl lb = new ListBoxCtrl(CfgData);
                ctrl = lb;
                lb.Dock = DockStyle.Fill;


            }
            else if (CfgData.Editor == "ComboBox")
            {
                ComboBoxCtrl cb = new ComboBoxCtrl(CfgData);
                ctrl = cb;
                cb.Text = CfgData.PropName;
                // These are unboxing casts, so for non-string types Value must hold exactly a
                // boxed Boolean or Int32.
                if (CfgData.Type == "string")
                    cb.SetData(CfgData.Value.ToString(), CfgData.Items);
                else if (CfgData.Type == "Bool")
                    cb.SetData((Boolean)CfgData.Value, CfgData.Items);
                else
                    cb.SetData((Int32)CfgData.Value, CfgData.Items);
            }
            else if (CfgData.Editor == "TextBox")
            {
                TextBoxCtrl tc = new TextBoxCtrl(CfgData);
                ctrl = tc;
                tc.Text = CfgData.PropName;

                // The Type string chooses the unboxing cast. An unmatched Type leaves the box
                // without any data set.
                if (CfgData.Type == "int")
                    tc.SetData((Int32)CfgData.Value);
                else if (CfgData.Type == "int64")
                    tc.SetData((Int64)CfgData.Value);
                else if (CfgData.Type == "float")
                    tc.SetData((Single)CfgData.Value);
                else if (CfgData.Type == "double")
                    tc.SetData((Double)CfgData.Value);
                else if (CfgData.Type == "decimal")
                    tc.SetData((Decimal)CfgData.Value);
                else if (CfgData.Type == "string")
                    tc.SetData((String)CfgData.Value);
                else if (CfgData.Type == "TimeSpan")
                    tc.SetData((TimeSpan)CfgData.Value);
            }
            else if (CfgData.Editor == "Point" || CfgData.Editor == "Size" || CfgData.Editor == "MySize")
            {
                TextBoxGrpCtrl tc = new TextBoxGrpCtrl(CfgData);
                ctrl = tc;
            }
            else if (CfgData.Editor == "CheckBox")
            {
                CheckBoxCtrl cc = new CheckBoxCtrl(CfgData);
                ctrl = cc;
                cc.Text = CfgData.PropName;
                cc.SetData(CfgData.Value);
            }
            else if (CfgData.Editor == "Color")
            {
                ColorBoxCtrl cc = new ColorBoxCtrl(CfgData);
                ctrl = cc;
                cc.Text = CfgData.PropName;
                cc.SetData(CfgData.Value);
            }

            if (ctrl != null)
            {
                // The editor is named after PropName. Adding it to a tab page raises ControlAdded,
                // and CfgData.Ctrl points back to it for ApplyControlValue.
                ctrl.Name = CfgData.PropName;
                ctrl.Font = GlobalVal.EnviromentFont;
                Ctrls.Add(ctrl);
                CfgData.Ctrl = ctrl;
            }

        }
        /// <summary>
        /// Clears the deferred list and re-reads RootCfg from the target. It then applies every
        /// tab, and the list data of tabs whose Value is non-null, before a second pass over
        /// deferred entries. It always returns true.
        /// </summary>
        bool ApplyCfg()
        {
            MyCfgData.LastApplyCfgLst.Clear();
            PropertyInfo pRootCfg = Ctrl.GetType().GetProperty("RootCfg");
            RootCfg = pRootCfg.GetValue(Ctrl, null) as MyCfgData;

            MyCfgData CfgData = null;
            for (int i = 0; i < RootCfg.m_CfgLst.Count; i++)
            {
                CfgData = RootCfg.m_CfgLst[i];
                ApplyTabCfgData(CfgData, Ctrl);
                if (CfgData.Value != null)
                    ApplyListData(CfgData);
            }
            for (int i = 0; i < MyCfgData.LastApplyCfgLst.Count; i++)
            {
                // ApplyLast is cleared first, so ApplyControlValue writes the value instead of
                // queueing it again.
                MyCfgData.LastApplyCfgLst[i].ApplyLast = false;
                ApplyControlValue(MyCfgData.LastApplyCfgLst[i], Ctrl);
            }
            return true;
        }

        /// <summary>
        /// Applies the tab's own entries, then its extra entries. Each extra entry is then marked
        /// SkipApply, so any later call ignores it.
        /// </summary>
        private void ApplyTabCfgData(MyCfgData TabCfgData, Control Ctrl)
        {
            for (int k = 0; k < TabCfgData.m_CfgLst.Count; k++)
            {
                MyCfgData CfgData1 = TabCfgData.m_CfgLst[k];
                ApplyControlValue(CfgData1, Ctrl);
            }

            if (TabCfgData.m_ExtCfgLst != null)
            {
                for (int k = 0; k < TabCfgData.m_ExtCfgLst.Count; k++)
                {
                    MyCfgData CfgData1 = TabCfgData.m_ExtCfgLst[k];
                    ApplyControlValue(CfgData1, Ctrl);
                    CfgData1.SkipApply = true;
                }
            }

        }

        public static PropertyDescriptor GetPropertyDescriptor(Object SrcObj, string Prop)
        {
            PropertyDescriptorCollection propCol = TypeDescriptor.GetProperties(SrcObj);
            // The lookup is case-sensitive, and null comes back when no property has that name.
            return propCol.Find(Prop, false);

        }

        /// <summary>
        /// Entries marked SkipApply are ignored, and entries flagged ApplyLast are queued.
        /// Otherwise the current property value is read for comparison, any difference is ORed into
        /// Modified, and the editor value is written. Except for Group entries, a matching property
        /// is expected to exist.
        /// </summary>
        public static void ApplyControlValue(MyCfgData CfgData, Control ctrl)
        {
            if (CfgData.SkipApply)
                return;

            if (CfgData.ApplyLast)
            {
                MyCfgData.LastApplyCfgLst.Add(CfgData);
                return;
            }


            Object OriginalValue = null;
            PropertyDescriptor Descriptor = null;            

            if (CfgData.SourceObj != null)
            {
                // Item entries read the parent collection property, not their own name.
                if (CfgData.IsItem)
                    Descriptor = GetPropertyDescriptor(CfgData.SourceObj, CfgData.ParentPropName);
                else
                    Descriptor = GetPropertyDescriptor(CfgData.SourceObj, CfgData.PropName);
                if (Descriptor != null)
                    OriginalValue = Descriptor.GetValue(CfgData.SourceObj);

            }
            if (CfgData.CtrlType == MyCfgData.CfgDataTypes.Group)
            {
                GroupBoxCtrl gb = CfgData.Ctrl as GroupBoxCtrl;
                // The group box receives the target control. Class groups then replace the GrpName
                // property with TabValue as a whole.
                gb.SetValue(ctrl);
                if (CfgData.IsClass)
                {
                    Descriptor = GetPropertyDescriptor(CfgData.SourceObj, CfgData.GrpName);
                    if (Descriptor != null)
                    {
                        MyCfgData.Modified |= CheckChange(CfgData.TabValue, Descriptor.GetValue(CfgData.SourceObj));
                        Descriptor.SetValue(CfgData.SourceObj, CfgData.TabValue);
                    }
                }
            }
            else if (CfgData.Editor == "ListBox")
            {
                ListBoxCtrl lc = CfgData.Ctrl as ListBoxCtrl;
                Object v1 = Descriptor.GetValue(CfgData.SourceObj);
                // Compares the original List<string>, as an array, with the editor's strings. If
                // the source is a ComboBox or ListBox, its Items get a new copy of them.
                MyCfgData.Modified |= CheckChange((OriginalValue as List<string>).ToArray(), lc.Value as string[]);

                ComboBox cb = CfgData.SourceObj as ComboBox;
                if (cb != null)
                    cb.Items = new List<string>(lc.Value as string[]);

                ListBox li = CfgData.SourceObj as ListBox;
                if (li != null)
                    li.Items = new List<string>(lc.Value as string[]);
            }
            else if (CfgData.Editor == "ComboBox")
            {
                ComboBoxCtrl cc = CfgData.Ctrl as ComboBoxCtrl;
                if (CfgData.Type == "string")
                {
                    // A missing string counts as "", so an empty editor matched against null does
                    // not mark the settings as changed.
                    if (OriginalValue == null)
                        OriginalValue = "";
                    MyCfgData.Modified |= CheckChange(OriginalValue, cc.Value);
                }
                else if (CfgData.Type == "Bool")
                    MyCfgData.Modified |= CheckChange((Boolean)OriginalValue, cc.Value);
                else
                    MyCfgData.Modified |= CheckChange((int)OriginalValue, cc.Value);
                Descriptor.SetValue(CfgData.SourceObj, cc.Value);
            }
            else if (CfgData.Editor == "TextBox")
            {
                TextBoxCtrl tc = CfgData.Ctrl as TextBoxCtrl;
                if (CfgData.Type == "string" && OriginalValue == null)
                    OriginalValue = "";
                MyCfgData.Modified |= CheckChange(OriginalValue, tc.Value);
                // Item entries write into the List<string> at ItemIdx instead of setting the
                // property.
                if (CfgData.IsItem)
                {
                    Object stringlist = Descriptor.GetValue(CfgData.SourceObj);
                    if (stringlist is List<string>)
                    {
                        (stringlist as List<string>)[CfgData.ItemIdx] = tc.Value.ToString();
                    }
                }
                else
                {
                    Descriptor.SetValue(CfgData.SourceObj, tc.Value);
                }

            }
            else if (CfgData.Editor == "Point" || CfgData.Editor == "Size" || CfgData.Editor == "MySize")
            {
                TextBoxGrpCtrl tc = CfgData.Ctrl as TextBoxGrpCtrl;
                // A Point item that has no descriptor value takes its original value from the
                // MyPoint list at ItemIdx. A new MyPoint copy is then stored in the list.
                if (OriginalValue == null && CfgData.Editor == "Point" && CfgData.IsItem)
                    OriginalValue = (CfgData.SourceObj as List<MyPoint>)[CfgData.ItemIdx];
                MyCfgData.Modified |= CheckChange(OriginalValue, tc.Value);
                if (CfgData.IsItem)
                {
                    List<MyPoint> list = CfgData.SourceObj as List<MyPoint>;
                    MyPoint mp = tc.Value as MyPoint;
                    if (list != null)
                    {
                        list[CfgData.ItemIdx] = new MyPoint(mp);
                    }
                }
                else
                {
                    Descriptor.SetValue(CfgData.SourceObj, tc.Value);
                }
            }
            else if (CfgData.Editor == "CheckBox")
            {
                CheckBoxCtrl cc = CfgData.Ctrl as CheckBoxCtrl;
                MyCfgData.Modified |= CheckChange(OriginalValue, cc.Value);
                Descriptor.SetValue(CfgData.SourceObj, cc.Value);
            }
            else if (CfgData.Editor == "Color")
            {
                ColorBoxCtrl cc = CfgData.Ctrl as ColorBoxCtrl;
                MyCfgData.Modified |= CheckChange(OriginalValue, cc.Value);
                Descriptor.SetValue(CfgData.SourceObj, cc.Value);
            }

        }


        #endregion
        #region Event Handler Methods

        private void ConfigDlg_Resize(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Only the selected tab is checked here, because Selecting required each tab that was left
        /// to pass. On success, the values are applied and DialogResult OK closes the dialog;
        /// otherwise it stays open.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            if (CheckSyntax(RootCfg.m_CfgLst[TabCtrl.SelectedIndex]))
            {
                ApplyCfg();
                this.DialogResult = DialogResult.OK;
            }
        }
        /// <summary>
        /// Entries with a PropName run their own check, and entries without one are checked
        /// recursively as containers. The first failure stops this loop.
        /// </summary>
        private bool CheckSyntax(MyCfgData CfgData)
        {
            Boolean b = true;
            for (int j = 0; j < CfgData.m_CfgLst.Count; j++)
            {
                if (CfgData.m_CfgLst[j].PropName != "")
                {
                    if (CfgData.m_CfgLst[j].CheckSyntax() == true)
                        continue;
                    b = false;
                    break;
                }
                else
                {
                    if (!CheckSyntax(CfgData.m_CfgLst[j]))
                    {
                        b = false;
                        break;
                    }
                }
            }
            List<BandData> l = CfgData.TabValue as List<BandData>;
            if (l != null)
            {
                double v0 = 0.0, v1 = 0.0;
                // Band entries from index 2 onward must have strictly rising values. Values 100
                // then 100 fail at j = 3, which shows a message naming Band 3 and Band 2. This
                // loop does not stop, so each bad pair shows its own message.
                for (int j = 2; j < CfgData.m_CfgLst.Count; j++)
                {
                    TextBoxCtrl tc = CfgData.m_CfgLst[j].Find("Value").Ctrl as TextBoxCtrl;
                    v0 = (double)tc.Value;
                    if (j > 2 && v0 <= v1)
                    {
                        string s0 = GlobalFunctions.GetString("Band", j.ToString());
                        string s1 = GlobalFunctions.GetString("Band", (j - 1).ToString());
                        MessageBox.Show(GlobalFunctions.GetString("ValueMust>Msg", s0, s1));
                        tc.SetError();
                        b = false;
                    }
                    v1 = v0;
                }
            }
            if (b == false)
            {
                if (MyCfgData.ErrCtrl != null)
                    ErrTimer.Enabled = true;
                return false;
            }
            return true;
        }

        private void ConfigDlg_Load(object sender, EventArgs e)
        {
            // Replaces the fonts set in InitializeComponent with the environment font.
            this.Font = GlobalVal.EnviromentFont;
            TabCtrl.Font = this.Font;
        }

        private void TabCtrl_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // Cancels the switch when the tab being left fails its checks, so the user stays on
            // it.
            if (CheckSyntax(RootCfg.m_CfgLst[LastSelection]) == false)
                e.Cancel = true;
            else
                e.Cancel = false;
        }

        private void TabCtrl_Selected(object sender, TabControlEventArgs e)
        {
        }

        private void TabCtrl_SelectedIndexChanged(object sender, EventArgs e)
        {
            LastSelection = TabCtrl.SelectedIndex;
        }

        private void ErrTimer_Tick(object sender, EventArgs e)
        {
            ErrTimer.Enabled = false;
            MyCfgData.ErrCtrl.Focus();
        }

        private void ConfigDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // On Cancel, ApplyListData never runs, so the bitmaps held by the edited band lists
            // are disposed here.
            if (this.DialogResult == System.Windows.Forms.DialogResult.Cancel)
            {
                for (Int32 i = 0; i < RootCfg.m_CfgLst.Count; i++)
                {
                    if (RootCfg.m_CfgLst[i].TabName == "Bands")
                    {
                        GlobalFunctions.DisposeBmp(RootCfg.m_CfgLst[i].TabValue);
                    }
                }
            }
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion

        #region Designer Code

        /// <summary>
        /// The designer layout. UpdateLanguage replaces its button texts and Load replaces its
        /// fonts. CancelBtn closes the dialog with DialogResult.Cancel without applying anything,
        /// so FormClosing takes the cancel path.
        /// </summary>
        private void InitializeComponent()
        {
            this.TabCtrl = new System.Windows.Forms.TabControl();
            this.OKBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // TabCtrl
            // 
            this.TabCtrl.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TabCtrl.Location = new System.Drawing.Point(3, 2);
            this.TabCtrl.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.TabCtrl.Name = "TabCtrl";
            this.TabCtrl.Padding = new System.Drawing.Point(0, 0);
            this.TabCtrl.SelectedIndex = 0;
            this.TabCtrl.Size = new System.Drawing.Size(558, 611);
            this.TabCtrl.TabIndex = 2;
            this.TabCtrl.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.TabCtrl_Selecting);
            this.TabCtrl.Selected += new System.Windows.Forms.TabControlEventHandler(this.TabCtrl_Selected);
            this.TabCtrl.SelectedIndexChanged += new System.EventHandler(this.TabCtrl_SelectedIndexChanged);
            // 
            // OKBtn
            // 
            this.OKBtn.Location = new System.Drawing.Point(342, 620);
            this.OKBtn.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(93, 28);
            this.OKBtn.TabIndex = 3;
            this.OKBtn.Text = "OK";
            this.OKBtn.UseVisualStyleBackColor = true;
            this.OKBtn.Click += new System.EventHandler(this.button1_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(457, 620);
            this.CancelBtn.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(93, 28);
            this.CancelBtn.TabIndex = 4;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // ConfigDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(562, 659);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.TabCtrl);
            this.Font = new System.Drawing.Font("Arial", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigDlg";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configuration";
            this.Load += new System.EventHandler(this.ConfigDlg_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConfigDlg_FormClosing);
            this.Resize += new System.EventHandler(this.ConfigDlg_Resize);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
