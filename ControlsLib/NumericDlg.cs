/*
 * Shows a keypad dialog for typing a number into a single text box. The constructor builds the
 * controls in InitDlg, collects the sixteen keypad keys plus OK and Cancel into Btns in grid
 * order, and wires the keys to one click handler that edits textBox1 through Result and
 * SelectedIdx. The layout methods place Btns on a four-column, five-row grid derived from the
 * client size. OK closes the dialog only when GlobalFunctions.IsNumber accepts the text, and
 * Result exposes that text.
 */
using System;
using DataStore;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using NetToolKit;

namespace ControlsLib
{
	public class NumericDlg : DataStore.DlgBase
	{
		private System.ComponentModel.IContainer components;

		
		/// <summary>
		/// Placement passed to GlobalFunctions.CenterWindow by the DlgPos setter; the constructor
		/// centres the window without it.
		/// </summary>
		private TextAlignment m_DlgPos = TextAlignment.MiddleCenter;


		#region controls
		private Button OkBtn;
		private Button CancelBtn;
		protected System.Windows.Forms.TextBox textBox1;
		#endregion

		private Button Btn7;
		private Button Btn8;
		private Button Btn9;
		private Button BtnBS;
		private Button BtnB;
		private Button Btn6;
		private Button Btn5;
		private Button Btn4;
		private Button BtnF;
		private Button Btn3;
		private Button Btn2;
		private Button Btn1;
		private Button BtnClr;
		private Button BtnSub;
		private Button BtnDot;
		private Button Btn0;

		/// <summary>
		/// Keys in grid order, four per row: 7 8 9 BS / 4 5 6 &lt;-- / 1 2 3 --&gt; / 0 . - Clr,
		/// then OK and Cancel at 16 and 17. The layout methods derive row and column from the
		/// index, so reordering entries moves buttons on screen.
		/// </summary>
		protected Button[] Btns;
		/// <summary>
		/// Set at the end of the constructor; while it is false, OnResize reruns the button layout.
		/// </summary>
		bool m_Inited = false;
		/// <summary>
		/// While true, the next Result assignment selects all the text and clears this flag; it is
		/// public, so callers can set it again.
		/// </summary>
		public bool First = true;

		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// NumericDlg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(320, 318);
			this.Name = "NumericDlg";
			this.Text = "NumericDlg";
			this.ResumeLayout(false);
		}
		#endregion

		public NumericDlg()
		{
			// InitDlg runs after InitializeComponent, so its 322 by 343 client size and "Input"
			// title replace the 320 by 318 and "NumericDlg" set first.
			InitializeComponent();
			InitDlg();
			
			Btns = new Button[18];

			Btns[0] = this.Btn7;
			Btns[1] = this.Btn8;
			Btns[2] = this.Btn9;
			Btns[3] = this.BtnBS;

			Btns[4] = this.Btn4;
			Btns[5] = this.Btn5;
			Btns[6] = this.Btn6;
			Btns[7] = this.BtnB;
			
			Btns[8] = this.Btn1;
			Btns[9] = this.Btn2;
			Btns[10] = this.Btn3;
			Btns[11] = this.BtnF;

			Btns[12] = this.Btn0;
			Btns[13] = this.BtnDot;
			Btns[14] = this.BtnSub;
			Btns[15] = this.BtnClr;
			
			Btns[16] = this.OkBtn;
			Btns[17] = this.CancelBtn;
			
			// Indices 0 to 15 share NumericDlg_ButtonClicked. OK and Cancel (16 and 17) are
			// skipped there and get Click handlers below, so they never type into the text box.
			for( int i = 0 ; i < 18 ; i++ )
			{
				Btns[i].BackColor = System.Drawing.SystemColors.Control;

				if( Btns[i] != null )
				{
					Btns[i].Timing = new TimingData(true, 100, false, 0);	

					if( i < 16 )
						Btns[i].ButtonClicked += new Button.MyClickDelegate(NumericDlg_ButtonClicked);
				}

				Btns[i].IsAlpha = false;
				Btns[i].m_PropInited = true;
			}
			
			this.OkBtn.Click += new EventHandler(OkBtn_Click);
			this.CancelBtn.Click += new EventHandler(CancelBtn_Click);
			
			// m_Inited becomes true after centring, so from here on OnResize no longer moves the
			// buttons.
			GlobalFunctions.CenterWindow(this);
			m_Inited = true;
			this.TopMost = true;
			m_BtnCancel = this.CancelBtn;
		}

