using System;
using System.Drawing;
using System.Windows.Forms;

namespace ControlsLib
{
	/// <summary>
	/// Touch text keypad, the text counterpart of NumericDlg: a line of text above rows of keys
	/// (digits, letters, space, Caps, BS, cursor keys, Clr), OK and Cancel. TextBox.GetTextFromDlg
	/// sets DlgPos, PasswordChar, First and Result, shows it and reads Result after OK.
	/// </summary>
	public class SetTextDlg : DataStore.DlgBase
	{
		private System.ComponentModel.IContainer components;

		private TextAlignment m_DlgPos = TextAlignment.MiddleCenter;
		private System.Windows.Forms.TextBox textBox1;
		private Button OkBtn;
		private Button CancelBtn;
		private Button BtnBS;
		private Button BtnB;
		private Button BtnF;
		private Button BtnClr;
		private Button BtnCaps;
		private Button BtnSpace;
		/// <summary>
		/// The character keys, letters shown in upper case until Caps is pressed.
		/// </summary>
		private Button[] CharBtns;
		private bool m_Upper = true;
		public bool First = true;

		static readonly string[] KeyRows = { "1234567890", "QWERTYUIOP", "ASDFGHJKL-", "ZXCVBNM.,_" };
		const int KeyW = 46, KeyH = 44, Gap = 3, LeftEdge = 10, TopEdge = 46;

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		public SetTextDlg()
		{
			components = new System.ComponentModel.Container();
			this.SuspendLayout();
			Font KeyFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);

			this.textBox1 = new System.Windows.Forms.TextBox();
			this.textBox1.Font = KeyFont;
			this.textBox1.Location = new Point(LeftEdge, 11);
			this.textBox1.Size = new Size(10 * (KeyW + Gap) - Gap, 26);
			this.Controls.Add(this.textBox1);

			CharBtns = new Button[40];
			int n = 0;
			for (int r = 0; r < KeyRows.Length; r++)
			{
				for (int c = 0; c < KeyRows[r].Length; c++)
				{
					CharBtns[n] = NewKey(KeyRows[r][c].ToString(), c, r, 1, KeyFont);
					n++;
				}
			}
			BtnCaps = NewKey("Caps", 0, 4, 2, KeyFont);
			BtnSpace = NewKey("Space", 2, 4, 3, KeyFont);
			BtnB = NewKey("<--", 5, 4, 1, KeyFont);
			BtnF = NewKey("-->", 6, 4, 1, KeyFont);
			BtnBS = NewKey("BS", 7, 4, 1, KeyFont);
			BtnClr = NewKey("Clr", 8, 4, 2, KeyFont);
			OkBtn = NewKey("OK", 0, 5, 5, KeyFont);
			CancelBtn = NewKey("Cancel", 5, 5, 5, KeyFont);
			// OK and Cancel close through their Click handlers, the other keys edit the text.
			OkBtn.ButtonClicked -= new Button.MyClickDelegate(SetTextDlg_ButtonClicked);
			CancelBtn.ButtonClicked -= new Button.MyClickDelegate(SetTextDlg_ButtonClicked);
			this.OkBtn.Click += new EventHandler(OkBtn_Click);
			this.CancelBtn.Click += new EventHandler(CancelBtn_Click);

			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new Size(2 * LeftEdge + 10 * (KeyW + Gap) - Gap, TopEdge + 6 * (KeyH + Gap) + 4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SetTextDlg";
			this.Text = "Input";
			this.ResumeLayout(false);

			GlobalFunctions.CenterWindow(this);
			this.TopMost = true;
			m_BtnCancel = this.CancelBtn;
		}

		/// <summary>
		/// A key span columns wide at grid cell (col, row), built like NumericDlg's keys.
		/// </summary>
		private Button NewKey(string text, int col, int row, int span, Font font)
		{
			Button btn = new Button();
			btn.Font = font;
			btn.Text = text;
			btn.TabStop = false;
			btn.Location = new Point(LeftEdge + col * (KeyW + Gap), TopEdge + row * (KeyH + Gap));
			btn.Size = new Size(span * (KeyW + Gap) - Gap, KeyH);
			btn.BackColor = System.Drawing.SystemColors.Control;
			btn.Timing = new TimingData(true, 100, false, 0);
			btn.ButtonClicked += new Button.MyClickDelegate(SetTextDlg_ButtonClicked);
			btn.IsAlpha = false;
			btn.m_PropInited = true;
			this.Controls.Add(btn);
			return btn;
		}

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
				m_DlgPos = value;
				GlobalFunctions.CenterWindow(this, m_DlgPos);
				m_MiddleCenter = (m_DlgPos == TextAlignment.MiddleCenter);
				UpdateLanguage();
			}
		}

		public char PasswordChar
		{
			get { return textBox1.PasswordChar; }
			set { textBox1.PasswordChar = value; }
		}

		private void OkBtn_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
		}

		private void CancelBtn_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		private void SetTextDlg_ButtonClicked(Control sender)
		{
			Button button = sender as Button;
			if (button == null)
				return;
			if (button == BtnClr)
			{
				Result = "";
				return;
			}
			if (button == BtnBS)
			{
				GlobalFunctions.KeyInString(textBox1, "\b");
				return;
			}
			if (button == BtnB)
			{
				SelectedIdx--;
				return;
			}
			if (button == BtnF)
			{
				SelectedIdx++;
				return;
			}
			if (button == BtnSpace)
			{
				GlobalFunctions.KeyInString(textBox1, " ");
				return;
			}
			if (button == BtnCaps)
			{
				// Caps switches the letter keys between upper and lower case.
				m_Upper = !m_Upper;
				for (int i = 0; i < CharBtns.Length; i++)
				{
					CharBtns[i].Text = m_Upper ? CharBtns[i].Text.ToUpper() : CharBtns[i].Text.ToLower();
				}
				textBox1.Focus();
				return;
			}
			GlobalFunctions.KeyInString(textBox1, button.Text);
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
				// Only the first assignment selects all the text, as in NumericDlg.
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
				return textBox1.SelectionStart;
			}
			set
			{
				if (value >= 0)
					textBox1.SelectionStart = value;
				textBox1.Focus();
			}
		}
	}
}
