/*
 * Abstract base for the screen controls: it holds a control's tag binding, font, text layout,
 * security level and script-action strings, and relays mouse and state events to handlers. A
 * control is set up in a fixed order. The first parent change calls Initialize once.
 * PropertiesInited then builds the font, sizes the CJK layout and resolves the tag index. After
 * that, the hosting screen can call UpdateBindings on each tick, which pushes the tag value
 * through BindingValue into the subclass's UpdateBinding override. For digital controls on
 * non-digital tags, GetBitValue pulls one bit out of the tag word. SetBitValue writes that bit
 * back into the last word that GetBitValue saw, so GetBitValue must run first. Alpha controls draw
 * on their parent ScreenFm, so repaint and clipping go through the page rectangle that OnResize
 * computes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using DataStore;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Drawing.Imaging;
using System.IO;
using NetToolKit;

namespace ControlsLib
{
    public abstract partial class BcBase : System.Windows.Forms.Control, ITemplate
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Backing field for IsError; while set, DrawLayoutText draws ErrorStrs in place of the
        /// control's own text.
        /// </summary>
        internal bool m_IsError = false;
        public string CurDir = "";
        public string ResourceFolder = "";
        internal bool Authorized = true;
        /// <summary>
        /// Set to false by BindingValue and by DrawLayoutText when text overruns; while true,
        /// DrawLayoutText checks each alpha line against CtrlRect.
        /// </summary>
        internal bool m_DirectDraw = false;
        internal List<string> m_StringList = new List<string>();
        public bool InitOnce = true;
        /// <summary>
        /// Tag sources of the control's bindings; GetTagIndexLst fills in each entry's tag index.
        /// Dispose clears this list and sets it to null.
        /// </summary>
        internal List<BindData> m_TagSrcLst = new List<BindData>();
        /// <summary>
        /// Index of the value tag in GlobalFunctions.Tags, or -1 when the binding did not resolve;
        /// every tag read below is skipped while it is negative.
        /// </summary>
        public int ValueTagIdx = -1;
        public int EnableTagIdx = -1;
        public int VisibleTagIdx = -1;
        /// <summary>
        /// Tick divisor used by UpdateBindings, copied from the tag's scan rate in GetTagIndex; a
        /// value of 10 pushes a new value on every tenth tick.
        /// </summary>
        private int ValueTagScanRate = 10;
        /// <summary>
        /// Number of CheckCanUpdate calls allowed before an update is forced; GetTagIndex
        /// recomputes it as 100 divided by the tag's scan rate.
        /// </summary>
        public int UpdateTimeout = 10;
        /// <summary>
        /// Starts at the NULL_DATA sentinel, and ResetOldValue puts it back to that sentinel.
        /// </summary>
        internal double OldValue = GlobalFunctions.NULL_DATA;
        /// <summary>
        /// Exact runtime types whose clicks fire OnClicked; the static constructor fills it and
        /// DisposeClickTypes clears it.
        /// </summary>
        private static List<Type> ClickedTypes;
        private string m_fontName = "Tahoma";
        private float m_fontSize = 12;
        private FontStyle m_fontStyle;
        private string m_ControlType = "Analog";
        internal string m_TagSrc = "";
        private string m_GroupName = "";
        private int m_No = 0;
        internal bool TimerEnabled = false;
        public bool UserClick = false;
        public int t_TemplateFlag = 0;
        public bool CanUpdate = true;
        private TextAlignment m_TextAlign = TextAlignment.MiddleCenter;
        private int m_Authorization = 0;
        public bool UsedByDialog = false;
        public int UpdateCnt = 0;
        internal bool StartWait = false;
        /// <summary>
        /// Per-line CJK text. GetLayoutSize(Graphics) takes each string's character count, times
        /// the width of one reference glyph, as the CJK part of that line's width.
        /// </summary>
        private List<string> m_Cjk = new List<string>();
        /// <summary>
        /// Per-line non-CJK text, measured directly by GetLayoutSize(Graphics) and added to the CJK
        /// width of the same line.
        /// </summary>
        private List<string> m_NCjk = new List<string>();
        private bool m_WriteDesignTimeValue;
        internal bool m_PropInited = false;
        /// <summary>
        /// Mask for the bound bit, used by GetBitValue and SetBitValue. The TagBitNo setter
        /// recomputes this mask and BitLoValue together.
        /// </summary>
        public uint BitHiValue = 0x1;
        /// <summary>
        /// Mask that clears the bound bit in SetBitValue; it is the complement of BitHiValue once
        /// TagBitNo has been set.
        /// </summary>
        public uint BitLoValue = 0xffffffff;
        private int m_ChangeFont = 0;
        /// <summary>
        /// The last raw tag word passed to GetBitValue; SetBitValue sets or clears the bound bit
        /// inside this word, so it must be current before a write.
        /// </summary>
        private double OldTagVlaue = 0;
        private int m_BitNo = 0;
        private GlobalFunctions.TagTypes m_TagType = GlobalFunctions.TagTypes.Analog;
        private bool m_Hex = false;
        internal int m_Decimal = 2;
        /// <summary>
        /// Static list shared by every control. DrawLayoutText draws its first entry while IsError
        /// is set.
        /// </summary>
        public static List<string> ErrorStrs = new List<string>() { "Comm.Error" };
        /// <summary>
        /// Per-instance cache of the error string's measured size; it is filled on the first error
        /// draw and reused afterwards.
        /// </summary>
        public List<Size> ErrorSize = new List<Size>();
        public Point CtrlPos = new Point();
        /// <summary>
        /// The control's rectangle in page coordinates, set in OnResize. UpdateControl invalidates
        /// it on the parent form for alpha controls, and DrawLayoutText clips direct drawing
        /// against it.
        /// </summary>
        public Rectangle CtrlRect = new Rectangle();
        public ScreenFm ParentFm = null;
        private bool _Rounding = false;
        public bool IsDrawingGif = false;
        public bool IsStrOutOfRect = false;
        private List<string> m_LayoutStrs = new List<string>();
        private List<Size> m_LayoutSize = new List<Size>();
        internal Pen m_BasePen;
        internal SolidBrush m_BackBrush;
        internal SolidBrush m_ForeBrush;
        internal SolidBrush m_FillBrush;
        private string m_Pressed = "";
        private string m_Released = "";
        private string m_Clicked = "";
        private string m_Changed = "";
        private string m_SwitchOn = "";
        private string m_SwitchOff = "";
        private string m_Visible = "";
        private string m_Enable = "";
        /// <summary>
        /// Enable and visible bindings start as digital; their setters force IsDigital true again
        /// whenever a new binding object is assigned.
        /// </summary>
        private BindingClass m_Enable_ = new BindingClass(true);
        private BindingClass m_Visible_ = new BindingClass(true);
        private BindingClass m_TagBinding = new BindingClass(false);

        public abstract new bool Visible { get; set; }

        public abstract bool IsAlpha { get; set; }

        public BcBase()
        {
            // Checkbox, lamp, switch, toggle and blink controls become digital here, so later bit
            // extraction and the IsDigital flag set when _TagBinding is assigned treat them as
            // single-bit controls.
            if ((this is CheckBox) || (this is BitLamp) || (this is Switch) || (this is Toggle) || (this is AlarmBlink))
            {
                ControlType = "Digital";
            }
            InitializeComponent();

            // CurDir is the folder of the executing assembly. The next two lines copy the global
            // resource folder into this control and into NetToolKit's static ResourceManager,
            // which every control shares.
            this.CurDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            ResourceFolder = DataStore.GlobalFunctions.ResourceFolder;
            NetToolKit.ResourceManager.ResourceFolder = ResourceFolder;
            // Only text boxes and numeric up-downs take keyboard focus by tabbing.
            TabStop = ((this is TextBox) || (this is NumericUpDown));
        }

        /// <summary>
        /// Drops the pen, the brushes and the binding objects only on explicit dispose. The pen and
        /// brushes are GlobalFunctions' shared ones, so they are not disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // All cleanup is gated on components, which InitializeComponent always creates, so in
            // practice it runs whenever disposing is true.
            if (disposing && (components != null))
            {
                components.Dispose();
                if (m_TagSrcLst != null)
                {
                    m_TagSrcLst.Clear();
                    m_TagSrcLst = null;
                }
                if (m_BasePen != null)
                {
                    m_BasePen = null;
                }
                if (m_BackBrush != null)
                {
                    m_BackBrush = null;
                }
                if (m_ForeBrush != null)
                {
                    m_ForeBrush = null;
                }
                if (m_FillBrush != null)
                {
                    m_FillBrush = null;
                }
                if (m_Enable_ != null)
                {
                    m_Enable_ = null;
                }
                if (m_Visible_ != null)
                {
                    m_Visible_ = null;
                }
                if (m_TagBinding != null)
                {
                    m_TagBinding = null;
                }
                // Finalization is suppressed only on the explicit-dispose path; the base class
                // then finishes disposal on both paths.
                System.GC.SuppressFinalize(this);
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

        [Browsable(false)]
        [DefaultValue(false)]
        public bool IsError
        {
            get { return this.m_IsError; }
            set 
            {
                // Refreshes only on a real change, so setting the same state repeatedly does not
                // force repaints.
                if (this.m_IsError != value)
                {
                    this.m_IsError = value;
                    this.Refresh();
                }
            }
        }

        virtual public void SetParent(ScreenFm Fm)
        {

        }

        virtual public void SetFocus()
        {

        }

        virtual public void LostFocus()
        {

        }

        #region BcBase Properties

        public string GroupName
        {
            get { return m_GroupName; }
            set { m_GroupName = value; }
        }

        /// <summary>
        /// Clears the static click-type list. OnClick reads ClickedTypes without a null check, so
        /// this must run only after the last click has been handled.
        /// </summary>
        public static void DisposeClickTypes()
        {
            if (ClickedTypes != null)
            {
                ClickedTypes.Clear();
                ClickedTypes = null;
            }
        }

        public string FontName
        {
            get { return m_fontName; }
            set { m_fontName = value; }
        }

        public float FontSize
        {
            get { return m_fontSize; }
            set { m_fontSize = value; }
        }

        public FontStyle FontStyle
        {
            get { return m_fontStyle; }
            set { m_fontStyle = value; }
        }

        [Browsable(false)]
        public int _TabIndex
        {
            get { return base.TabIndex; }
            set { base.TabIndex = value; }
        }
        #endregion

        /// <summary>
        /// Starts a hold-off. With CanUpdate false and StartWait true, each later CheckStartWait
        /// call counts toward UpdateTimeout until the value matches or the count runs out.
        /// </summary>
        public void DelayUpdate()
        {
            UpdateCnt = 0;
            StartWait = true;
            CanUpdate = false;
        }

        #region BcBase Functions

        [Browsable(false)]
        [DefaultValue(0)]
        [Category("Config Information")]
        public int No
        {
            get { return m_No; }
            set { m_No = value; }
        }

        [Browsable(false)]
        public bool ParentIsFm()
        {
            // True when the control sits straight on a ScreenFm, or when it has no WinForms parent
            // but a page form was found for it (as with alpha controls drawn by the form).
            return (((this.Parent == null) && (ParentFm != null)) || ((this.Parent as ScreenFm) != null));
        }

        virtual public void DoAnimation()
        {
            return;
        }

        virtual public void UpdateAnimation()
        {
            
        }

        virtual public void FirstTimeUpdateBand()
        { 
        }

        virtual public void Scan_1s()
        {
        }

        virtual public void Scan_100ms()
        {
        }

        /// <summary>
        /// Registers the control in its page's 1 s or 100 ms scan list, which presumably drives
        /// Scan_1s or Scan_100ms. Any other interval is ignored, and nothing happens when the
        /// control is not on a page form.
        /// </summary>
        public void Set_Timer(int ms)
        {
            if (ParentIsFm())
            {
                ScreenFm fm = (ScreenFm)this.ParentFm;
                if (fm != null)
                {
                    switch (ms)
                    {
                        case 1000:
                            {
                                fm.m_1sCtrls.Add(this);
                                break;
                            }
                        case 100:
                            {
                                fm.m_100msCtrls.Add(this);
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Undoes Set_Timer for the same interval. As in Set_Timer, intervals other than 1000 and
        /// 100 are ignored.
        /// </summary>
        public void Disable_Timer(int ms)
        {
            if (ParentIsFm())
            {
                ScreenFm fm = (ScreenFm)this.ParentFm;
                if (fm != null)
                {
                    if (fm != null)
                    {
                        switch (ms)
                        {
                            case 1000:
                                {
                                    fm.m_1sCtrls.Remove(this);
                                    break;
                                }
                            case 100:
                                {
                                    fm.m_100msCtrls.Remove(this);
                                    break;
                                }
                        }
                    }
                }
            }
        }

        internal void UpdateListView(ListView lv)
        {
            // Hiding and showing the list view makes it repaint.
            lv.Hide();
            lv.Show();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Flagged before the base handler runs, so mouse-down handlers can already tell that
            // the user caused this action.
            UserClick = true;
            base.OnMouseDown(e);
            this.MouseDownNotify();
        }

        public void MouseDownNotify()
        {
            if (!GlobalFunctions.ShutDownFlag)
            {
                // Skipped during shutdown. Alpha controls forward the mouse-down only when they
                // sit on a page form or have no page form at all; other controls always forward it
                // to the system MouseDown function.
                if (!IsAlpha || ParentIsFm() || ParentFm ==null)
                {
                    GlobalFunctions.CallSysFunc(this, "MouseDown", 1, null);
                }
            }
        }

        public int m_TemplateFlag
        {
            get { return t_TemplateFlag; }
            set { t_TemplateFlag = value; }
        }

        [Category("Control Property")]
        [DefaultValue(0)]
        public int SecurityLevel
        {
            get { return m_Authorization; }
            set 
            {
                if (m_Authorization != value)
                {
                    m_Authorization = value;
                    // The hook runs only when the level actually changes.
                    AuthorizationChanged();
                }
            }
        }

        public TextAlignment TextAlign
        {
            get { return m_TextAlign; }
            set 
            { 
                m_TextAlign = value;
                UpdateControl();
            }
        }

        public List<string> CJK
        {
            get { return m_Cjk; }
            set { m_Cjk = value; }
        }

        public List<string> NCJK
        {
            get { return m_NCjk; }
            set { m_NCjk = value; }
        }

        public List<string> LayoutStrs
        {
            get { return m_LayoutStrs; }
            set { m_LayoutStrs = value; }
        }

        public List<Size> LayoutSize 
        {
            get { return m_LayoutSize; }
            set { m_LayoutSize = value; }
        }

        /// <summary>
        /// Returns the top-left point at which text measured in this control's font lands inside
        /// Rect under TextAlign. For example, with Rect.Left 10, width 100 and text 40 wide,
        /// centered text starts at X = 10 + (100 - 40) / 2 = 40, left text at 12, and right text at
        /// 10 + 100 - 40 - 1 = 69.
        /// </summary>
        public Point GetAlignTextPos(Graphics g, Rectangle Rect, string Text)
        {
            int X = 0, Y = 0;
            SizeF TextRect = g.MeasureString(Text, this.Font);
            switch (TextAlign)
            {
                case TextAlignment.TopLeft:
                case TextAlignment.MiddleLeft:
                case TextAlignment.BottomLeft:
                    {
                        X = Rect.Left + 2;
                        break;
                    }
                case TextAlignment.TopCenter: 
                case TextAlignment.MiddleCenter: 
                case TextAlignment.BottomCenter:
                    {
                        X = Rect.Left + (Rect.Width - (int)TextRect.Width) / 2;
                        break;
                    }
                case TextAlignment.TopRight: 
                case TextAlignment.MiddleRight: 
                case TextAlignment.BottomRight: 
                    {
                        X = Rect.Left + Rect.Width - (int)TextRect.Width - 1;
                        break;
                    }
            }
            switch (TextAlign)
            {
                case TextAlignment.TopLeft: 
                case TextAlignment.TopCenter: 
                case TextAlignment.TopRight: 
                    {
                        Y = Rect.Top;
                        break;
                    }
                case TextAlignment.MiddleLeft: 
                case TextAlignment.MiddleCenter: 
                case TextAlignment.MiddleRight: 
                    {
                        Y = Rect.Top + (Rect.Height - (int)TextRect.Height) / 2;
                        break;
                    }
                case TextAlignment.BottomLeft: 
                case TextAlignment.BottomCenter: 
                case TextAlignment.BottomRight: 
                    {
                        Y = Rect.Top + Rect.Height - (int)TextRect.Height;
                        break;
                    }
            }
            return new Point(X, Y);
        }

        public virtual void AuthorizationChanged()
        {
        }

        internal bool CheckSecurity()
        {
            // Caches the result in Authorized as well as returning it.
            Authorized = GlobalFunctions.CheckSecurityLevel(this);
            return Authorized;
        }
        #endregion

        public List<string> StringList
        {
            get { return m_StringList; }
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            // Initialize runs only on the first parent change; later re-parenting keeps the string
            // list and the UsedByDialog flag from that first time.
            if (InitOnce)
            {
                this.Initialize();
            }
            InitOnce = false;
        }

        virtual public void Initialize()
        {
            this.InitStringList();
            // A control placed directly on a Form rather than on some other container is treated
            // as being used by a dialog.
            this.UsedByDialog = ((Parent as Form) != null);
        }

        virtual public void InitStringList()
        {
            m_StringList.Clear();
        }

        virtual public void UpdateStrings(List<string> StrLst)
        {
            this.Refresh();
        }

        public List<BindData> TagSrcList
        {
            get { return m_TagSrcLst; }
        }

        virtual public void GetTagSourceLst()
        {

        }

        /// <summary>
        /// Resolves each binding's tag source name to its index in the global tag table, writing
        /// the index back into the same BindData entry.
        /// </summary>
        internal void GetTagIndexLst(List<BindData> TagLst)
        {
            for (int i = 0; i < TagLst.Count; ++i)
            {
                TagLst[i].m_TagIdx = GlobalFunctions.GetTagIndex(TagLst[i].m_TagSource);
            }
        }

        public void InitTagSrcList()
        {
            this.GetTagSourceLst();
        }

        /// <summary>
        /// Resolves the value binding and takes its timing from the tag. With a scan rate of 5,
        /// ValueTagScanRate becomes 5 and UpdateTimeout becomes 100 / 5 = 20 ticks. When the
        /// binding does not resolve, both keep their previous values.
        /// </summary>
        public void GetTagIndex()
        {
            ValueTagIdx = GlobalFunctions.GetTagIndex(_TagBinding.TagBinding);
            if (ValueTagIdx >= 0)
            {
                ValueTagScanRate = GlobalFunctions.Tags[ValueTagIdx].m_ScanRate;
            }
            if (ValueTagIdx >= 0)
            {
                UpdateTimeout = 100 / GlobalFunctions.Tags[ValueTagIdx].m_ScanRate;
            }
        }

        /// <summary>
        /// Counts one attempt and allows an update once the values match or the count exceeds
        /// UpdateTimeout. With a timeout of 20 and no match, the 21st call returns true.
        /// </summary>
        public bool CheckCanUpdate(bool IsEqual)
        {
            UpdateCnt++;
            if (IsEqual || (UpdateCnt > UpdateTimeout))
            {
                return true;
            }
            return false;
        }

        public void CheckStartWait(bool IsEquals)
        {
            if (StartWait)
            {
                // StartWait stays set until an update is allowed, so the first call that returns
                // true ends the hold-off DelayUpdate began.
                CanUpdate = CheckCanUpdate(IsEquals);
                StartWait = (!CanUpdate);
            }
        }

        public bool IsEqual(decimal V1, decimal V2, int Dec)
        {
            // Values match when they differ by less than one unit in the Dec-th decimal place.
            // With Dec 2, 1.234 and 1.239 differ by 0.005, which is under 0.01, so they count as
            // equal.
            return (Math.Abs((double)V1 - (double)V2) < Math.Pow(10, -1 * Dec));
        }

        public void ResetOldValue()
        {
            OldValue = GlobalFunctions.NULL_DATA;
        }

        public void UpdateBindings(int UpdateCnt)
        {
            // Pushes a value only on ticks that are multiples of the scan rate: with a rate of 10,
            // ticks 0, 10, 20 and so on. String tags pass their text, and all other tag types pass
            // a double.
            if (ValueTagIdx >= 0 && ((UpdateCnt % ValueTagScanRate) == 0))
            {
                if (_TagBinding.TagType == GlobalFunctions.TagTypes.String)
                {
                    BindingValue = GlobalFunctions.Tags[ValueTagIdx].ValueString;
                }
                else
                {
                    BindingValue = GlobalFunctions.Tags[ValueTagIdx].ValueDouble;
                }
            }
        }

        public object BindingValue
        {
            set
            {
                UpdateBinding(value);
                // Cleared after the subclass update, so the next DrawLayoutText does not clip
                // alpha text against CtrlRect.
                m_DirectDraw = false;
            }
        }

        public object BindingEnable
        {
            set
            {
                // The value must be a boxed double, because the cast throws for other boxed types.
                // The control is enabled when the enable binding's bit is non-zero.
                Enabled = !(Enable_.GetBitValue((double)value) == 0);
            }
        }

        public object BindingVisible
        {
            set
            {
                // Alpha controls take visibility through AlphaControl.Visible because they are
                // drawn by the parent; other controls go through ControlVisible, which also calls
                // OnControlVisible.
                if (IsAlpha)
                {
                    (this as AlphaControl).Visible = (Visible_.GetBitValue((double)value) != 0);
                }
                else
                {
                    ControlVisible = (Visible_.GetBitValue((double)value) != 0);
                }
            }
        }

        public bool WriteDesignTimeValue
        {
            get { return m_WriteDesignTimeValue; }
            set { m_WriteDesignTimeValue = value; }
        }

        virtual public void PropertiesInited()
        {
            // Marks the properties as loaded before the font is built. The order below matters:
            // the CJK sizes are measured with the font just created, and the tag index is resolved
            // last.
            m_PropInited = true;
            CreateFont();
            _TagBinding.CheckRuntimeDigital();
            // The measured sizes replace LayoutSize only when CJK or non-CJK per-line text exists;
            // the Graphics object is created and disposed just for this measurement.
            if (CJK.Count > 0 || NCJK.Count > 0)
            {
                Graphics g = CreateGraphics();
                LayoutSize = GetLayoutSize(g);
                g.Dispose();
            }
            GetTagIndex();
        }

        virtual public void UpdatePosition()
        {
        }

        public int ChangeFont
        {
            get { return m_ChangeFont; }
            set { m_ChangeFont = value; }
        }

        virtual public void CreateFont() 
        {
            // For these types, the default Tahoma 12 drops to 11. This check runs before
            // ChangeFont can rename the font, so a non-Tahoma 12 font keeps its size.
            if ((this is AnimateBase) || (this is AlarmBlink) || (this is Table))
            {
                if (this.FontName == "Tahoma" && this.FontSize == 12)
                {
                    FontSize = 11;
                }
            }
            if (ChangeFont == 1)
            {
                FontName = "Tahoma";
            }
            // The font comes from GlobalFunctions.CreateGlobalFont rather than being built here.
            Font = GlobalFunctions.CreateGlobalFont(FontName, FontSize, FontStyle);
        }

        virtual public void InitialControl()
        {
        }

        public void _WriteDesignTimeValue()
        {
            // Writes the design-time value only for a resolved tag, and only once per tag: the
            // first control to reach a tag sets Initialed, so other controls bound to the same tag
            // skip the write.
            if (WriteDesignTimeValue)
            {
                if (ValueTagIdx >= 0)
                {
                    if (!GlobalFunctions.Tags[ValueTagIdx].Initialed)
                    {
                        GlobalFunctions.Tags[ValueTagIdx].Initialed = true;
                        WriteTag();
                    }
                }
            }
        }

        public void _UpdateTagTypes()
        {
            _TagBinding.UpdateTagType();
            _TagBinding.CheckRuntimeDigital();
        }

        virtual public void UpdateBinding(object value)
        {
        }

        public void UpdateBinding(object value, int type)
        {
            // Type 0 forwards the value to the subclass override, type 1 sets Enabled, and type 2
            // sets visibility by the same alpha/non-alpha split as BindingVisible. Types 1 and 2
            // need a boxed bool, and any other type is ignored.
            switch (type)
            {
                case 0:
                    {
                        UpdateBinding(value);
                        break;
                    }
                case 1:
                    {
                        this.Enabled = (bool)value;
                        break;
                    }
                case 2:
                    {
                        if (IsAlpha)
                        {
                            this.Visible = (bool)value;
                        }
                        else
                        {
                            this.ControlVisible = (bool)value;
                        }
                        break;
                    }
                default:
                    break;
            }
        }

        virtual public void WriteTag()
        {
        }

        /// <summary>
        /// Records the raw word for SetBitValue and, for digital controls on non-digital tags,
        /// returns only the bound bit. With TagBitNo 2 and Value 13 (binary 1101): 13 &amp; 4 = 4,
        /// shifted right by 2 gives 1. Values outside the long range are not guarded before the
        /// cast.
        /// </summary>
        public double GetBitValue(double Value)
        {
            OldTagVlaue = Value;
            if (ControlType == "Digital")
            {
                if (_TagBinding.TagType != GlobalFunctions.TagTypes.Digital)
                {
                    long ldValue = (long)Value;
                    Value = (ldValue & BitHiValue)>> TagBitNo;
                }
            }
            return Value;
        }

        /// <summary>
        /// Digital tags get a plain 1 or 0. For a bit inside a word tag, the bit is set or cleared
        /// in the word last read by GetBitValue. With an old word of 13 and TagBitNo 1, true gives
        /// 13 | 2 = 15; with TagBitNo 2, false gives 13 &amp; ~4 = 9.
        /// </summary>
        public double SetBitValue(bool Value)
        {
            double RetValue = 0;
            if (Value)
            {
                RetValue = 1;
            }
            if (ControlType == "Digital")
            {
                if (_TagBinding.TagType != GlobalFunctions.TagTypes.Digital)
                {
                    if (Value)
                    {
                        RetValue = (uint)OldTagVlaue | BitHiValue;
                    }
                    else if (!Value)
                    {
                        RetValue = (uint)OldTagVlaue & BitLoValue;
                    }
                }
            }
            return RetValue;
        }

        [Browsable(false)]
        [DefaultValue("Analog")]
        [Category("Control Property")]
        public string ControlType
        {
            get { return m_ControlType; }
            set { m_ControlType = value; }
        }

        [Browsable(false)]
        [DefaultValue("")]
        [Category("Control Property")]
        public string TagBinding
        {
            get { return m_TagSrc; }
            set { m_TagSrc = value; }
        }

        [Browsable(false)]
        [DefaultValue(0)]
        [Category("Control Property")]
        public int TagBitNo
        {
            get { return m_BitNo; }
            set
            {
                // Both masks are rebuilt from the bit number: bit 3 gives BitHiValue 8 and
                // BitLoValue 0xFFFFFFF7.
                m_BitNo = value;
                BitHiValue = (uint)1 << m_BitNo;
                BitLoValue = UInt32.MaxValue ^ BitHiValue;
            }
        }

        [Browsable(false)]
        [DefaultValue(GlobalFunctions.TagTypes.Analog)]
        [Category("Control Property")]
        public GlobalFunctions.TagTypes TagType
        {
            get { return m_TagType; }
            set { m_TagType = value; }
        }

        [Browsable(false)]
        [DefaultValue(false)]
        [Category("Control Property")]
        public bool DisplayHex
        {
            get { return m_Hex; }
            set { m_Hex = value; }
        }

        [Category("Control Property")]
        [DefaultValue(2)]
        virtual public int Decimal
        {
            get { return m_Decimal; }
            set
            {
                // The number of decimals is clamped to 0 through 5, so 7 becomes 5 and -1 becomes
                // 0; the control is then repainted.
                if (value > 5)
                {
                    m_Decimal = 5;
                }
                else if(value < 0)
                {
                    m_Decimal = 0;
                }
                else
                {
                    m_Decimal = value;
                }
                UpdateControl();
            }
        }

        [Category("Control Property")]
        [DefaultValue(false)]
        virtual public bool Rounding
        {
            get { return _Rounding; }
            set 
            { 
                _Rounding = value;
                // Alpha controls refresh at once; other controls only invalidate and repaint
                // later.
                if (IsAlpha)
                {
                    Refresh();
                }
                else
                {
                    Invalidate();
                }
            }
        }

        [Browsable(false)]
        public string TagSource
        {
            get { return m_TagSrc; }
            set { m_TagSrc = value; }
        }

        public bool IsDesignMode
        {
            get { return GlobalFunctions.DesignMode; }
        }

        protected override void OnResize(EventArgs e)
        {
            // Re-finds the page form on every resize. CtrlRect is rebuilt in page coordinates only
            // when a page form exists; otherwise the old rectangle stays.
            this.ParentFm = GlobalClass.GetPageParent(this);
            if (this.ParentFm != null)
            {
                CtrlPos = GlobalClass.GetCtrlLocation(this);
                CtrlRect = new Rectangle(CtrlPos.X, CtrlPos.Y, this.Width, this.Height);
            }
            this.Refresh();
            base.OnResize(e);
        }

        public virtual void UpdateControl()
        {
            // An alpha control paints on its page form, so the matching region of that form is
            // invalidated. With no page form, nothing is invalidated.
            if (IsAlpha)
            {
                if(ParentFm != null)
                {
                    ParentFm.Invalidate(CtrlRect);
                }
            }
            else
            {
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        internal void UpdateLayoutData(Graphics g, Rectangle rect)
        {
            // Re-wraps when something set IsLayoutChanged, or when there is text but no wrapped
            // lines yet. Otherwise the cached lines are reused, so a text change on a control that
            // already has lines must also set IsLayoutChanged.
            if (IsLayoutChanged || ((this.Text != "") && (LayoutStrs.Count == 0)))
            {
                IsLayoutChanged = false;
                LayoutStrs = LayoutText(g, Text, rect);
                LayoutSize = GetLayoutSize(g, LayoutStrs);
            }
        }

        /// <summary>
        /// Measures each wrapped line in the current font and truncates to whole pixels; the result
        /// lines up by index with Strs.
        /// </summary>
        internal List<Size> GetLayoutSize(Graphics g, List<string> Strs)
        {
            List<Size> LayoutSize = new List<Size>();
            SizeF tr;
            for (int i = 0; i < Strs.Count; i++)
            {
                tr = g.MeasureString(Strs[i], this.Font);
                LayoutSize.Add(new Size((int)tr.Width, (int)tr.Height));
            }
            return LayoutSize;
        }

        /// <summary>
        /// Gives one size per entry of LayoutStrs, padding CJK and NCJK with empty strings to
        /// match. Width is the number of CJK characters times the width of one reference CJK glyph,
        /// plus the measured non-CJK width. With a glyph 16 wide, 3 CJK characters and 20 px of
        /// other text, the line is 68 wide. Height is the taller of the two parts.
        /// </summary>
        internal List<Size> GetLayoutSize(Graphics g)
        {
            List<Size> Sizes = new List<Size>();
            SizeF tr1 = g.MeasureString("一", this.Font), tr2;
            int w = 0, h = 0;
            int SzCnt = LayoutStrs.Count;
            for (int i = 0; i < SzCnt; i++)
            {
                if (i >= NCJK.Count)
                {
                    NCJK.Add("");
                }
                if (i >= CJK.Count)
                {
                    CJK.Add("");
                }
                if (NCJK[i] == "" || NCJK[i] == null)
                {
                    tr2 = SizeF.Empty;
                }
                else
                {
                    tr2 = g.MeasureString(NCJK[i], this.Font);
                }
                if (CJK[i] == "" || CJK[i] == null)
                {
                    w = (int)tr2.Width;
                }
                else
                {
                    w = (int)(tr1.Width * (CJK[i].Length) + tr2.Width);
                }
                if (tr1.Height > tr2.Height)
                {
                    h = (int)tr1.Height;
                }
                else
                {
                    h = (int)tr2.Height;
                }
                Sizes.Add(new Size(w, h));
            }
            return Sizes;
        }

        internal void DrawLayoutText(Graphics g, TextAlignment Align, Rectangle Rect)
        {
            // Wrapped lines and sizes are refreshed first, and the error string then overrides
            // them. LayoutSizes must have at least as many entries as Strings, since both are
            // indexed together.
            UpdateLayoutData(g, Rect);
            List<string> Strings = LayoutStrs;
            List<Size> LayoutSizes = LayoutSize;
            SizeF tr;
            if (IsError)
            {
                Strings = ErrorStrs;
                if (ErrorSize.Count == 0)
                {
                    tr = g.MeasureString(ErrorStrs[0], Font);
                    ErrorSize.Add(new Size((int)tr.Width, (int)tr.Height));
                }
                LayoutSizes = ErrorSize;
            }
            if (Strings.Count == 0)
            {
                return;
            }
            float X = 0, Y = 0;
            // Block height assumes every line is as tall as the first. For middle alignment with
            // Rect.Top 0, Rect.Height 100 and three lines of height 20, drawing starts at Y = (100
            // - 60) / 2 = 20.
            float TextH = Strings.Count * LayoutSizes[0].Height;
            switch (Align)
            {
                case TextAlignment.TopLeft: 
                case TextAlignment.TopCenter: 
                case TextAlignment.TopRight:
                    {
                        Y = Rect.Top;
                        break;
                    }
                case TextAlignment.MiddleLeft: 
                case TextAlignment.MiddleCenter: 
                case TextAlignment.MiddleRight: 
                    {
                        Y = Rect.Top + (Rect.Height - TextH) / 2;
                        break;
                    }
                case TextAlignment.BottomLeft: 
                case TextAlignment.BottomCenter: 
                case TextAlignment.BottomRight: 
                    {
                        Y = Rect.Bottom - TextH;
                        break;
                    }
            }
            Size sz = Size.Empty;
            for (int i = 0; i < Strings.Count; i++)
            {
                sz = LayoutSizes[i];
                switch (Align)
                {
                    case TextAlignment.TopLeft: 
                    case TextAlignment.MiddleLeft: 
                    case TextAlignment.BottomLeft: 
                        {
                            X = Rect.Left + 2;
                            break;
                        }
                    case TextAlignment.TopCenter: 
                    case TextAlignment.MiddleCenter: 
                    case TextAlignment.BottomCenter: 
                        {
                            X = Rect.Left + (Rect.Width - sz.Width) / 2;
                            break;
                        }
                    case TextAlignment.TopRight: 
                    case TextAlignment.MiddleRight: 
                    case TextAlignment.BottomRight: 
                        {
                            X = Rect.Right - sz.Width - 1;
                            // For right-aligned italic text, the line is moved left by half its
                            // average character width, so the slanted last glyph stays inside.
                            if (Font.Style == FontStyle.Italic)
                            {
                                X -= sz.Width / Strings[i].Length / 2;
                            }
                            break;
                        }
                }
                // A line wider than the rectangle would start left of it; it is pinned to the left
                // edge plus 2 instead.
                if (X < Rect.Left)
                {
                    X = Rect.Left + 2;
                }
                if (IsAlpha)
                {
                    // During direct drawing, an alpha line that leaves the control's page
                    // rectangle stops the loop, and the lines after it are not drawn.
                    if (this.m_DirectDraw)
                    {
                        if (!CtrlRect.Contains(new Rectangle((int)X, (int)Y, sz.Width, sz.Height)))
                        {
                            IsStrOutOfRect = true;
                            break;
                        }
                    }
                }
                // The brush for the current fore color comes from GlobalFunctions.GetBrush for
                // each line.
                m_ForeBrush = GlobalFunctions.GetBrush(ForeColor);
                g.DrawString(Strings[i], Font, m_ForeBrush, X, Y);
                Y += sz.Height;
            }
            // After an overrun, direct drawing is switched off and the control refreshes, so the
            // next paint skips the clipping check above.
            if (IsStrOutOfRect)
            {
                IsStrOutOfRect = false;
                m_DirectDraw = false;
                Refresh();
            }
        }

        /// <summary>
        /// Splits the text at CRLF, then cuts each piece into chunks that fit the rectangle width,
        /// taking chunks off the front until the piece is used up. An empty piece, such as the one
        /// after a trailing CRLF, yields no line.
        /// </summary>
        internal List<string> LayoutText(Graphics g, string text, Rectangle rect)
        {
            int StartT;
            StartT = Environment.TickCount;
            List<string> Strs1 = LayoutTextBase1(g, text, rect);
            List<string> Strs = new List<string>();
            string temp1 = "", temp2 = "";
            for (int i = 0; i < Strs1.Count; i++)
            {
                temp1 = Strs1[i];
                while (temp1 != "")
                {
                    temp2 = LayoutTextBase2(g, temp1, rect);
                    Strs.Add(temp2);
                    temp1 = temp1.Remove(0, temp2.Length);
                }
            }
            int EndT = Environment.TickCount;
            return Strs;
        }

        /// <summary>
        /// Splits on CRLF only. The text "a\r\nb\r\n" gives "a", "b" and a final empty string, and
        /// text without CRLF comes back as a single entry.
        /// </summary>
        internal List<string> LayoutTextBase1(Graphics g, string text, Rectangle rect)
        {
            List<string> Strs = new List<string>();
            int ps = 0;
            string SourceText = text;
            if (SourceText.IndexOf("\r\n") >= 0)
            {
                while (true)
                {
                    ps = SourceText.IndexOf("\r\n");
                    if (ps < 0)
                    {
                        break;
                    }
                    else
                    {
                        Strs.Add(SourceText.Substring(0, ps));
                        SourceText = SourceText.Remove(0, ps + 2);
                    }
                }
                Strs.Add(SourceText);
            }
            else
            {
                Strs.Add(SourceText);
            }
            return Strs;
        }

        /// <summary>
        /// Estimates how many characters fit by scaling the length by the ratio of the available
        /// width to the measured width, then backs up to the last space, keeping the space. For 30
        /// characters measuring 300 px in a 100 px rectangle, cw = 10; if the last space is at
        /// index 6, the first 7 characters are returned. At least one character is always returned,
        /// so LayoutText keeps making progress.
        /// </summary>
        internal string LayoutTextBase2(Graphics g, string text, Rectangle rect)
        {
            SizeF tr = g.MeasureString(text, Font);
            float wp;
            int len = text.Length;
            float percentW;
            int cw;
            int blankIndex = -1;
            string temp;
            wp = tr.Width;
            if (wp <= rect.Width)
            {
                return text;
            }
            len = text.Length;
            percentW = (float)rect.Width / (float)wp;
            cw = (int)(len * percentW);
            blankIndex = -1;
            if (cw == 0)
            {
                cw = 1;
            }
            temp = text.Substring(0, cw);
            blankIndex = temp.LastIndexOf(" ");
            if (blankIndex >= 0)
            {
                temp = temp.Substring(0, blankIndex + 1);
                cw = temp.Length;
            }
            return temp;
        }

        #region Public Event

        static BcBase()
        {
            ClickedTypes = new List<Type>();
            ClickedTypes.Add(typeof(Line));
            ClickedTypes.Add(typeof(Arc));
            ClickedTypes.Add(typeof(Rect));
            ClickedTypes.Add(typeof(Ellipse));
            ClickedTypes.Add(typeof(Polygon));
            ClickedTypes.Add(typeof(Table));
            ClickedTypes.Add(typeof(DigitalBox));
            ClickedTypes.Add(typeof(BarBox));
            ClickedTypes.Add(typeof(Label));
            ClickedTypes.Add(typeof(DateTimeLabel));
            ClickedTypes.Add(typeof(RealtimeTrendBox));
            ClickedTypes.Add(typeof(AlarmBanner));
            ClickedTypes.Add(typeof(AlarmBlink));
            ClickedTypes.Add(typeof(BitLamp));
            ClickedTypes.Add(typeof(WordLamp));
            ClickedTypes.Add(typeof(PictureBox));
            ClickedTypes.Add(typeof(MyPicture));
            ClickedTypes.Add(typeof(DigitalLED));
            ClickedTypes.Add(typeof(XYChart));
            ClickedTypes.Add(typeof(StandardControl));
            ClickedTypes.Add(typeof(CutawayControl));
        }

        protected override void OnClick(EventArgs e)
        {
            // Matching uses the exact runtime type, so a subclass of a listed type does not fire
            // OnClicked. The security check runs only when the type matches.
            if (ClickedTypes.Contains(this.GetType()) && CheckSecurity())
            {
                OnClicked_Base();
            }
            // For buttons and checkboxes, a failed security check returns before base.OnClick, so
            // the Click event is not raised for them.
            if ((this is MyButton) || (this is CheckBox))
            {
                if (CheckSecurity())
                {
                    DoControl();
                }
                else
                {
                    return;
                }
            }
            base.OnClick(e);
        }

        public virtual void DoControl()
        {
        }

        /// <summary>
        /// Insets a rectangle by half the line width so a stroke of that width stays inside. A
        /// width of 3 gives an inset of 1, so (0,0,100,50) becomes (1,1,97,47).
        /// </summary>
        public Rectangle GetDrawRect(float LineWidth, Rectangle Rect)
        {
            int OnePen = (int)LineWidth / 2;
            return new Rectangle(Rect.Left + OnePen, Rect.Top + OnePen, Rect.Width - 1 - 2 * OnePen, Rect.Height - 1 - 2 * OnePen);
        }

        public delegate void PressDelegate();
        public delegate void ReleaseDelegate();
        public delegate void ClickedDelegate();
        public delegate void ChangeDelegate();
        public delegate void SwitchOnDelegate();
        public delegate void SwitchOffDelegate();

        /// <summary>
        /// Combined handlers added through OnPressed. Its add and remove accessors are synchronized
        /// on the instance, as are those of the other five events below.
        /// </summary>
        PressDelegate d;
        public event PressDelegate OnPressed
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                d += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                d -= value;
            }
        }

        /// <summary>
        /// Raises OnPressed if any handler is attached and then clears the global OperateByUser
        /// flag. OnReleased_Base and OnClicked_Base follow the same pattern; with no handlers
        /// attached, the flag is left as it is.
        /// </summary>
        public void OnPressed_Base()
        {
            if (d != null)
            {
                d();
                GlobalFunctions.OperateByUser = false;
            }
        }

        ReleaseDelegate f;
        public event ReleaseDelegate OnReleased
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                f += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                f -= value;
            }
        }
        public void OnReleased_Base()
        {
            if (f != null)
            {
                f();
                GlobalFunctions.OperateByUser = false;
            }
        }

        ClickedDelegate j;
        public event ClickedDelegate OnClicked
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                j += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                j -= value;
            }
        }
        public void OnClicked_Base()
        {
            if (j != null)
            {
                j();
                GlobalFunctions.OperateByUser = false;
            }
        }

        /// <summary>
        /// Handlers of OnChanged, OnSwitchOn and OnSwitchOff are called without resetting
        /// OperateByUser, unlike the pressed, released and clicked events above.
        /// </summary>
        internal bool m_bChanged = false;
        ChangeDelegate l;
        public event ChangeDelegate OnChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                l += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                l -= value;
            }
        }
        public void OnChange_Base()
        {
            if (l != null)
            {
                l();
            }
        }

        SwitchOnDelegate m;
        public event SwitchOnDelegate OnSwitchOn
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m -= value;
            }
        }
        public void OnSwitchOn_Base()
        {
            if (m != null)
            {
                m();
            }
        }

        SwitchOffDelegate n;
        public event SwitchOffDelegate OnSwitchOff
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                n += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                n -= value;
            }
        }
        public void OnSwitchOff_Base()
        {
            if (n != null)
            {
                n();
            }
        }
        #endregion

        #region Undisplayed Properties

        [Browsable(false)]
        [DefaultValue("")]
        [Category("Mouse Action")]
        public string Pressed
        {
            get { return m_Pressed; }
            set { m_Pressed = value; }
        }

        [Browsable(false)]
        [DefaultValue("")]
        [Category("Mouse Action")]
        public string Released
        {
            get { return m_Released; }
            set { m_Released = value; }
        }

        [Browsable(false)]
        [DefaultValue("")]
        [Category("Mouse Action")]
        public string Clicked
        {
            get { return m_Clicked; }
            set { m_Clicked = value; }
        }

        [Browsable(false)]
        [DefaultValue("")]
        [Category("Mouse Action")]
        public string Changed
        {
            get { return m_Changed; }
            set { m_Changed = value; }
        }

        [Browsable(false)]
        [DefaultValue("")]
        [Category("Control Property")]
        public string SwitchOn
        {
            get { return m_SwitchOn; }
            set { m_SwitchOn = value; }
        }

        [Browsable(false)]
        [DefaultValue("")]
        [Category("Control Property")]
        public string SwitchOff
        {
            get { return m_SwitchOff; }
            set { m_SwitchOff = value; }
        }

        [Category("Control Property")]
        [DefaultValue("")]
        [Browsable(false)]
        public string __Visible
        {
            get { return m_Visible; }
            set { m_Visible = value; }
        }

        [Category("Control Property")]
        [DefaultValue("")]
        [Browsable(false)]
        public string _Enable
        {
            get { return m_Enable; }
            set { m_Enable = value; }
        }
        #endregion

        public virtual void DrawButtonFrame(Graphics g)
        {
        }

        public virtual void SetBandsCtrl()
        {
        }

        [Browsable(false)]
        [Category("Control Property")]
        [DefaultValue(true)]
        public bool ControlVisible
        {
            get { return base.Visible; }
            // Sets WinForms visibility and then lets subclasses react through OnControlVisible.
            set 
            { 
                base.Visible = value;
                OnControlVisible(value);
            }
        }

        public virtual void OnControlVisible(bool flg)
        {

        }

        /// <summary>
        /// Forces DrawLayoutText to re-wrap the text on its next call; UpdateLayoutData clears it
        /// after re-wrapping.
        /// </summary>
        internal bool IsLayoutChanged = false;
        public bool _IsDrawingBase = false;
        public bool _IsPictureBox = false;
        public bool _IsBarBox = false;
        public bool _IsAlphaControl = false;
        public bool _IsScale = false;
        public bool _IsTextBox = false;
        public bool _IsComboBox = false;
        public bool _IsNumericUpDown = false;

        #region Animation Properties

        private bool _bclock;
        [Browsable(false)]
        public bool BCLock
        {
            get { return this._bclock; }
            set { this._bclock = value; }
        }

        virtual public void DrawInternal(Graphics gx)
        { 
        }

        virtual public bool HitTest(int x, int y)
        {
            return false;
        }

        private int _frameCnt;
        public int FrameCnt
        {
            get { return this._frameCnt; }
            set { this._frameCnt = value; }
        }

        public Point _Location
        {
            get { return base.Location; }
            set { base.Location = value; }
        }

        public string _Name
        {
            get { return base.Name; }
            set { base.Name = value; }
        }

        public bool _Visible
        {
            get { return base.Visible; }
            // Sets base visibility first, then passes the value on: alpha controls get it through
            // AlphaControl.Visible, and the others through ControlVisible, which sets base
            // visibility again and calls OnControlVisible.
            set 
            { 
                base.Visible = value;
                if (IsAlpha)
                {
                    (this as AlphaControl).Visible = value;
                }
                else
                {
                    this.ControlVisible = value;
                }
            }
        }

        public bool Enable
        {
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }

        public Color Back_Color
        {
            get { return BackColor; }
            set { BackColor = value; }
        }

        public Color Fore_Color
        {
            get { return ForeColor; }
            set { ForeColor = value; }
        }

        [DefaultValue("ControlFore")]
        [Category("Appearance")]
        public override Color ForeColor
        {
            get { return base.ForeColor; }
            // Alpha controls refresh at once, since they paint through their parent; others
            // invalidate.
            set 
            {
                base.ForeColor = value;
                if (IsAlpha)
                {
                    this.Refresh();
                }
                else
                {
                    Invalidate();
                }
            }
        }

        public string _Text
        {
            get { return Text; }
            set { Text = value; }
        }

        public MySize _Size
        {
            // Converts between the WinForms Size and MySize through width and height only.
            get { return new MySize(Size.Width, Size.Height); }
            set { Size = new Size(value.Width, value.Height); }
        }
        #endregion

        #region BindingClass Properties

        [Category("Control Property")]
        public BindingClass Enable_
        {
            get { return m_Enable_; }
            set 
            { 
                // Whatever object is assigned is marked digital, since enable state is always read
                // as a single bit.
                m_Enable_ = value;
                m_Enable_.IsDigital = true; 
            }
        }

        [Category("Control Property")]
        public BindingClass Visible_
        {
            get { return m_Visible_; }
            set 
            { 
                m_Visible_ = value;
                m_Visible_.IsDigital = true; 
            }
        }

        [Category("Control Property")]
        public BindingClass _TagBinding
        {
            get { return m_TagBinding; }
            set 
            { 
                // IsDigital follows ControlType at the moment of assignment, so ControlType must
                // be set before the binding is assigned. The binding also gets a back-reference to
                // this control.
                m_TagBinding = value;
                m_TagBinding.IsDigital = (ControlType == "Digital");
                m_TagBinding.Ctrl = this;
            }
        }
        #endregion
    }
}