		/// <summary>
		/// Only the OK and Cancel captions come from GlobalFunctions terms. The keypad labels stay
		/// fixed because the click handler inserts a key's Text into the box.
		/// </summary>
		public void UpdateLanguage()
		{
			this.OkBtn.Text = GlobalFunctions.Term_OK;
			this.CancelBtn.Text = GlobalFunctions.Term_Cancel;
		}
		public TextAlignment DlgPos
		{
			get
			{
				return m_DlgPos;
			}
			set
			{
				// Repositions the window at once, records in the inherited m_MiddleCenter whether
				// the placement is MiddleCenter, and refreshes the OK and Cancel captions.
				m_DlgPos = value;
				GlobalFunctions.CenterWindow(this, m_DlgPos);
				m_MiddleCenter = (m_DlgPos == TextAlignment.MiddleCenter);
				UpdateLanguage();
			}
		}

		public void SetValueRange(double min, double max)
		{
			// Only the caption shows the range: min 0 and max 100 give InputTerm ( RangeTerm: 0 ~
			// 100 ). OkBtn_Click checks IsNumber and not these bounds.
			Text = GlobalFunctions.InputTerm + " ( " + GlobalFunctions.RangeTerm + ": " + min.ToString() + " ~ " + max.ToString() + " )";
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
			// Runs only after Btns is filled and before the constructor sets m_Inited, because the
			// layout methods index all 18 entries. Later resizes leave positions unchanged.
			if( Btns != null && !m_Inited )
			{
				MoveBtns_H();
				MoveBtns_V();
			}
		}

		private void MoveBtns_H()
		{
			// Splits the width inside 15-pixel side margins into four columns with 3-pixel gaps.
			// With a client width of 322: 292 available, remainder 0, button width 292/4-3 = 70,
			// columns at 15, 88, 161 and 234, matching InitDlg.
			int LeftEdge = 15;
			int RightWidth = 15;

			int AvailableWidth = this.ClientSize.Width - (LeftEdge + RightWidth);
			int Cols = 4;

			int Remainder = AvailableWidth % Cols;

			int HMargin = 3;
			
			// The text box takes the full width before any remainder shift, so it stays flush with
			// the left margin.
			this.textBox1.Left = LeftEdge;
			this.textBox1.Width = AvailableWidth;

			// Leftover pixels are split between the two sides. For example, 295 available gives
			// remainder 3, so the keys start at 16 and stay 70 wide.
			if( Remainder > 0 )
			{
				LeftEdge += Remainder/2;
				RightWidth += Remainder-Remainder/2;
			}

			AvailableWidth = AvailableWidth/Cols-(HMargin);
			int j = 0;
			for( int i = 0 ; i < 18 ; i++ )
			{
				if( i < 16 )
				{
					j = i % Cols;
					
					Btns[i].Size = new Size(AvailableWidth, Btns[i].Height);

					Btns[i].Left = LeftEdge + (AvailableWidth+HMargin)*j;
				}
				else
				{
					j = i-16;
					
					// OK and Cancel each span two columns plus one gap: 70*2+3 = 143. OK lines up
					// with key 7's column, and Cancel starts one gap after OK's right edge (158+3
					// = 161).
					Btns[i].Size = new Size(AvailableWidth*2+HMargin, Btns[i].Height);

					if( j == 0 )
					{
						Btns[i].Left = Btns[0].Left;
					}
					else
					{
						Btns[i].Left = Btns[i-1].Right+HMargin;
					}
				}
			}
		}

