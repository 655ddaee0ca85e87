/*
 * A framed text field that paints its own text and overlays a borderless MyTextBox (TextBox1) for
 * typing, or opens a soft-keyboard dialog when SoftKeyboardEnable is set. Entered text reaches
 * Text, or NumericUpDown.Value, through EnterData, and the Text setter calls WriteTag when
 * UserClick is set. WriteTag sends string text, or numbers within Minimum..Maximum, to the bound
 * tag. Tag values come back through UpdateBinding, which drops them while Editing, applies them
 * only when CanUpdate and clamps numbers. GlobalFunctions.FocusedControl records which instance
 * shows focus, so ShowFocus can make the previous one hide its edit box and repaint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace ControlsLib
{
	public class TextBox : BcGeneral
	{
		private bool m_TextAlignRight = true;
		/// <summary>
		/// Default range of ±1e10, checked by WriteTag and UpdateBinding and by the subclass's
		/// Value setter.
		/// </summary>
		internal double m_Max = 1e10;
		internal double m_Min = -1e10;
		private bool m_SoftKeyboardEnable = true;
		private TextAlignment m_KeyboardAlign = TextAlignment.MiddleCenter;
		/// <summary>
		/// Text drawing area: local at (2,2), or offset by CtrlPos when IsAlpha.
		/// </summary>
		internal Rectangle ClientRect = Rectangle.Empty;
		/// <summary>
		/// NumericUpDown sets this false for presses on its buttons.
		/// </summary>
		internal bool ClientClicked = true;

		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;
		private StringFormat sf;
		/// <summary>
		/// Placed in the parent's control collection rather than inside this control, so its
		/// location is in parent coordinates.
		/// </summary>
		internal MyTextBox TextBox1;
		/// <summary>
		/// (char)0 means no masking; ShowText and the dialogs read it.
		/// </summary>
		private char m_PswChr = (char)0;
		private NumericUpDown TmpCtrl = null;
		private Brush BackBr;
		private Brush ForeBr;

		public TextBox()
		{
			// この呼び出しはデザイナで必要です。
			InitializeComponent();
			_IsTextBox = true;

			sf = new StringFormat();
			sf.LineAlignment = StringAlignment.Near;
			sf.Alignment = StringAlignment.Near;
			sf.FormatFlags = StringFormatFlags.NoWrap;
			this.BackColor = Color.White;

			TextBox1 = new MyTextBox();
			TextBox1.BorderStyle = BorderStyle.None;
			TextBox1.Location = new Point(2, 2);
			TextBox1.Resize += new EventHandler(this.TextBox1_Resize);
			TextBox1.KeyDown += new KeyEventHandler(this.TextBox1_KeyDown);
			TextBox1.TextChanged += new EventHandler(this.TextBox1_TextChanged);
			TextBox1.MouseDown += new EventHandler(this.TextBox1_MouseDown);
			TextBox1.LostFocus += new EventHandler(TextBox1_LostFocus);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
				if( sf != null )
				{
					sf.Dispose();
					sf = null;
				}
			}
			base.Dispose( disposing );
		}

		#region コンポーネント デザイナで生成されたコード 
		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

		public override void Initialize()
		{
			base.Initialize();
			// With IsAlpha the edit box stays hidden and the text is only painted.
			this.TextBox1.Visible = !IsAlpha;
		}

		private void TextBox1_Resize(object sender, EventArgs e)
		{
			// Keeps a 2 px frame above and below the edit box.
			Height = TextBox1.Height + 4;
		}

		public override void SetParent(ScreenFm Fm)
		{
			// The font is created before Font is copied to TextBox1 in the overload below.
			CreateFont();
			base.SetParent(Fm);
			SetParent(Fm.Controls);
		}
		public void SetParent(Control.ControlCollection Ctrls)
		{
			// With the soft keyboard on, the edit box is never added, so input goes through
			// dialogs only.
			if (!SoftKeyboardEnable)
			{
				Ctrls.Add(TextBox1);
			}
			Point p = Location;
			Point pp = TextBox1.Location;
			// Adds the control's location to the box's current offset: a control at (50,30) with
			// the box at (2,2) puts it at (52,32).
			TextBox1.Location = new Point(p.X + pp.X, p.Y + pp.Y);
			TextBox1.Font = Font;
			TextBox1.BringToFront();
		}
		public override void OnControlVisible(bool flg)
		{
		    if (TextBox1 != null)
			{
				TextBox1.Visible = flg;
			}
		}
		[Category("Behavior")]
		public bool TextAlignRight
		{
			get
			{
				return m_TextAlignRight;
			}
			set
			{
				m_TextAlignRight = value;
				UpdateControl();
				if (m_TextAlignRight)
				{
					TextBox1.TextAlign = HorizontalAlignment.Right;
				}
				else
				{
					TextBox1.TextAlign = HorizontalAlignment.Left;
				}
			}
		}

		[Category("Behavior")]
		public char PasswordChar
		{
			get
			{
				return m_PswChr;
			}
			set
			{
				m_PswChr = value;
				TextBox1.PasswordChar = m_PswChr;
			}
		}
		[Category("Behavior")]
		public double Maximum
		{
			get
			{
				return m_Max;
			}
			set
			{
				m_Max = value;
				// Lowering Maximum below a numeric Text pulls the display down. Text "120" with
				// Maximum 100 becomes 100, through Value for NumericUpDown and as formatted Text
				// otherwise.
				if (GlobalFunctions.IsNumber(Text))
				{
					if (Double.Parse(Text) > m_Max)
					{
						TmpCtrl = this as NumericUpDown;
						if (TmpCtrl != null)
						{
							TmpCtrl.Value = m_Max;
						}
						else
						{
							Text = GlobalFunctions.GetTrendValue(m_Max, Decimal, Rounding);
						}
					}
				}
			}
		}
		[Category("Behavior")]
		public double Minimum
		{
			get
			{
				return m_Min;
			}
			set
			{
				m_Min = value;
				// Mirrors Maximum: a numeric Text below the new Minimum is raised to it.
				if (GlobalFunctions.IsNumber(Text))
				{
					if (Double.Parse(Text) < m_Min)
					{
						TmpCtrl = this as NumericUpDown;
						if (TmpCtrl != null)
						{
							TmpCtrl.Value = m_Min;
						}
						else
						{
							Text = GlobalFunctions.GetTrendValue(m_Min, Decimal, Rounding);
						}
					}
				}
			}
		}
		[Category("Behavior")]
		public bool SoftKeyboardEnable
		{
			get
			{
				return m_SoftKeyboardEnable;
			}
			set
			{
				m_SoftKeyboardEnable = value;
			}
		}
		[Category("Behavior")]
		public TextAlignment KeyboardAlign
		{
			get
			{
				return m_KeyboardAlign;
			}
			set
			{
				m_KeyboardAlign = value;
			}
		}
		public void SelectNextControl()
		{
			if (ParentIsFm())
			{
				ParentFm.SelectNextControl(this);
			}
		}
		public static string GetTextFromDlg(string Text, char PswChar)
		{
			return GetTextFromDlg(Text, PswChar, TextAlignment.MiddleCenter);
		}
		public static string GetTextFromDlg(string Text, char PswChar, TextAlignment pos)
		{
			// One SetTextDlg is cached and reconfigured on each call; the passed text comes back
			// unchanged unless the user presses OK.
			if (GlobalFunctions.TextDlg == null)
			{
				GlobalFunctions.TextDlg = new SetTextDlg();
			}
			SetTextDlg dlg = GlobalFunctions.TextDlg;
			dlg.DlgPos = pos;
			dlg.PasswordChar = PswChar;
			dlg.First = true;
			dlg.Result = Text;
			if (dlg.ShowDialog() == DialogResult.OK)
				Text = dlg.Result;
			return Text;
		}

		public override void WriteTag()
		{
			if (_TagBinding.TagBinding != "")
			{
				// String tags get the raw Text; other types need numeric text, and non-numeric
				// text writes nothing.
				if (_TagBinding.TagType == GlobalFunctions.TagTypes.String)
				{
					GlobalFunctions.CallSysFunc(this, "WriteTag", _TagBinding.TagBinding, Text);
					return;
				}
				else if (GlobalFunctions.IsNumber(Text))
				{
					double d = Double.Parse(Text);
					if (d >= m_Min && d <= m_Max)
						GlobalFunctions.CallSysFunc(this, "WriteTag", _TagBinding.TagBinding, d);
					else
					{
						// Out-of-range input is not written. Instead the tag's current value is
						// pushed back with CanUpdate set: with Maximum 100, typing 150 restores
						// the tag's value.
						int tgidx = GlobalFunctions.GetTagIndex(_TagBinding.TagBinding);
						CanUpdate = true;
						UpdateBinding(GlobalFunctions.Tags[tgidx].ValueDouble);
					}
					return;
				}
			}
		}
		public override void InitStringList()
		{
			base.InitStringList();
			// Only plain text boxes register their Text as a translatable string.
			if (_IsComboBox || _IsNumericUpDown)
				return;
			m_StringList.Add(Text);
		}
		public override void UpdateStrings(List<string> StrLst)
		{
			// StrLst must hold at least one entry; indexing an empty list throws
			// ArgumentOutOfRangeException.
			Text = (string)StrLst[0];
			base.UpdateStrings(StrLst);
		}
		public override void InitialControl()
		{
			_WriteDesignTimeValue();
		}
		/// <summary>
		/// Set by a key press in TextBox1 and cleared by EnterData; while set, tag updates are
		/// dropped and TextChanged does not copy into Text.
		/// </summary>
		private bool Editing = false;
		public override void UpdateBinding(object value)
		{
			if (Editing)
			{
				return;
			}
			if (CanUpdate)
			{
				if (_TagBinding.TagType == GlobalFunctions.TagTypes.String)
				{
					Text = value.ToString();
				}
				else
				{
					dbV = (double)value;
					// Numeric tag values are clamped before formatting: with Maximum 100, 130 is
					// shown as 100.
					if (dbV > m_Max)
						dbV = m_Max;
					else if (dbV < m_Min)
						dbV = m_Min;
					Text = GlobalFunctions.GetTagValue(_TagBinding.TagType, Decimal, dbV, Rounding);
				}
				return;
			}
			// Otherwise the incoming value is compared to the display, with analog values
			// formatted the same way Text is.
			if (_TagBinding.TagType != GlobalFunctions.TagTypes.Analog)
			{
				CheckStartWait(Text == value.ToString());
			}
			else
			{
				CheckStartWait(Text == GlobalFunctions.GetTagValue(_TagBinding.TagType, Decimal, value, Rounding));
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
				// Before m_PropInited is set, equal values are still applied so the initial
				// formatting and mirroring run.
				if (base.Text != value || !m_PropInited)
				{
					if (_TagBinding.TagType == GlobalFunctions.TagTypes.Analog && !(this is ComboBox))
						base.Text = GlobalFunctions.GetTrendValue(value, Decimal, Rounding);
					else
						base.Text = value;
					TextBox1.Text = base.Text;
					// A ComboBox only formats and mirrors text; it never writes the tag or raises
					// the change from here.
					if (this is ComboBox)
						return;
					// One user action writes the tag once; the flag is cleared first.
					if (UserClick)
					{
						UserClick = false;
						WriteTag();
					}
					if (_IsTextBox)
						OnChange_Base();
				}
			}
		}
		protected override void OnPaint(PaintEventArgs pe)
		{
			// OnPaint uses local coordinates, while Draw offsets by CtrlPos for painting on
			// another surface.
			ShowText(pe.Graphics, Text);
			GlobalFunctions.Draw3DFrame(pe.Graphics, new Rectangle(0, 0, Width - 1, Height - 1));
			base.OnPaint(pe);
		}
		public override void Draw(Graphics gx)
		{
			ShowText(gx, Text);
			GlobalFunctions.Draw3DFrame(gx, new Rectangle(CtrlPos.X, CtrlPos.Y, Width - 1, Height - 1));
		}
		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			// Runs PropertiesInited once a screen form or a plain Form parent is known.
			if (ParentFm != null || Parent != null && Parent is Form)
			{
				PropertiesInited();
			}
		}
		protected override void OnResize(EventArgs e)
		{
			Height = TextBox1.Height + 4;
			TextBox1.Width = Width - 4;
			base.OnResize(e);
		}
		public override void PropertiesInited()
		{
			base.PropertiesInited();
			BackBr = GlobalFunctions.GetBrush(BackColor);
			ForeBr = GlobalFunctions.GetBrush(ForeColor);
			Graphics g = CreateGraphics();
			// Height follows the font: the measured height of "123" plus 4 px of frame.
			int h = (int)g.MeasureString("123", Font).Height + 4;
			Height = h;
			g.Dispose();
			UpdatePosition();
			if (Parent != null && Parent is Form)
			{
				// SetParent adds the control's location to the edit box's offset inside it.
				TextBox1.Location = new Point(2, 2);
				SetParent(Parent.Controls);
			}
		}
		public override void UpdatePosition()
		{
			// Left and Top are converted to parent coordinates, as TextBox1 lives in the parent.
			TextBox1.Location = new Point(Left + 2, Top + 2);

			int x = CtrlPos.X;
			int y = CtrlPos.Y;
			if (!IsAlpha)
				ClientRect = new Rectangle(2, 2, Width - 4, Height - 4);
			else
				ClientRect = new Rectangle(x + 2, y + 2, Width - 4, Height - 4);
		}
		private void ShowText(Graphics g, string text)
		{
			int i, len;
			if (PasswordChar != (char)0)
			{
				len = text.Length;
				text = "";
				// Each character becomes one PasswordChar, so only the length shows.
				for (i = 0; i < len; i++)
					text += PasswordChar.ToString();
			}
			BackBr = GlobalFunctions.GetBrush(BackColor);
			if (Focused || GlobalFunctions.FocusedControl == this)
				ForeBr = GlobalFunctions.GetBrush(Color.White);
			else
				ForeBr = GlobalFunctions.GetBrush(ForeColor);
			int w = (int)g.MeasureString(text, Font).Width;
			// Italic right-aligned text is widened by half the average character width: w 60 over
			// 6 characters gives 65.
			if (TextAlignRight && Font.Style == FontStyle.Italic && text.Length > 0)
				w += w / text.Length / 2;
			// While focused, the text is drawn white on a blue block as wide as the text.
			g.FillRectangle(BackBr, ClientRect);
			if (Focused || GlobalFunctions.FocusedControl == this)
			{
				if (TextAlignRight)
					g.FillRectangle(GlobalFunctions.GetBrush(Color.Blue), new Rectangle(ClientRect.Right - w, ClientRect.Top, w, ClientRect.Height));
				else
					g.FillRectangle(GlobalFunctions.GetBrush(Color.Blue), new Rectangle(ClientRect.Left, ClientRect.Top, w, ClientRect.Height));
			}
			else if (ForeColor == Color.Transparent)
				return;
			if (TextAlignRight)
			{
				int x = ClientRect.Right - w;
				// Right-aligned text wider than the area starts at the left edge instead of the
				// right.
				if (w > ClientRect.Width)
					x = ClientRect.Left;
				g.DrawString(text, Font, ForeBr, x, ClientRect.Top, sf);
			}
			else
			{
				g.DrawString(text, Font, ForeBr, ClientRect, sf);
			}
		}
		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			// Only controls not placed directly on a Form move focus through SetFocus.
			if (!(Parent is Form))
			{
				SetFocus();
			}
		}
		private void TextBox1_LostFocus(object sender, EventArgs e)
		{
			// While the screen form is inactive the edit is left open, so switching windows does
			// not commit it.
			if (ParentFm != null && !ParentFm.Active)
			{
				return;
			} 
			if (Text != TextBox1.Text)
				EnterData(TextBox1.Text, false);
			if (!UsedByDialog)
			{
				TextBox1.Visible = false;
			}
		}
		public void EnterData(string text)
		{
			UserClick = true;
			NumericUpDown num = this as NumericUpDown;
			if (num != null)
			{
				EnterData(num, text);
				return;
			}
			Text = text;
		}
		/// <summary>
		/// Ends editing, commits text like the public overload, optionally refocuses, then calls
		/// DelayUpdate.
		/// </summary>
		private void EnterData(string text, bool hasfocus)
		{
			Editing = false;
			UserClick = true;
			NumericUpDown num = this as NumericUpDown;
			if (num != null)
			{
				EnterData(num, text);
			}
			else
			{
				Text = text;
			}
			if (hasfocus)
				SetFocus();
			DelayUpdate();
		}
		private void EnterData(NumericUpDown num, string text)
		{
			// Non-numeric text is ignored. WriteTag dispatches to NumericUpDown, so a value
			// rejected by Value still resends the current Value.
			if (!GlobalFunctions.IsNumber(text))
				return;
			num.DelayUpdate();
			num.Value = double.Parse(text);
			WriteTag();
			return;
		}
		private void ShowFocus()
		{
			// The previously focused instance hides its edit box and repaints before this one
			// takes focus.
			TextBox cf = GlobalFunctions.FocusedControl;
			GlobalFunctions.FocusedControl = this;
			if (cf != null && cf != this)
			{
				cf.LostFocus();
				cf.Refresh();
			}
			// The edit box gets focus and selected text only when it is on the form and visible;
			// otherwise the control repaints itself to show its highlight.
			if (ParentFm != null && ParentFm.Controls.Contains(TextBox1) && TextBox1.Visible)
			{
				TextBox1.Focus();
				TextBox1.SelectAll();
			}
			else
			{
				m_DirectDraw = true;
				Refresh();
				m_DirectDraw = false;
			}
		}

		private void TextBox1_KeyDown(object sender, KeyEventArgs e)
		{
			keyDown = true;
			UserClick = true;
			Editing = true;
			// KeyValue 13 is Enter, which commits the typed text and keeps focus.
			if (e.KeyValue == 13)
			{
				EnterData(TextBox1.Text, true);
			}
		}
		private bool keyDown = false;
		private double dbV;
		private void TextBox1_TextChanged(object sender, EventArgs e)
		{
			// When a key press fails CheckSecurity, the box reverts to Text.
			if (keyDown && !CheckSecurity())
			{
				keyDown = false;
				TextBox1.Text = Text;
				return;
			}
			// Only changes made outside typing are copied into Text.
			if (!Editing)
			{
				Text = TextBox1.Text;
			}
		}

		public override void SetFocus()
		{
			ShowFocus();
		}
		public override void LostFocus()
		{
			if (!UsedByDialog)
			{
				TextBox1.Visible = false;
			}
		}
		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			Refresh();
		}
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (!UsedByDialog && !(this is ComboBox))
			{
				TextBox1.Visible = true;
			}
			ShowFocus();
			// Because && binds tighter than ||, non-IsAlpha controls always continue, and IsAlpha
			// controls only when not UsedByDialog and the press is inside the edit box.
			if (!IsAlpha || !UsedByDialog && TextBox1.Bounds.Contains(e.X, e.Y))
			{
				TextBox1_MouseDown(null, null);
			}
		}
		private void TextBox1_MouseDown(object sender, EventArgs e)
		{
			// UserClick is set so a dialog result written to Text also writes the tag.
			ShowFocus();
			UserClick = true;
			if (!CheckSecurity())
			{
				return;
			}
			ComboBox cb = this as ComboBox;
			NumericUpDown num = this as NumericUpDown;
			if (cb != null)
			{
				cb.m_Btn_ButtonClicked(null);
				return;
			}
			if (SoftKeyboardEnable)
			{
				// String tags, and digital tags on a plain text box, use the text dialog; every
				// other case uses NumericDlg limited to Minimum..Maximum.
				if (_TagBinding.TagType == GlobalFunctions.TagTypes.String || (num == null && _TagBinding.TagType == GlobalFunctions.TagTypes.Digital))
				{
					this.Text = TextBox.GetTextFromDlg(this.Text, this.PasswordChar, m_KeyboardAlign);
				}
				else
				{
					NumericDlg dlg = new NumericDlg();
					dlg.DlgPos = m_KeyboardAlign;
					dlg.First = true;
					dlg.Result = this.Text;
					dlg.SetValueRange(Minimum, Maximum);
					if (dlg.ShowDialog() == DialogResult.OK)
					{
						if (num != null)
							EnterData(num, dlg.Result);
						else
							Text = dlg.Result;
					}
				}
			}
			if (TextBox1.Focused)
			{
				ShowFocus();
			}
			// Calls DelayUpdate when the shown text and the edit box disagree.
			if (Text != TextBox1.Text)
				DelayUpdate();
		}
	}
}
