/*
 * Describes the contents of a configuration dialog as a tree of MyCfgData nodes. A Root holds
 * tabs, tabs and groups hold child nodes in m_CfgLst, and property entries carry the property
 * name, a type name, the value, list items and layout and alignment hints that editors such as
 * ComboBoxCtrl and GroupBoxCtrl read. The constructor chosen sets the node kind, and the Add
 * methods refuse to add under the wrong kind. The collection-tab and class-group constructors
 * store a copy of a recognised value in TabValue through KeepOldValue. A collection tab also owns
 * an item GroupBox and Panel laid out with GroupBoxCtrl.MoveAllCtrls, and the OnControll and
 * OnCheckSyntax events let outside code react to edits and veto values.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;

namespace ControlsLib
{
    public class MyCfgData
    {
        /// <summary>
        /// All four statics are shared by every node; ErrCtrl receives the box that
        /// ComboBoxCtrl.IsDataValid rejects.
        /// </summary>
        static public List<MyCfgData> LastApplyCfgLst = new List<MyCfgData>();
        static public MyCfgData BandGrp = null;
        static public bool Modified = false;
        static public Control ErrCtrl = null;
        /// <summary>
        /// Root, Tab and Group are set by the matching constructors; the property constructors
        /// leave CtrlType at its default, None.
        /// </summary>
        public enum CfgDataTypes
        {
            None,
            Root,
            Tab,
            Group,
            Property,
        };
        public CfgDataTypes CtrlType;
        public bool m_InitOk;
        public bool GUI_On;
        public delegate void ControlDelegate(Control Ctrl);
        public delegate bool CheckSyntaxDelegate(MyCfgData CfgData);
        /// <summary>
        /// Type is a name such as "string", "int" or "FontStyle"; MyCfgBase and ComboBoxCtrl
        /// compare it as text.
        /// </summary>
        public string Type = "";
        public string Unit = "";
        public string Editor = "";
        public object Value;
        /// <summary>
        /// Copy of Value taken by KeepOldValue when the node is built; it stays null for value
        /// types KeepOldValue does not recognise.
        /// </summary>
        public object TabValue;
        public bool SupportTransparent = true;
        public bool IsDropDown = false;
        public bool ReadOnly = false;
        /// <summary>
        /// Factor on the combo box's design width; Event editors set it to 3.
        /// </summary>
        public double R_Width = 1.0;
        public bool SkipApply = false;
        public bool ApplyLast = false;
        /// <summary>
        /// Partner entry; SetLinkCfg sets the link in both directions.
        /// </summary>
        public MyCfgData LinkCfg;
        /// <summary>
        /// When true, MoveAllCtrls stretches the editor to the parent's width in its second pass.
        /// </summary>
        public bool b_ParentWidth = false;
        public enum EditTypes
        {
            None,
            Event,
            Bitmap,
        };
        public EditTypes EditType = EditTypes.None;
        public List<object> Items = new List<object>();
        /// <summary>
        /// Editor bound to this entry; CheckSyntax and SetLinkData cast it to CfgBaseCtrl.
        /// </summary>
        public Control Ctrl;
        public string TabName = "";
        public TabPage m_TabPage;
        public string GrpName = "";
        public string PropName = "";
        public object SourceObj;
        /// <summary>
        /// Number of controls in each row, read by GroupBoxCtrl.MoveAllCtrls.
        /// </summary>
        public int[] Layout;
        public AlignData Align;
        public bool IsCollection = false;
        public object NewObj;
        public int MaxItemCnt;
        public int MinItemCnt;
        public Panel ItemPanel;
        public GroupBox ItemGroup;
        public bool IsClass;
        public List<MyCfgData> m_CfgLst;
        public List<MyCfgData> m_ExtCfgLst;
        public string ParentPropName = "";
        public bool IsItem = false;
        public int ItemIdx = -1;
        public BandData m_BandData;
        public MyCfgData()
        {
            CtrlType = CfgDataTypes.Root;
            m_CfgLst = new List<MyCfgData>();
        }
        public MyCfgData(string Tab, int[] layout)
        {
            CtrlType = CfgDataTypes.Tab;
            TabName = Tab;
            m_CfgLst = new List<MyCfgData>();
            Layout = layout;
        }
        /// <summary>
        /// Value is set before KeepOldValue so that the snapshot is of this value. The item
        /// GroupBox holds a scrolling Panel that fills it, and each panel resize re-runs the row
        /// layout with this tab's Layout.
        /// </summary>
        public MyCfgData(string Tab, object value, bool IsList, int MinCnt, int MaxCnt, int[] layout)
        {
            CtrlType = CfgDataTypes.Tab;
            TabName = Tab;
            m_CfgLst = new List<MyCfgData>();
            Layout = layout;
            Value = value;
            KeepOldValue();
            IsCollection = IsList;
            MinItemCnt = MinCnt;
            MaxItemCnt = MaxCnt;

            ItemPanel = new Panel();
            ItemPanel.AutoScroll = true;
            ItemPanel.Dock = DockStyle.Fill;
            ItemGroup = new GroupBox();
            ItemGroup.Controls.Add(ItemPanel);
            ItemGroup.ParentChanged += new EventHandler(ItemGroup_ParentChanged);
            ItemPanel.Resize += new EventHandler(ItemPanel_Resize);

        }
        /// <summary>
        /// Each recognised type is tested with 'as'; a match stores in TabValue a new list of new
        /// element objects, or a new object, built by copy constructors or from the source's
        /// fields.
        /// </summary>
        private void KeepOldValue()
        {
            List<XYData> XYDataLst = Value as List<XYData>;
            if (XYDataLst != null)
            {
                List<XYData> newLst = new List<XYData>();
                for (int i = 0; i < XYDataLst.Count; i++)
                {
                    newLst.Add(new XYData(XYDataLst[i]));
                }
                this.TabValue = newLst;
            }
            List<ProfileData> ProfileDataLst = Value as List<ProfileData>;
            if (ProfileDataLst != null)
            {
                List<ProfileData> newLst = new List<ProfileData>();
                for (int i = 0; i < ProfileDataLst.Count; i++)
                {
                    newLst.Add(new ProfileData(ProfileDataLst[i]));
                }
                this.TabValue = newLst;
            }
            List<BandData> BandDataLst = Value as List<BandData>;
            if (BandDataLst != null)
            {
                List<BandData> newLst = new List<BandData>();
                for (int i = 0; i < BandDataLst.Count; i++)
                {
                    newLst.Add(new BandData(BandDataLst[i]));
                    // Band copies also get InitBmpCtrl called with the source band's Ctrl.
                    newLst[i].InitBmpCtrl(BandDataLst[i].Ctrl);
                }
                this.TabValue = newLst;
            }
            List<MyHistPen> MyHistPenLst = Value as List<MyHistPen>;
            if (MyHistPenLst != null)
            {
                List<MyHistPen> newLst = new List<MyHistPen>();
                for (int i = 0; i < MyHistPenLst.Count; i++)
                {
                    newLst.Add(new MyHistPen(MyHistPenLst[i]));
                }
                this.TabValue = newLst;
            }
            List<MyPen> MyPenLst = Value as List<MyPen>;
            if(MyPenLst != null)
            {
                List<MyPen> newLst =new List<MyPen>();
                for(int i = 0;i < MyPenLst.Count;i++)
                {
                    newLst.Add(new MyPen(MyPenLst[i]));
                }
                this.TabValue = newLst;
            }
            ArrayList EventLst = Value as ArrayList;
            if (EventLst != null)
            {
                ArrayList newLst = new ArrayList();
                for (int i = 0; i < EventLst.Count; i++)
                {
                    // Elements that are not EventColumn reach the constructor as null.
                    newLst.Add(new EventColumn(EventLst[i] as EventColumn));
                }
                TabValue = newLst;
            }
            List<MyPoint> MyPolyPointLst = Value as List<MyPoint>;
            if (MyPolyPointLst != null)
            {
                List<MyPoint> newLst = new List<MyPoint>();
                for (int i = 0; i < MyPolyPointLst.Count; i++)
                {
                    newLst.Add(new MyPoint(MyPolyPointLst[i]));
                }
                TabValue = newLst;
            }
            List<ColorSection> ColorSectionLst = Value as List<ColorSection>;
            if (ColorSectionLst != null)
            {
                List<ColorSection> newLst = new List<ColorSection>();
                for (int i = 0; i < ColorSectionLst.Count; i++)
                {
                    // A ColorSection copy carries only Color and MaximumPercent.
                    newLst.Add(new ColorSection(ColorSectionLst[i].Color, ColorSectionLst[i].MaximumPercent));
                }
                TabValue = newLst;
            }
            BindingClass TagBinder = Value as BindingClass;
            if (TagBinder != null)
            {
                BindingClass newLst = new BindingClass(TagBinder.TagBinding, TagBinder.TagBitNo);
                // Ctrl and IsDigital are not constructor arguments, so they are copied after
                // construction.
                newLst.Ctrl = TagBinder.Ctrl;
                newLst.IsDigital = TagBinder.IsDigital;
                TabValue = newLst;
            }
            MyFont Font = Value as MyFont;
            if (Font != null)
            {
                MyFont newLst = new MyFont(Font.Name, Font.Size, Font.Style);
                TabValue = newLst;
            }
            Bevel bevel = Value as Bevel;
            if (bevel != null)
            {
                Bevel newLst = new Bevel(bevel.Style, bevel.OutterBorder, bevel.InnerBorder);
                TabValue = newLst;
            }
            FormatData format = Value as FormatData;
            if (format != null)
            {
                FormatData newLst = new FormatData(format.DateFormat, format.TimeFormat, format.DateTimeFormat);
                TabValue = newLst;
            }
            AxisData Axis = Value as AxisData;
            if(Axis != null)
            {
                AxisData newaAxis = new AxisData(Axis.Divisions, Axis.SubDivisions, Axis.RangeLow, Axis.RangeHi, Axis.Decimal, Axis.Unit);
                TabValue = newaAxis;
            }
        }

        void ItemGroup_ParentChanged(object sender, EventArgs e)
        {
            // The parent's Resize is hooked on each new parent, so the item group follows the
            // parent's size.
            if (ItemGroup.Parent != null)
            {
                ItemGroup.Parent.Resize += new EventHandler(Parent_Resize);
            }
        }

        void Parent_Resize(object sender, EventArgs e)
        {
            // Below another control the group fills the rest: with client height 400 and
            // Controls[0].Bottom 120 it gets Top 120 and Height 280; otherwise it fills the whole
            // client area.
            if (ItemGroup.Parent.Controls.Count > 1)
            {
                Control ctrl = ItemGroup.Parent.Controls[0];
                ItemGroup.Left = 0;
                ItemGroup.Top = ctrl.Bottom;
                ItemGroup.Width = ItemGroup.Parent.ClientRectangle.Width;
                ItemGroup.Height = ItemGroup.Parent.ClientRectangle.Height - ctrl.Bottom;
            }
            else
            {
                ItemGroup.Left = 0;
                ItemGroup.Top = 0;
                ItemGroup.Width = ItemGroup.Parent.ClientRectangle.Width;
                ItemGroup.Height = ItemGroup.Parent.ClientRectangle.Height;
            }
        }

        void ItemPanel_Resize(object sender, EventArgs e)
        {
            GroupBoxCtrl.MoveAllCtrls(ItemPanel, Layout);
        }
        public MyCfgData(string Tab, List<MyCfgData> CfgLst, int[] layout)
        {
            CtrlType = CfgDataTypes.Tab;
            TabName = Tab;
            if (CfgLst == null)
            {
                m_CfgLst = new List<MyCfgData>();
            }
            else
            {
                // A given list is kept by reference, so later Add calls also change the caller's
                // list.
                m_CfgLst = CfgLst;
            }
            Layout = layout;
        }
        public MyCfgData(string Grp, List<MyCfgData> CfgLst, int[] layout, AlignData align)
        {
            CtrlType = CfgDataTypes.Group;
            GrpName = Grp;
            if (CfgLst != null)
            {
                m_CfgLst = CfgLst;
            }
            else
            {
                m_CfgLst = new List<MyCfgData>();
            }
            Layout = layout;
            Align = align;
        }
        public MyCfgData(object SrcObj, string Grp, object value, bool isClass, int[] layout, AlignData align)
        {
            SourceObj = SrcObj;
            CtrlType = CfgDataTypes.Group;
            GrpName = Grp;
            m_CfgLst = new List<MyCfgData>();
            Layout = layout;
            Align = align;
            IsClass = isClass;
            Value = value;
            KeepOldValue();
        }
        public MyCfgData(object SrcObj, string Prop, string type, object value, string editor, int[] layout, AlignData align)
        {
            MyCfgBase(SrcObj, Prop, type, value, editor, layout, align);
        }
        public MyCfgData(object SrcObj, string Prop, string type, object value, string editor, string[] items, int[] layout, AlignData align)
        {
            MyCfgBase(SrcObj, Prop, type, value, editor, layout, align);
            // Items are appended after MyCfgBase; a null array makes AddRange throw.
            Items.AddRange(items);
        }
        public MyCfgData(object SrcObj, string Prop, string type, object value, string editor, EditTypes editType, int[] layout, AlignData align)
        {
            MyCfgBase(SrcObj, Prop, type, value, editor, layout, align);
            EditType = editType;
            // Event editors get three times the combo width; Bitmap editors keep the normal width.
            if (EditType == EditTypes.Event)
            {
                R_Width = 3;
            }
            else if (EditType == EditTypes.Bitmap)
            {
                R_Width = 1;
            }
        }
        /// <summary>
        /// Fills the fields common to property entries; for Type "string" a null value becomes "".
        /// </summary>
        void MyCfgBase(object SrcObj, string Prop, string type, object value, string editor, int[] layout, AlignData align)
        {
            SourceObj = SrcObj;
            PropName = Prop;
            Type = type;
            Value = value;
            if (type == "string")
            {
                if (Value == null)
                {
                    Value = "";
                }
            }
            Editor = editor;
            Layout = layout;
            Align = align;
        }
        /// <summary>
        /// Raised by DoControl, which ComboBoxCtrl calls on an index change and MoveAllCtrls calls
        /// after layout; with no handler nothing happens.
        /// </summary>
        public event ControlDelegate OnControll;
        public void DoControl(Control Ctrl)
        {
            if (OnControll != null)
            {
                OnControll(Ctrl);
            }
        }

        public event CheckSyntaxDelegate OnCheckSyntax;
        public bool CheckSyntax()
        {
            // Ctrl must be a CfgBaseCtrl. The editor's own IsDataValid runs first; if it passes,
            // OnCheckSyntax decides, and with several handlers only the last one's result is
            // returned.
            if ((Ctrl as CfgBaseCtrl).IsDataValid() == false)
            {
                return false;
            }
            if (OnCheckSyntax == null)
                return true;
            return OnCheckSyntax(this);
        }
        /// <summary>
        /// FindTab, FindGrp and Find search direct children only and return the first match or
        /// null.
        /// </summary>
        public MyCfgData FindTab(string Tab)
        {
            for (int i = 0; i < m_CfgLst.Count; i++)
            {
                MyCfgData cfg = m_CfgLst[i];
                if (cfg.CtrlType == CfgDataTypes.Tab && cfg.TabName == Tab)
                {
                    return cfg;
                }
            }
            return null;
        }

        public MyCfgData FindGrp(string Grp)
        {
            for (int i = 0; i < m_CfgLst.Count; i++)
            {
                MyCfgData cfg = m_CfgLst[i];
                if (cfg.CtrlType == CfgDataTypes.Group && cfg.GrpName == Grp)
                {
                    return cfg;
                }
            }
            return null;
        }

        public MyCfgData Find(string Name)
        {
            for (int i = 0; i < m_CfgLst.Count; i++)
            {
                MyCfgData cfg = m_CfgLst[i];
                // One name can match a tab, group or property name.
                if (cfg.TabName == Name || cfg.GrpName == Name || cfg.PropName == Name)
                {
                    return cfg;
                }
            }
            return null;
        }
        public void Remove(string Name)
        {
            for (int i = 0; i < m_CfgLst.Count; i++)
            {
                MyCfgData cfg = m_CfgLst[i];
                if (cfg.TabName == Name || cfg.GrpName == Name || cfg.PropName == Name)
                {
                    // Only the first matching child is removed.
                    m_CfgLst.RemoveAt(i);
                    break;
                }
            }
        }
        /// <summary>
        /// Tabs are added only to a Root; an existing tab of the same name is returned unchanged,
        /// and its layout is kept.
        /// </summary>
        public MyCfgData AddTab(string Tab, int[] layout)
        {
            if (CtrlType != CfgDataTypes.Root)
            {
                return null;
            }
            MyCfgData cfg = FindTab(Tab);
            if (cfg == null)
            {
                m_CfgLst.Add(new MyCfgData(Tab, layout));
                cfg = m_CfgLst[m_CfgLst.Count - 1];
            }
            return cfg;
        }
        /// <summary>
        /// Refused only when CtrlType is Property; an existing group of the same name is returned
        /// instead of adding another.
        /// </summary>
        public MyCfgData AddGrp(string Grp, int[] layout, AlignData align)
        {
            if (CtrlType == CfgDataTypes.Property)
            {
                return null;
            }
            MyCfgData cfg = FindGrp(Grp);
            if (cfg == null)
            {
                m_CfgLst.Add(new MyCfgData(Grp, null, layout, align));
                cfg = m_CfgLst[m_CfgLst.Count - 1];
            }
            return cfg;
        }
        /// <summary>
        /// The extra list is created on first use.
        /// </summary>
        public void AddExt(MyCfgData CfgData)
        {
            if(m_ExtCfgLst == null)
            {
                m_ExtCfgLst = new List<MyCfgData>();
            }
            m_ExtCfgLst.Add(CfgData);
        }
        public MyCfgData Add(MyCfgData CfgData)
        {
            if (CtrlType == CfgDataTypes.Property)
            {
                return null;
            }
            m_CfgLst.Add(CfgData);
            return m_CfgLst[m_CfgLst.Count - 1];
        }
        public void AddRng(MyCfgData[] CfgLst)
        {
            if (CtrlType == CfgDataTypes.Property)
            {
                return;
            }
            m_CfgLst.AddRange(CfgLst);
        }
        /// <summary>
        /// Rebuilds the children in the order of the names given: children A, B, C with names
        /// "C","A" become C, A. Unlisted children are dropped, and Clear empties the old list
        /// object, which may be the caller's list kept by a constructor.
        /// </summary>
        public void SortItems(string[] Items)
        {
            List<MyCfgData> MyCfgDataLst = new List<MyCfgData>();
            for (int i = 0; i < Items.Length; i++)
            {
                MyCfgData cfg = Find(Items[i]);
                if (cfg != null)
                {
                    MyCfgDataLst.Add(cfg);
                }
            }
            m_CfgLst.Clear();
            m_CfgLst = new List<MyCfgData>(MyCfgDataLst);
        }
        public void SetItemData(string ParentName, int Idx)
        {
            IsItem = true;
            ParentPropName = ParentName;
            ItemIdx = Idx;
        }
        /// <summary>
        /// Inner nodes pass the call to every child; a leaf with an editor feeds the editor's own
        /// link value back to its SetLinkData, e.g. the selected index for a ComboBoxCtrl.
        /// </summary>
        public void SetLinkData()
        {
            if (m_CfgLst != null && m_CfgLst.Count > 0)
            {
                for (int i = 0; i < m_CfgLst.Count; i++)
                {
                    m_CfgLst[i].SetLinkData();
                }
                return;
            }
            if (Ctrl == null)
            {
                return;
            }
            CfgBaseCtrl ctrl = Ctrl as CfgBaseCtrl;
            ctrl.SetLinkData(ctrl.GetDataforLink());
        }
        /// <summary>
        /// Pairs two trees child by child by position, so Target needs at least as many children at
        /// each level; leaf pairs are linked both ways.
        /// </summary>
        public void SetLinkCfg(MyCfgData Target)
        {
            if (m_CfgLst != null && m_CfgLst.Count > 0)
            {
                for (int i = 0; i < m_CfgLst.Count; i++)
                {
                    m_CfgLst[i].SetLinkCfg(Target.m_CfgLst[i]);
                }
                return;
            }
            LinkCfg = Target;
            Target.LinkCfg = this;
        }
    }

    /// <summary>
    /// Plain holder of a tab name, its row layout and its entries.
    /// </summary>
    public class TabCfgData
    {
        public string TabName = "";
        public int[] Layout;
        public List<MyCfgData> m_CfgLst;
        public TabCfgData(string name)
        {
            TabName = name;
            m_CfgLst = new List<MyCfgData>();
        }
        public TabCfgData(string name, int[] layout)
        {
            TabName = name;
            Layout = layout;
            m_CfgLst = new List<MyCfgData>();
        }
    }

    public class LayoutData
    {
        public int[] m_List;
        /// <summary>
        /// The array is kept by reference.
        /// </summary>
        public LayoutData(int[] list)
        {
            m_List = list;
        }
    }

}