		private void MoveBtns_V()
		{
			// Divides the height below the 44-pixel text box strip into five rows with 4-pixel
			// gaps. With a client height of 343: 343-4-44 = 295, row pitch 59, button height 55,
			// tops at 44, 103, 162, 221 and 280.
			int TopEdge = 44;
			int BottomHeight = 4;
			
			int AvailableHeight = this.ClientSize.Height - BottomHeight - TopEdge;
			int Rows = 5;
			int VMargin = 4;
			
			int Loc1 = 4;

			int Remainder = AvailableHeight % Rows;

			int VButtonMargin = 4;


			if( Remainder > 0 )
			{
				TopEdge += Remainder/2;
				BottomHeight += Remainder-Remainder/2;
			}
					
			AvailableHeight = AvailableHeight/Rows-(VButtonMargin);
			
			int j = 0;

			for( int i = 0 ; i < 18 ; i++ )
			{
				if( i < 16 )
				{
					// Dividing by 4 puts each run of four indices on one row. OK and Cancel take
					// the last row, Loc1 = 4.
					j = i / VMargin;
				}
				else
				{
					j = Loc1;
				}
				Btns[i].Top =  TopEdge + (AvailableHeight+VButtonMargin)*j;
				Btns[i].Height = AvailableHeight;
			}
		}
		protected virtual void OkBtn_Click(object sender, EventArgs e)
		{
			// Virtual, so derived dialogs can replace the check. A non-numeric entry shows
			// InvalidValueMsg and leaves DialogResult unset, so the dialog stays open.
			if( !GlobalFunctions.IsNumber(Result) )
			{
				GlobalFunctions.ShowMsg(GlobalFunctions.InvalidValueMsg, "", MessageBoxButtons.OK);
				return;
			}

			
			this.DialogResult = DialogResult.OK;
		}

		protected void CancelBtn_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		protected void NumericDlg_ButtonClicked(Control sender)
		{
			// Keys are matched by reference. Clr, BS and the two arrows act on the text box; any
			// other key inserts its own Text through KeyInString.
			Button button = sender as Button;
			
			if (button != null)
			{
				if (button == BtnClr)
				{
					// Goes through the Result setter, so it also refocuses the box and, if First
					// is still set, consumes that flag.
					Result = "";
					return;
				}

				if (button == BtnBS)
				{
					// Sends a backspace character through the same KeyInString path the digit keys
					// use.
					GlobalFunctions.KeyInString(textBox1, "\b");
					return;
				}

				if (button == BtnB)
				{
					// At position 0 this asks for -1, which the SelectedIdx setter ignores, so the
					// caret stays put.
					SelectedIdx--;
					return;
				}

				if (button == BtnF)
				{
					SelectedIdx++;
					return;
				}
				GlobalFunctions.KeyInString(textBox1, button.Text);
			}
		}
		
		public string Result
		{
			get
			{
				return textBox1.Text;
			}
			set
			{
				textBox1.Text = value;
				textBox1.Focus();

				// Only the first assignment while First is set selects everything. Later
				// assignments, including Clr, leave the selection as it is.
				if (First)
				{
					First = false;
					textBox1.SelectAll();
				}
			}
		}

		public int SelectedIdx
		{
			get
			{
				// The caret position when no text is selected.
				return textBox1.SelectionStart;
			}
			set
			{
				// Negative values are dropped. Focus returns to the text box either way.
				if (value >= 0)
					textBox1.SelectionStart = value;

				textBox1.Focus();
			}
		}

