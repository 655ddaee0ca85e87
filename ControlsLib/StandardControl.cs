/*
 * A symbol control that the parent screen draws, not a window of its own. While IsAlpha is on, the
 * real window stays hidden. Repaint requests become invalidations of the control's bounds on
 * ParentFm. Clicks arrive through the parent's Click event and are passed on only when
 * AlphaControl.HitControl is this control. For live data, GetTagIndex resolves a tag index once.
 * After that, UpdateBindings is called with a running count and pushes values through BindingValue
 * into UpdateBinding, which drives the base animation according to AnimationMode. Enable and
 * visibility come from bit tests on BindingClass objects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using NetToolKit;
using SymbolFactoryNetEngine;
using SymbolFactoryDotNet;

namespace ControlsLib
{
    public class StandardControl : SymbolFactoryDotNet.StandardControl, ControlsLib.ITemplate
    {
        private string CurDir = "";
        private string ResourceFolder="";

        public delegate void ClickedDelegate();
        public virtual int SecurityLevel
        {
            get { return m_Authorization; }
            set
            {
                if (m_Authorization != value)
                    m_Authorization = value;
            }
        }

        private int m_Authorization;

        internal ScreenFm PageFm;

        public int t_TemplateFlag;

        public StandardControl()
            : base()
        {
           InitializeComponent();

            // Turning IsAlpha on hides the underlying window, so from here on the control appears
            // only when the parent screen draws it.
            IsAlpha = true;
            // The directory of the executing assembly's CodeBase is kept in CurDir.
            CurDir = System.IO.Path.GetDirectoryName(global::System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase);
            ResourceFolder = DataStore.GlobalFunctions.ResourceFolder;
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            // Smoothing is turned off and TabStop is cleared, so the hidden window is never a
            // keyboard focus stop.
            this.Smoothing = false;            
            TabStop = false;
        }

        private bool IsDisposed;
        protected override void Dispose(bool disposing)
        {
            
            
            if (disposing && (components != null))
            {
                components.Dispose();
                if (m_Enable_ != null)
                    m_Enable_ = null;
                if (m_Visible_ != null)
                    m_Visible_ = null;
                if (m_TagBinding != null)
                    m_TagBinding = null;
                // IsDisposed is set so that a Click handler left on the parent returns early
                // instead of acting on a disposed control.
                GC.SuppressFinalize(this);
                IsDisposed = true;
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

       public ScreenFm ParentFm;

       /// <summary>
       /// ParentFm is looked up only if it is not yet known. Each time the parent changes, a Click
       /// handler is added to the new parent, because the hidden window receives no clicks itself.
       /// </summary>
       protected override void OnParentChanged(EventArgs e)
        {
            if (ParentFm == null)
                ParentFm = GlobalClass.GetPageParent(this);
            if (Parent == null)
                return;
            Parent.Click += new EventHandler(Parent_Click);        
        }
        

        private void Parent_Click(object sender, EventArgs e)
        {
            if (IsDisposed)
                return;
            // Clicks are ignored while the control is hidden or disabled. This uses the Visible
            // flag declared below, not the window's own visibility.
            if (!Visible || !base.Enabled)
                return;
            // The parent's Click reaches every control subscribed to it. Only the control recorded
            // in AlphaControl.HitControl raises its own click.
            if (AlphaControl.HitControl == this)
                OnClick(e);
           
        }
        
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The parent screen is looked up again on resize, so later invalidations go to the
            // current screen.
            if (Parent != null)
                ParentFm =GlobalClass.GetPageParent(this);
        }

        string m_DebugInfo = "";
        public string DebugInfo
        {
            get
            {
                return m_DebugInfo;

            }
            set
            {
                m_DebugInfo = value;
                // Assigning DebugInfo loads the matching DebugInfo resource straight away.
                DeSerializeObject();
            }
        }

        public void DeSerializeObject()
        {
          
          Byte[] DebugData=null;

          DebugData =(byte[])(Object)ResourceManager.LoadResource(ResourceFolder ,"SymbolFactory" , this.m_DebugInfo ,"DebugInfo",typeof(Byte[]));
          // The resource bytes are decoded with Encoding.Default and wrapped in a DebugClass. If
          // the loader returns null, the existing base.DebugData stays as it is.
          if (DebugData != null)
              base.DebugData = new SymbolFactoryDotNet.DebugClass(System.Text.Encoding.Default.GetString(DebugData));
          
         
        }

        public void GetTagSourceLst()
        {
        }
        private void GetTagIndexLst(List<BindData> TagLst)
        {
            // Each BindData gets the tag index resolved from its own tag source.
            for (int i = 0; i < TagLst.Count; i++)
                TagLst[i].m_TagIdx = GlobalFunctions.GetTagIndex(TagLst[i].m_TagSource);
        }

        public int m_TemplateFlag
        {
            get { return t_TemplateFlag; }
            set { t_TemplateFlag = value; }
        }

        /// <summary>
        /// The default of -1 means no tag is resolved, and UpdateBindings then does nothing.
        /// GetTagIndex must run before updates take effect.
        /// </summary>
        public int ValueTagIdx = -1;
        public void GetTagIndex()
        {
            ValueTagIdx = GlobalFunctions.GetTagIndex(_TagBinding.TagBinding); 
        }

        public void UpdateBindings(int UpdateCnt)
        {
            // A value is pushed only on counts that divide evenly by the tag's scan rate. With a
            // scan rate of 5, counts 0, 5 and 10 update and count 7 does not. A scan rate of 0
            // makes the modulo throw DivideByZeroException.
            if (ValueTagIdx >= 0 && (UpdateCnt % GlobalFunctions.Tags[ValueTagIdx].m_ScanRate == 0))
                BindingValue = GlobalFunctions.Tags[ValueTagIdx].ValueDouble;
        }
        private string m_TagSrc = "";
        public string TagBinding
        {
            get
            {
                return m_TagSrc;
            }
            set
            {
                m_TagSrc = value;
            }
        }

        public object BindingValue
        {
            set
            {
                UpdateBinding(value);
            }
        }

        public object BindingEnable
        {
            set 
            { 
                // The value must be a boxed double, or the cast throws. Any non-zero bit result
                // enables the control.
                Enable = !(Enable_.GetBitValue((double)value)==0.0); 
            }
        }
        public object BindingVisible
        {
            set 
            {
                // Visibility binding applies only to alpha-drawn controls.
                if(IsAlpha)
                     Visible = ! (Visible_.GetBitValue((double)value)==0.0);
            }
        }

        public void UpdateBinding(object value)
        {
            // The value must be a boxed double. In integer fill mode it is truncated to a short.
            // Any other animation mode leaves the control unchanged.
            if (AnimationMode == AnimationModeOptions.AnalogColorFill)
                AnalogValue1 = (double)value;
            else if (AnimationMode == AnimationModeOptions.AnalogIntegerColorFill)
                AnalogIntValue1 = (short)(double)value;            
            else if (AnimationMode == AnimationModeOptions.DiscreteColorFill)
                UpdateDiscreteBands((long)(double)value);
        }

        public void UpdateDiscreteBands(long value)
        {
            // Bands are scanned from the lowest bit upward. Each band whose bit is clear is set
            // false, and the first band whose bit is set becomes true and ends the scan. For value
            // 4 (binary 100), bands 0 and 1 become false, band 2 becomes true, and later bands are
            // left untouched.
            long chk = 1;
            for (int i = 0; i < BandsCollection.Count; i++)
            {
                BandsCollection[i].DiscreteValue = ((value & chk) == 1);
                if (BandsCollection[i].DiscreteValue)
                    return;
                value = value >> 1;
            }
        }
        internal List<BindData> m_TagSrcLst = new List<BindData>();
        public List<BindData> TagSrcList
        {
            get
            {
                return m_TagSrcLst;
            }
        }

        public void UpdateTagTypes()
        {
            _TagBinding.UpdateTagType();
        }

        public void InitTagSrcList()
        {
            GetTagSourceLst();
        }

        private string m_ControlType = "Analog";
        public string ControlType
        {
            get
            {
                return m_ControlType;
            }
            set
            {
                 m_ControlType = value;
            }
        }

        public void SetParent(ScreenFm Fm)
        {
            ParentFm = Fm;
            // Registering the control subscribes it to the form's clicks and adds it to the form's
            // m_400msCtrls list. It also stores the form in the inherited m_ParentFm.
            ParentFm.Click +=new EventHandler(Parent_Click);
            m_ParentFm = ParentFm;
            ParentFm.m_400msCtrls.Add(this);         
        }
        public void SetBandsCtrl()
        {
        }
        public void UpdateAnimation()
        {
        }
        public void DoAnimation()
        {
            
        }
        public void FirstTimeUpdateBand()
        {                     
        }
        private bool _visible = true;
        /// <summary>
        /// This hides the base Visible property and stores only a flag. A change triggers Refresh,
        /// so the parent screen redraws the area. An unchanged value causes no repaint.
        /// </summary>
        public bool Visible
        {
            get { return _visible; }
            set
            {
                if (_visible == value)
                    return;
                _visible = value;
                this.Refresh();
            }
        }
        private string m_Visible = "";
        public  string __Visible
        {
            get
            {
                return m_Visible;
            }
            set
            {
                m_Visible = value;
            }
        }

        private string m_Enable = "";
        public string _Enable
        {
            get
            {
                return m_Enable;
            }
            set
            {
                m_Enable = value;
            }
        }

        private BindingClass m_Enable_ = new BindingClass(true);
        public BindingClass Enable_
        {
            get
            {
                return m_Enable_;
            }
            set
            {
                m_Enable_ = value;
                // Enable and visibility bindings are always forced to digital, whatever the
                // assigned object says.
                m_Enable_.IsDigital = true;
            }
        }

        private BindingClass m_Visible_ = new BindingClass(true);
        public BindingClass Visible_
        {
            get
            {
                return m_Visible_;
            }
            set
            {
                m_Visible_ = value;
                m_Visible_.IsDigital = true;
            }
        }

        private BindingClass m_TagBinding = new BindingClass(false);
        public BindingClass _TagBinding
        {
            get
            {
                return m_TagBinding;
            }
            set
            {
                m_TagBinding = value;
                // IsDigital is read from ControlType at the moment of assignment. ControlType
                // therefore has to be set before this property, or the flag follows the old type,
                // which is "Analog" by default.
                m_TagBinding.IsDigital = (ControlType == "Digital");
            }
        }       
        

        public new int Left
        {
             set 
             {
                base.Left = value;
                this.Refresh();             
             }
             get 
            { 
                return base.Left; 
            }
        }

        public new int Top
        {
            set 
            {
                base.Top = value;
                this.Refresh();             

            }
            get
            {
                return base.Top;
            }
        }
        Rectangle OldBounds ;
        public new Point Location
        {
            get 
            { 
                return base.Location;
              
            }
             set
            {
                // The old bounds are saved before the move. The screen then repaints the vacated
                // area, because the control has no window of its own to erase it.
                OldBounds = new Rectangle(this.Bounds.X,this.Bounds.Y,this.Bounds.Width,this.Bounds.Height);
                base.Location = new Point(value.X, value.Y);               
                if (ParentFm != null)    
                    ParentFm.Invalidate((Rectangle)OldBounds);
                   
            }
        }

        /// <summary>
        /// Instead of repainting a window, Refresh invalidates the control's bounds on the parent
        /// screen. With no ParentFm, it does nothing.
        /// </summary>
        public override void Refresh()
        {
            if (ParentFm != null)
                ParentFm.Invalidate(this.Bounds);
        }
        
        private bool _isalpha = true;

        public bool IsAlpha
        {
            get { return _isalpha; }
            set
            {
                _isalpha = value;
                // An alpha control keeps its real window hidden. Turning IsAlpha off shows the
                // window and lets Windows paint it normally.
                base.Visible = !_isalpha;
            }
        }
       
        private string m_GroupName="";
        public string GroupName
        {
            get
            {
                return m_GroupName;
            }
            set
            {
                m_GroupName = value;
            }

        }

        public void PropertiesInited()
        {
            // This needs ParentFm to be set, or it throws. It draws once onto a temporary Graphics
            // of the screen, then releases that Graphics.
            Graphics gx = ParentFm.CreateGraphics();
            base.AlphaDraw(gx);
            gx.Dispose();            
        }
        public void DrawInternal(Graphics gx)
        {
            base.AlphaDraw(gx);
        }

        private bool CtrlHit;
        public bool HitTest(int x, int y)
        {
            CtrlHit = this.Bounds.Contains(x, y);
            // A hit sets the global HitTest flag. A miss never clears it.
            if (CtrlHit)
                GlobalFunctions.HitTest = true;
            return CtrlHit;
        }

       
        private bool _bclock;
        public bool BCLock
        {
            get { return _bclock; }
            set { _bclock = value; }
        }


        public MySize _Size
        {
           get 
            {
                Size sz = this.Size; 
                return new MySize(sz.Width, this.Size.Height); 
            }
            set { this.Size = new System.Drawing.Size(value.Width, value.Height); }
        }
        public new int Width
        {
            get { return base.Width; }
            // Width and Height go through the Size setter below, so the old area is invalidated on
            // every change.
            set { Size = new Size(value, this.Height); }
        }
        public new int Height
        {
            get { return base.Height; }
            set { Size = new Size(this.Width, value); }
        }

        public new Size Size
        {
            get 
            { 
                return base.Size; 

            }
             set 
            {
                 // The old area is invalidated before resizing, so a shrinking control leaves no
                 // stale pixels behind.
                 OldBounds = new Rectangle(this.Left,this.Top,this.Width,this.Height);
                 if (ParentFm != null) 
                     ParentFm.Invalidate(OldBounds);
                 base.Size = new System.Drawing.Size(value.Width, value.Height);
            }
        }

         public new string _Name
        {
            get { return base.Name; }
            set { base.Name = value; }
        }
        public new Point _Location
        {
            get { return base.Location; }
            set { base.Location = value; }
        }
        public new bool _Visible
        {
            // This goes to the flag-based Visible above, not to the window's visibility.
            get { return Visible; }
            set { Visible = value; }
        }
        public bool Enable
        {
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }

        private string m_Clicked = "";       
        public string Clicked
        {
            get
            {
                return m_Clicked;
            }
            set
            {
                m_Clicked = value;
            }
        }

        public event StandardControl.ClickedDelegate OnClicked;
        public void OnClicked_Base()
        {
             // The OnClicked handlers run, and OperateByUser is reset, only when the security
             // check passes. Otherwise the click has no effect here.
             if (GlobalFunctions.CheckSecurityLevel(this))
            {
                if (this.OnClicked != null)
                    OnClicked();                
            
                 GlobalFunctions.OperateByUser = false;
            }        
        }

        protected override void OnClick(EventArgs e)
        {
                base.OnClick(e);
             
                // On every click, the "MouseDown" system function runs before the security-checked
                // OnClicked handlers.
                GlobalFunctions.CallSysFunc(this, "MouseDown", 1, null);             
                OnClicked_Base();
        }
    }
  
  
}
