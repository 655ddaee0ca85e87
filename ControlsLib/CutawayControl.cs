/*
 * Wraps a cutaway tank symbol so a screen can bind it to a tag, draw it and route clicks to it.
 * GetTagIndex resolves ValueTagIdx from _TagBinding. UpdateBindings then reads that tag's double
 * value at the tag's scan rate and passes it through BindingValue to UpdateBinding, which sets the
 * fill level or the discrete bands depending on AnimationMode. Clicks arrive through the parent
 * form's Click event. They reach OnClick only when the last HitTest marked this control and
 * AlphaControl.HitControl is this control. Redraws invalidate the owning form's area instead of
 * painting the control directly.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.ComponentModel;

using SymbolFactoryNetEngine;


namespace ControlsLib
{
	/// <summary>
	/// Cutaway Representation of a Tank
	/// </summary>
	public partial class CutawayControl : SymbolFactoryDotNet.CutawayControl,ITemplate 
	{
		public delegate void ClickedDelegate();

		#region Consts
		public int ValueTagIdx = -1;
		#endregion
		
		#region Data members
		int m_Authorization;
		#endregion

		public virtual int SecurityLevel
		{
			get{return m_Authorization;}
			set
			{
				if(m_Authorization != value)
					m_Authorization = value;
			}
		}

		/// <summary>
		/// Screen form whose area is invalidated for redraws; Refresh and Location do nothing to
		/// the screen while it is null.
		/// </summary>
		public ScreenFm ParentFm;
		
		private string m_TagSrc = "";
		public string TagBinding{get{return m_TagSrc;}set{m_TagSrc = value;}}
		
		internal ScreenFm PageFm;

		internal List<BindData> m_TagSrcLst = new List<BindData>();
		
		/// <summary>
		/// Set by Dispose; Parent_Click checks it because the handler is not detached from the
		/// parent when the control is disposed.
		/// </summary>
		private bool IsDisposed;
		
		public	int t_TemplateFlag;
		public int m_TemplateFlag{get{return t_TemplateFlag;}set{t_TemplateFlag = value;}}
		
		#region Public Methods 
		public void GetTagSourceLst()
		{
		}

		public void InitTagSrcList()
		{
			GetTagSourceLst();
		}

		private void GetTagIndexLst(List<BindData> TagLst)
		{
			for(int i=0;i<TagLst.Count;i++)
			{
				TagLst[i].m_TagIdx = GlobalFunctions.GetTagIndex(TagLst[i].m_TagSource);
			}
		}
		#endregion

		#region Control methods override
		protected override void  OnParentChanged(EventArgs e)
		{
			if(ParentFm == null)
				ParentFm = GlobalClass.GetPageParent(this);
			
			if(base.Parent == null)
				return;

			// Removing before adding keeps a single subscription when the parent changes more than
			// once.
			base.Parent.Click -= new System.EventHandler(Parent_Click);
			base.Parent.Click += new System.EventHandler(Parent_Click);
		}
		private bool CtrlHit;
		private void Parent_Click(object sender, EventArgs e)
		{
			if(IsDisposed) return;

			// CtrlHit holds the result of the most recent HitTest call, so a click only counts if
			// that test hit this control's bounds.
			if(Visible == false || Enabled == false || CtrlHit == false)
			{
				return;
			}
			
			if(AlphaControl.HitControl == this)
			{
				OnClick(e);
			}
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);

			if(Parent != null)
			{
				ParentFm = GlobalClass.GetPageParent(this);
			}
		}
		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
		}

		#endregion

		#region ITemplate Methods
		
		private	string m_ControlType = "Analog";
		public string ControlType{get{return m_ControlType;}set{m_ControlType = value;}}
		
		//ITemplate Methods
		public void SetParent(ScreenFm Fm)
		{
			ParentFm = Fm;
			ParentFm.Click -= new System.EventHandler(Parent_Click);
			ParentFm.Click += new System.EventHandler(Parent_Click);
			
			// Also stores the form in the inherited m_ParentFm field.
			m_ParentFm = ParentFm;
		}
		
		public void SetBandsCtrl()
		{
			return;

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
		#endregion

		#region Public Functions

		public void UpdateTagTypes()
		{
			_TagBinding.UpdateTagType();
		}
		public void GetTagIndex()
		{
			ValueTagIdx = GlobalFunctions.GetTagIndex(_TagBinding.TagBinding);
		}
		public void UpdateBindings(int UpdateCnt)
		{
			// The value is only pushed on update counts that are a multiple of the tag's scan
			// rate. For example, a scan rate of 5 updates on counts 0, 5, 10 and so on.
			if(ValueTagIdx >= 0)
			if(UpdateCnt%GlobalFunctions.Tags[ValueTagIdx].m_ScanRate==0)
				BindingValue = GlobalFunctions.Tags[ValueTagIdx].ValueDouble;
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
				// The value must be a boxed double; the control is enabled when the Enable_
				// binding's bit value is nonzero.
				Enabled = !(Enable_.GetBitValue((double)value) == 0);
			}
		}
		public object BindingVisible
		{
			set
			{
				// The visibility binding only takes effect while the control is drawn by its
				// parent (IsAlpha).
				if(IsAlpha == true)
					Visible = !(Visible_.GetBitValue((double)value) == 0);
			}
		}
		
		public void UpdateBinding(object value)
		{
			// Level is always set first; the two fill modes below then add their own mode-specific
			// value.
			this.Level = (double)value;
			if(this.AnimationMode == AnimationModeOptions.AnalogIntegerColorFill)
			{
				// The integer fill mode also takes the value truncated to short and skips the
				// discrete bands.
				this.LevelInt = (short)(double)value;
				return;
			}
			
			if(this.AnimationMode == AnimationModeOptions.DiscreteColorFill)
			{
				UpdateDiscreteBands((long)(double)value);
			}
		}

		public void UpdateDiscreteBands(long value )
		{
			// Val stays 1, so each pass tests the current lowest bit and then shifts the value
			// right. For example, value 6 (binary 110) over three bands gives false, true, false:
			// bit 0 is clear, bit 1 sets Found, and bit 2 is ignored.
			long Val = 1;
			bool Found = false;
			for(int i=0;i<this.BandsCollection.Count;i++)
			{
				// Bands after the first set bit are cleared.
				this.BandsCollection[i].DiscreteValue = !Found && (value & Val) == 1 ;
				if (BandsCollection[i].DiscreteValue)
				{
					Found = true;
				}
				value = value >> 1;
			}
		}
		#endregion

		#region binding and interfaces
		public List<BindData> TagSrcList
		{
			get{return m_TagSrcLst;}
		}

		#endregion

		#region Data members
		private bool _visible = true;
		#endregion
		
		#region Public Properites
		/// <summary>
		/// Hides the base Visible; this flag is what the bindings and blinking read, while the real
		/// window stays hidden under IsAlpha.
		/// </summary>
		public new bool Visible
		{
			get{return this._visible;}
			set
			{
				// An unchanged value returns early so the parent is not invalidated for nothing.
				if (_visible ==value)
				{
					return;
				}
				_visible = value;
				Refresh();
			}
		}
		
		private BindingClass m_Enable_ = new BindingClass(true);
		public BindingClass Enable_
		{
			get{return m_Enable_;}
			set
			{
				m_Enable_ = value;
				m_Enable_.IsDigital = true;
			}
		}
		private BindingClass m_Visible_ = new BindingClass(true);
		public BindingClass Visible_
		{
			get{return m_Visible_;}
			set
			{
				m_Visible_ = value;
				m_Visible_.IsDigital = true;
			}
		}
		private BindingClass m_TagBinding = new BindingClass(false);
		public BindingClass _TagBinding
		{
			get{return m_TagBinding;}
			set
			{
				m_TagBinding = value;
				m_TagBinding.IsDigital = ControlType == "Digital";
			}
		}

		private string m_Visible = ""; public string __Visible{get{return m_Visible;}set{m_Visible=value;}}
		private string m_Enable = ""; public string _Enable{get{return m_Enable;}set{m_Enable=value;}}

		private	bool _isalpha = true;
		public bool IsAlpha
		{
			get{return _isalpha;}
			set
			{
				_isalpha = value;
				// While IsAlpha is true the real window is hidden and the parent paints the symbol
				// through DrawInternal.
				base.Visible = !_isalpha;
			}
		}

		public	int Left
		{
			get{return base.Left;}
			set
			{
				base.Left = value;
				Refresh();
			}
		}
		public	int Top
		{
			get{return base.Top;}
			set
			{
				base.Top = value;
				Refresh();
			}
		}
		/// <summary>
		/// Recall Function Refresh to Redraw only part the Control
		/// </summary>
		private Rectangle OldBounds;
		
		public	Point Location
		{
			get{return base.Location;}
			set
			{
				// The old bounds are captured before the move so the parent repaints the area the
				// control leaves.
				OldBounds = new Rectangle(base.Bounds.X,base.Bounds.Y,base.Bounds.Width,base.Bounds.Height);
				base.Location = new Point(value.X,value.Y);
				if(ParentFm != null)
					ParentFm.Invalidate(OldBounds);
			}
		}
		/// <summary>
		/// Invalidates only the control's rectangle on the screen form; nothing happens when
		/// ParentFm is null.
		/// </summary>
		public	override void Refresh()
		{
			if(ParentFm != null)
				ParentFm.Invalidate(this.Bounds);
		}

		private string m_GroupName = "";
		public string GroupName{get{return m_GroupName;}set{m_GroupName = value;}}

		public	void DrawInternal(Graphics gx)
		{
			AlphaDraw(gx);
		}

		public bool HitTest(int x,int y)
		{
			// A hit also raises the global HitTest flag, which this method never clears.
			CtrlHit = this.Bounds.Contains(x,y);
			if(CtrlHit)
				GlobalFunctions.HitTest = true;
			return CtrlHit;
		}

		private	bool _bclock = false;
		public bool BCLock{get{return _bclock;}set{_bclock = value;}}
		
		public new MySize _Size     
		{
			get
			{
				Size s = base.Size;
				return new MySize(s.Width,base.Size.Height);
			}
			set  
			{
				base.Size =  new Size(value.Width,value.Height);
			}	
		}	
		public new int Width
		{
			get{return base.Width;}
			// Width and Height go through Size so their changes get the same invalidation.
			set{Size =  new Size(value,Height);}
		}
		public new int Height
		{
			get{return base.Height;}
			set{Size =  new Size(Width,value);}
		}
		public	new Size Size
		{
			get{return base.Size;}
			set
			{
				OldBounds = new Rectangle(Left,Top,Width,Height);
				// Refreshing before and after the resize invalidates both areas. For example,
				// shrinking from 100x100 to 50x50 still repaints the uncovered 100x100 area.
				Refresh();
				base.Size =  new Size(value.Width,value.Height);
				Refresh();
			}
		}
		public string _Name
		{
			get{return base.Name;}
			set{base.Name = value;}
		}
		public new Point _Location
		{
			get{return base.Location;}
			set{base.Location = value;}
		}
		public new bool _Visible 
		{
			get{return Visible;}
			set{Visible = value;}
		}
		public new bool Enable
		{
			get{return base.Enabled;}
			set{base.Enabled = value;}
		}
		
		string m_Clicked = "";public string Clicked{get{return m_Clicked;}set{m_Clicked=value;}}
		public event ClickedDelegate OnClicked = null;

		/// <summary>
		/// The OnClicked handlers run only if the security check passes; OperateByUser is reset
		/// after they run.
		/// </summary>
		public void OnClicked_Base()
			{if(GlobalFunctions.CheckSecurityLevel(this)==true)
				{	if(OnClicked != null)
					{
					OnClicked();
					}
					GlobalFunctions.OperateByUser=false;
				}
			}
		protected override void OnClick(EventArgs e)
		{
			base.OnClick (e);
			// The "MouseDown" system function runs before the security-checked click handlers.
			GlobalFunctions.CallSysFunc(this,"MouseDown",1,null);
			OnClicked_Base();
		}
		
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required by the Forms Designer
		/// </summary>
		private System.ComponentModel.IContainer components;

		public CutawayControl()
		{
			InitializeComponent();

			// Starts in parent-drawn mode, which hides the underlying window.
			IsAlpha = true;
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();

			TabStop = false;
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
				// Dropping the binding objects makes any later binding setter call fail with a
				// null reference.
				if(m_Enable_ != null)
					m_Enable_ = null;
				
				if(m_Visible_ != null)
					m_Visible_ = null;
				
				if(m_TagBinding != null)
					m_TagBinding = null;
				
				GC.SuppressFinalize(this);
				IsDisposed = true;
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