		void InitDlg()
		{
			// Creates every control at fixed coordinates equal to what the layout methods compute
			// for a 322 by 343 client area. TabStop is false on every key, so Tab moves only to
			// the text box.
			this.Btn7 = new Button();
			this.Btn8 = new Button();
			this.Btn9 = new Button();
			this.BtnBS = new Button();
			this.BtnB = new Button();
			this.Btn6 = new Button();
			this.Btn5 = new Button();
			this.Btn4 = new Button();
			this.BtnF = new Button();
			this.Btn3 = new Button();
			this.Btn2 = new Button();
			this.Btn1 = new Button();
			this.BtnClr = new Button();
			this.BtnSub = new Button();
			this.BtnDot = new Button();
			this.Btn0 = new Button();
			this.OkBtn = new Button();
			this.CancelBtn = new Button();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// Btn7
			// 
			this.Btn7.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.Btn7.Location = new System.Drawing.Point(15, 44);
			this.Btn7.Name = "Btn7";
			this.Btn7.Size = new System.Drawing.Size(70, 53);
			this.Btn7.TabIndex = 0;
			this.Btn7.TabStop = false;
			this.Btn7.Text = "7";
			// 
			// Btn8
			// 
			this.Btn8.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.Btn8.Location = new System.Drawing.Point(88, 44);
			this.Btn8.Name = "Btn8";
			this.Btn8.Size = new System.Drawing.Size(70, 53);
			this.Btn8.TabIndex = 1;
			this.Btn8.TabStop = false;
			this.Btn8.Text = "8";
			// 
			// Btn9
			// 
			this.Btn9.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.Btn9.Location = new System.Drawing.Point(161, 44);
			this.Btn9.Name = "Btn9";
			this.Btn9.Size = new System.Drawing.Size(70, 53);
			this.Btn9.TabIndex = 2;
			this.Btn9.TabStop = false;
			this.Btn9.Text = "9";
			// 
			// BtnBS
			// 
			this.BtnBS.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.BtnBS.Location = new System.Drawing.Point(234, 44);
			this.BtnBS.Name = "BtnBS";
			this.BtnBS.Size = new System.Drawing.Size(70, 53);
			this.BtnBS.TabIndex = 3;
			this.BtnBS.TabStop = false;
			this.BtnBS.Text = "BS";
			// 
			// BtnB
			// 
			this.BtnB.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.BtnB.Location = new System.Drawing.Point(234, 100);
			this.BtnB.Name = "BtnB";
			this.BtnB.Size = new System.Drawing.Size(70, 53);
			this.BtnB.TabIndex = 7;
			this.BtnB.TabStop = false;
			this.BtnB.Text = "<--";
			// 
			// Btn6
			// 
			this.Btn6.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.Btn6.Location = new System.Drawing.Point(161, 100);
			this.Btn6.Name = "Btn6";
			this.Btn6.Size = new System.Drawing.Size(70, 53);
			this.Btn6.TabIndex = 6;
			this.Btn6.TabStop = false;
			this.Btn6.Text = "6";
			// 
			// Btn5
			// 
			this.Btn5.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.Btn5.Location = new System.Drawing.Point(88, 100);
			this.Btn5.Name = "Btn5";
			this.Btn5.Size = new System.Drawing.Size(70, 53);
			this.Btn5.TabIndex = 5;
			this.Btn5.TabStop = false;
			this.Btn5.Text = "5";
			// 
			// Btn4
			// 
			this.Btn4.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.Btn4.Location = new System.Drawing.Point(15, 100);
			this.Btn4.Name = "Btn4";
			this.Btn4.Size = new System.Drawing.Size(70, 53);
			this.Btn4.TabIndex = 4;
			this.Btn4.TabStop = false;
			this.Btn4.Text = "4";
			// 
			// BtnF
			// 
			this.BtnF.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.BtnF.Location = new System.Drawing.Point(234, 157);
			this.BtnF.Name = "BtnF";
			this.BtnF.Size = new System.Drawing.Size(70, 53);
			this.BtnF.TabIndex = 11;
			this.BtnF.TabStop = false;
			this.BtnF.Text = "-->";
			// 
			// Btn3
			// 
			this.Btn3.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.Btn3.Location = new System.Drawing.Point(161, 157);
			this.Btn3.Name = "Btn3";
			this.Btn3.Size = new System.Drawing.Size(70, 53);
			this.Btn3.TabIndex = 10;
			this.Btn3.TabStop = false;
			this.Btn3.Text = "3";
			// 
			// Btn2
			// 
			this.Btn2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.Btn2.Location = new System.Drawing.Point(88, 157);
			this.Btn2.Name = "Btn2";
			this.Btn2.Size = new System.Drawing.Size(70, 53);
			this.Btn2.TabIndex = 9;
			this.Btn2.TabStop = false;
			this.Btn2.Text = "2";
			// 
			// Btn1
			// 
			this.Btn1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.Btn1.Location = new System.Drawing.Point(15, 157);
			this.Btn1.Name = "Btn1";
			this.Btn1.Size = new System.Drawing.Size(70, 53);
			this.Btn1.TabIndex = 8;
			this.Btn1.TabStop = false;
			this.Btn1.Text = "1";
			// 
			// BtnClr
			// 
			this.BtnClr.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.BtnClr.Location = new System.Drawing.Point(234, 214);
			this.BtnClr.Name = "BtnClr";
			this.BtnClr.Size = new System.Drawing.Size(70, 53);
			this.BtnClr.TabIndex = 15;
			this.BtnClr.TabStop = false;
			this.BtnClr.Text = "Clr";
			// 
			// BtnSub
			// 
			this.BtnSub.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.BtnSub.Location = new System.Drawing.Point(161, 214);
			this.BtnSub.Name = "BtnSub";
			this.BtnSub.Size = new System.Drawing.Size(70, 53);
			this.BtnSub.TabIndex = 14;
			this.BtnSub.TabStop = false;
			this.BtnSub.Text = "-";
			// 
			// BtnDot
			// 
			this.BtnDot.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.BtnDot.Location = new System.Drawing.Point(88, 214);
			this.BtnDot.Name = "BtnDot";
			this.BtnDot.Size = new System.Drawing.Size(70, 53);
			this.BtnDot.TabIndex = 13;
			this.BtnDot.TabStop = false;
			this.BtnDot.Text = ".";
			// 
			// Btn0
			// 
			this.Btn0.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.Btn0.Location = new System.Drawing.Point(15, 214);
			this.Btn0.Name = "Btn0";
			this.Btn0.Size = new System.Drawing.Size(70, 53);
			this.Btn0.TabIndex = 12;
			this.Btn0.TabStop = false;
			this.Btn0.Text = "0";
			// 
			// OkBtn
			// 
			this.OkBtn.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.OkBtn.Location = new System.Drawing.Point(15, 273);
			this.OkBtn.Name = "OkBtn";
			this.OkBtn.Size = new System.Drawing.Size(143, 53);
			this.OkBtn.TabIndex = 16;
			this.OkBtn.TabStop = false;
			this.OkBtn.Text = "OK";
			// 
			// CancelBtn
			// 
			this.CancelBtn.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.CancelBtn.Location = new System.Drawing.Point(161, 273);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(143, 53);
			this.CancelBtn.TabIndex = 17;
			this.CancelBtn.TabStop = false;
			this.CancelBtn.Text = "Cancel";
			// 
			// textBox1
			// 
			this.textBox1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.textBox1.Location = new System.Drawing.Point(15, 11);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(289, 26);
			this.textBox1.TabIndex = 18;
			// 
			// NumericDlg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(322, 343);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.CancelBtn);
			this.Controls.Add(this.OkBtn);
			this.Controls.Add(this.BtnClr);
			this.Controls.Add(this.BtnSub);
			this.Controls.Add(this.BtnDot);
			this.Controls.Add(this.Btn0);
			this.Controls.Add(this.BtnF);
			this.Controls.Add(this.Btn3);
			this.Controls.Add(this.Btn2);
			this.Controls.Add(this.Btn1);
			this.Controls.Add(this.BtnB);
			this.Controls.Add(this.Btn6);
			this.Controls.Add(this.Btn5);
			this.Controls.Add(this.Btn4);
			this.Controls.Add(this.BtnBS);
			this.Controls.Add(this.Btn9);
			this.Controls.Add(this.Btn8);
			this.Controls.Add(this.Btn7);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NumericDlg";
			this.Text = "Input";
			this.ResumeLayout(false);

		}
	}
}
