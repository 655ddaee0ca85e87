/*
 * A numeric spin box built on the library's TextBox. Two child buttons step Value down or up by
 * Increment and auto-repeat every 100 ms while held. Value only accepts numbers inside the
 * inherited Minimum..Maximum range, records a pending change in m_bChanged and reformats Text.
 * Pressing a button clears CanUpdate and CanWrite so bound-tag updates and tag writes pause while
 * it is held. Releasing it sets CanWrite, so the next click handled afterwards writes the tag once
 * through WriteTag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ControlsLib
{
	public class NumericUpDown : TextBox
	{
		public delegate void ValueChangedDelegate(int value);
		public event ValueChangedDelegate ValueChanged;
		/// <summary>
		/// Step used by both buttons; defaults to 1 and is not range-checked.
		/// </summary>
		private double m_Inc = 1;
		MyButton1 m_BtnUp;
		MyButton1 m_BtnDn;
		/// <summary>
		/// Set on button release and cleared on press and after each write, so the repeated clicks
		/// of a held button change Value without writing the tag.
		/// </summary>
		bool CanWrite = false;

		public NumericUpDown()
		{
			InitializeComponent();
			// With _IsTextBox false, TextBox's Text setter skips OnChange_Base; changes are
			// reported from m_bChanged instead.
			_IsTextBox = false;
			_IsNumericUpDown = true;
			m_BtnUp = new MyButton1();
			m_BtnUp.Timing.AutoRepeat = true;
			m_BtnUp.Timing.Interval = 100;
			m_BtnUp.ShowSelect = false;
			m_BtnUp.IsUpBtn = true;
			m_BtnUp.BackColor = SystemColors.Control;
			m_BtnDn = new MyButton1();
			m_BtnDn.Timing.AutoRepeat = true;
			m_BtnDn.Timing.Interval = 100;
			m_BtnDn.ShowSelect = false;
			m_BtnDn.IsDnBtn = true;
			m_BtnDn.BackColor = SystemColors.Control;
			Controls.Add(m_BtnUp);
			Controls.Add(m_BtnDn);
			m_BtnUp.ButtonClicked += new Button.MyClickDelegate(m_BtnUp_ButtonClicked);
			m_BtnUp.MouseDown += new MouseEventHandler(m_Btn_MouseDown);
			m_BtnUp.MouseUp += new MouseEventHandler(m_Btn_MouseUp);
			m_BtnDn.ButtonClicked += new Button.MyClickDelegate(m_BtnDn_ButtonClicked);
			m_BtnDn.MouseDown += new MouseEventHandler(m_Btn_MouseDown);
			m_BtnDn.MouseUp += new MouseEventHandler(m_Btn_MouseUp);
			Value = 0;
		}
		void m_Btn_MouseDown(object sender, MouseEventArgs e)
		{
			UpdateCnt = 0;
			CanUpdate = false;
			CanWrite = false;
			StartWait = false;
		}
		void m_Btn_MouseUp(object sender, MouseEventArgs e)
		{
			UpdateCnt = 0;
			StartWait = true;
			CanWrite = true;
		}
		/// <summary>
		/// Clicks are ignored while CheckSecurity fails, but focus still returns to the control.
		/// </summary>
		void m_BtnDn_ButtonClicked(Control sender)
		{
			UserClick = true;
			if (CheckSecurity())
			{
				// A result below Minimum is rejected by the Value setter rather than clamped: with
				// Minimum 0, Value 0.5 and Increment 1, the result -0.5 leaves Value at 0.5.
				Value -= Increment;
				if (Value >= Minimum && Value < Increment)
				{
					if (Value + 0.00000000000000001 >= Increment)
						Value += 0.00000000000000001;
				}
				if (CanWrite)
				{
					CanWrite = false;
					WriteTag();
				}
			}
			Focus();
		}
		void m_BtnUp_ButtonClicked(Control sender)
		{
			UserClick = true;
			if (CheckSecurity())
			{
				// A result above Maximum is likewise dropped: Maximum 10, Value 9.5, Increment 1
				// gives 10.5, so Value stays 9.5.
				Value += Increment;
				if (CanWrite)
				{
					CanWrite = false;
					WriteTag();
				}
			}
			Focus();
		}
		public override void AuthorizationChanged()
		{
			// The buttons get the control's level before the base reacts, so they follow the same
			// authorization.
			m_BtnUp.SecurityLevel = SecurityLevel;
			m_BtnDn.SecurityLevel = SecurityLevel;
			base.AuthorizationChanged();
		}
		public override void InitialControl()
		{
			_WriteDesignTimeValue();
		}
		public override void UpdateBinding(object value)
		{
			// value must be a boxed double, because unboxing any other type throws
			// InvalidCastException.
			if (CanUpdate)
			{
				// Tag values go through fValue, so out-of-range values are clamped instead of
				// ignored.
				fValue = (double)value; 
			} 
			else
			{
				CheckStartWait(Value == (double)value);
			}
			// Reports a change made by the Value setter once, then clears the flag.
			if (m_bChanged)
			{
				m_bChanged = false;
				OnChange_Base();
			}
		}
		public double fValue
		{
			get
			{
				return (double)Value;
			}
			set
			{
				// Clamps to the range: with Minimum 0 and Maximum 100, 150 becomes 100 and -5
				// becomes 0.
				if (value >= Maximum)
				{
					Value = Maximum;
				}
				else if (value <= Minimum)
				{
					Value = Minimum;
				}
				else
					Value = value;
			}
		}
		[Category("Behavior")]
		public override int Decimal
		{
			get
			{
				return base.Decimal;
			}
			set
			{
				base.Decimal = value;
				// Reformats the display for the new number of decimals; the current value is kept.
				Text = GlobalFunctions.GetTrendValue(m_Value, Decimal, Rounding);
			}
		}
		public override void WriteTag()
		{
			// A bound tag receives the current Value and m_bChanged stays set; only an unbound
			// control reports the change here.
			if (_TagBinding.TagBinding != "")
			{
				GlobalFunctions.CallSysFunc(this, "WriteTag", _TagBinding.TagBinding, fValue);
			}
			if (_TagBinding.TagBinding == "")
				if (m_bChanged)
				{
					m_bChanged = false;
					OnChange_Base();
				}
		}
		private double m_Value;
		[Category("Behavior")]
		public double Value
		{
			get
			{
				return m_Value;
			}
			set
			{
				// Equal or out-of-range values are silently ignored; use fValue to clamp.
				if ( value >= Minimum && value <= Maximum && m_Value != value )
				{
					m_Value = value;
					// Clearing UserClick before Text is assigned keeps TextBox's Text setter from
					// calling WriteTag on every step.
					if (UserClick)
					{
						UserClick = false;
					}
					m_bChanged = true;
					Text = GlobalFunctions.GetTrendValue(m_Value, Decimal, Rounding);
				}
			}
		}
		[Category("Appearance"), 
		 Editor(typeof(GlobalFunctions.MyLabelTextUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				// Any non-numeric string is shown as "0".
				if (!GlobalFunctions.IsNumber(value))
					value = "0";
				if (base.Text != value)
					base.Text = value;
			}
		}
		[Category("Behavior")]
		public double Increment
		{
			get
			{
				return m_Inc;
			}
			set
			{
				m_Inc = value;
			}
		}
		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
		}
		public override void Draw(Graphics gx)
		{
			// The buttons are drawn after the base so they sit over the text area.
			base.Draw(gx);
			m_BtnUp.DrawInternal(gx);
			m_BtnDn.DrawInternal(gx);
		}
		public override void PropertiesInited()
		{
			base.PropertiesInited();
			UpdatePosition();
		}
		public override void UpdatePosition()
		{
			// The base first sets ClientRect to Height - 4 tall, so each button is a square of
			// that side. Example: Width 100, Height 24 gives 20x20 buttons, up at x 58, down at
			// 78, and an edit box 56 wide.
			base.UpdatePosition();
			m_BtnUp.Height = ClientRect.Height;
			m_BtnUp.Width = m_BtnUp.Height;
			m_BtnDn.Size = m_BtnUp.Size;
			TextBox1.Width = Width - m_BtnUp.Width - m_BtnDn.Width - 4;
			m_BtnUp.Location = new Point(ClientRectangle.Right - 2 - (m_BtnUp.Width * 2), ClientRectangle.Top + 2);
			m_BtnDn.Location = new Point(m_BtnUp.Right, m_BtnUp.Top);
			int x = CtrlPos.X;
			int y = CtrlPos.Y;
			if (!IsAlpha)
				ClientRect = new Rectangle(2, 2, m_BtnUp.Left, Height - 4);
			else
				ClientRect = new Rectangle(x + 2, y + 2, m_BtnUp.Left, Height - 4);
			Text = GlobalFunctions.GetTrendValue(m_Value, Decimal, Rounding);
			// Covers the buttons to the control's bottom-right corner, so OnMouseDown clears
			// ClientClicked for presses inside it.
			BtnsRect = new Rectangle(m_BtnUp.CtrlPos.X, m_BtnUp.CtrlPos.Y, 
				CtrlRect.Right - m_BtnUp.CtrlPos.X, CtrlRect.Bottom - m_BtnUp.CtrlPos.Y);
		}
		private Rectangle BtnsRect;
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
		}
		protected override void OnMouseDown(MouseEventArgs e)
		{
			ClientClicked = !BtnsRect.Contains(new Point(e.X, e.Y));
			base.OnMouseDown(e);
		}
		#region コンポーネント デザイナで生成されたコード 
		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private System.ComponentModel.IContainer components;
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if( components != null )
					components.Dispose();
				// Dropping subscribers and unhooking button handlers lets the buttons be disposed
				// without calling back into this control.
				ValueChanged = null;
				if (m_BtnUp != null)
				{
					m_BtnUp.ButtonClicked -= new Button.MyClickDelegate(m_BtnUp_ButtonClicked);
					m_BtnUp.MouseDown -= new MouseEventHandler(m_Btn_MouseDown);
					m_BtnUp.MouseUp -= new MouseEventHandler(m_Btn_MouseUp);
					m_BtnUp.Dispose();
					m_BtnUp = null;
				}
				if (m_BtnDn != null)
				{
					m_BtnDn.ButtonClicked -= new Button.MyClickDelegate(m_BtnDn_ButtonClicked);
					m_BtnDn.MouseDown -= new MouseEventHandler(m_Btn_MouseDown);
					m_BtnDn.MouseUp -= new MouseEventHandler(m_Btn_MouseUp);
					m_BtnDn.Dispose();
					m_BtnDn = null;
				}
			}
			base.Dispose( disposing );
		}
	}
}
