using System;
using System.Drawing;
using System.Windows.Forms;

namespace ControlsLib
{
	/// <summary>
	/// Touch text keypad, the text counterpart of NumericDlg: a line of text above rows of keys
	/// (digits, letters, space, Caps, BS, cursor keys, Clr), OK and Cancel. TextBox.GetTextFromDlg
	/// sets DlgPos, PasswordChar, First and Result, shows it and reads Result after OK.
	/// It is a NumericDlg with its keys laid out again and the letter keys added; OK takes any text.
	/// </summary>
	public class SetTextDlg : NumericDlg
	{
		private Button BtnCaps;
		private Button BtnSpace;
		/// <summary>
		/// The character keys, letters shown in upper case until Caps is pressed.
		/// </summary>
		private Button[] CharBtns;
		private bool m_Upper = true;

		static readonly string[] KeyRows = { "1234567890", "QWERTYUIOP", "ASDFGHJKL-", "ZXCVBNM.,_" };
		const int KeyW = 46, KeyH = 44, Gap = 3, LeftEdge = 10, TopEdge = 46;

		public SetTextDlg()
		{
			this.SuspendLayout();
			this.textBox1.Location = new Point(LeftEdge, 11);
			this.textBox1.Width = 10 * (KeyW + Gap) - Gap;

			CharBtns = new Button[40];
			for (int n = 0; n < CharBtns.Length; n++)
			{
				string key = KeyRows[n / 10][n % 10].ToString();
				// NumericDlg's digit, "." and "-" keys keep their text and take their places here.
				CharBtns[n] = PlaceKey(Array.Find(Btns, b => b.Text == key) ?? NewKey(key), n % 10, n / 10, 1);
			}
			// Btns[3], [7], [11], [15], [16] and [17] are NumericDlg's BS, <--, -->, Clr, OK and Cancel.
			BtnCaps = PlaceKey(NewKey("Caps"), 0, 4, 2);
			BtnSpace = PlaceKey(NewKey("Space"), 2, 4, 3);
			PlaceKey(Btns[7], 5, 4, 1);
			PlaceKey(Btns[11], 6, 4, 1);
			PlaceKey(Btns[3], 7, 4, 1);
			PlaceKey(Btns[15], 8, 4, 2);
			PlaceKey(Btns[16], 0, 5, 5);
			PlaceKey(Btns[17], 5, 5, 5);

			this.ClientSize = new Size(2 * LeftEdge + 10 * (KeyW + Gap) - Gap, TopEdge + 6 * (KeyH + Gap) + 4);
			this.Name = "SetTextDlg";
			this.ResumeLayout(false);
			GlobalFunctions.CenterWindow(this);
		}

		/// <summary>
		/// A new key set up as NumericDlg sets up its keys.
		/// </summary>
		private Button NewKey(string text)
		{
			Button btn = new Button();
			btn.Font = Btns[0].Font;
			btn.Text = text;
			btn.TabStop = false;
			btn.BackColor = System.Drawing.SystemColors.Control;
			btn.Timing = new TimingData(true, 100, false, 0);
			btn.ButtonClicked += new Button.MyClickDelegate(SetTextDlg_ButtonClicked);
			btn.IsAlpha = false;
			btn.m_PropInited = true;
			this.Controls.Add(btn);
			return btn;
		}

		/// <summary>
		/// Puts a key span columns wide at grid cell (col, row).
		/// </summary>
		private Button PlaceKey(Button btn, int col, int row, int span)
		{
			btn.Location = new Point(LeftEdge + col * (KeyW + Gap), TopEdge + row * (KeyH + Gap));
			btn.Size = new Size(span * (KeyW + Gap) - Gap, KeyH);
			return btn;
		}

		public char PasswordChar
		{
			get { return textBox1.PasswordChar; }
			set { textBox1.PasswordChar = value; }
		}

		protected override void OkBtn_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
		}

		private void SetTextDlg_ButtonClicked(Control sender)
		{
			if (sender == BtnSpace)
			{
				GlobalFunctions.KeyInString(textBox1, " ");
				return;
			}
			if (sender == BtnCaps)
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
			NumericDlg_ButtonClicked(sender);
		}
	}
}
