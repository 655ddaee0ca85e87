/*
 * A password-change dialog that writes a hashed new password and a validity day into one row of a
 * shared security DataTable. The caller sets UserIdx and OldPassword before showing it. On load
 * the form clears the fields, applies localized texts and, when OldPassword is empty, hides the
 * old-password box, shows a message and disables itself. OK checks the old password, then requires
 * the new and confirm entries to match. Closing re-enables the owner and sets NoDialog back to 1,
 * undoing the 0 that Load set.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Timers;
using System.Security.Cryptography;
namespace Process
{
	public class ChangePassword : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label tPassword;
		private System.Windows.Forms.Label tNew;
		private System.Windows.Forms.Label tConfirm;
		private System.Windows.Forms.Button btOK;
		private System.Windows.Forms.Button btCancel;

		protected override void Dispose( bool disposing )
		{
			if(disposing)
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
			this.tPassword = new System.Windows.Forms.Label();
			this.tNew = new System.Windows.Forms.Label();
			this.tConfirm = new System.Windows.Forms.Label();
			this.btOK = new System.Windows.Forms.Button();
			this.btCancel = new System.Windows.Forms.Button();
			this.vOldPassword = new ControlsLib.TextBox();
			this.vNewPassword = new ControlsLib.TextBox();
			this.vConfirm = new ControlsLib.TextBox();
			this.SuspendLayout();
			// 
			// tPassword
			// 
			this.tPassword.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.tPassword.Location = new System.Drawing.Point(9, 26);
			this.tPassword.Name = "tPassword";
			this.tPassword.Size = new System.Drawing.Size(107, 23);
			this.tPassword.Text = "Password";
			this.tPassword.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// tNew
			// 
			this.tNew.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.tNew.Location = new System.Drawing.Point(9, 82);
			this.tNew.Name = "tNew";
			this.tNew.Size = new System.Drawing.Size(107, 20);
			this.tNew.Text = "New";
			this.tNew.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// tConfirm
			// 
			this.tConfirm.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.tConfirm.Location = new System.Drawing.Point(9, 138);
			this.tConfirm.Name = "tConfirm";
			this.tConfirm.Size = new System.Drawing.Size(107, 20);
			this.tConfirm.Text = "Confirm";
			this.tConfirm.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// btOK
			// 
			this.btOK.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.btOK.Location = new System.Drawing.Point(23, 188);
			this.btOK.Name = "btOK";
			this.btOK.Size = new System.Drawing.Size(106, 40);
			this.btOK.TabIndex = 6;
			this.btOK.Text = "OK";
			this.btOK.Click += new System.EventHandler(this.button1_Click);
			// 
			// btCancel
			// 
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btCancel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.btCancel.Location = new System.Drawing.Point(144, 188);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new System.Drawing.Size(104, 40);
			this.btCancel.TabIndex = 7;
			this.btCancel.Text = "Cancel";
			this.btCancel.Click += new System.EventHandler(this.button2_Click);
			// 
			// vOldPassword
			// 
			this.vOldPassword.BackColor = System.Drawing.Color.White;
			this.vOldPassword.Decimal = ((byte)(2));
			this.vOldPassword.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.vOldPassword.IsAlpha = false;
			this.vOldPassword.Location = new System.Drawing.Point(122, 26);
			this.vOldPassword.Name = "vOldPassword";
			this.vOldPassword.PasswordChar = '*';
			this.vOldPassword.Size = new System.Drawing.Size(114, 34);
			this.vOldPassword.TabIndex = 3;
			this.vOldPassword.TextAlignRight = false;
			this.vOldPassword.MouseDown += new System.Windows.Forms.MouseEventHandler(this.vOldPassword_MouseDown);
			// 
			// vNewPassword
			// 
			this.vNewPassword.BackColor = System.Drawing.Color.White;
			this.vNewPassword.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.vNewPassword.IsAlpha = false;
			this.vNewPassword.Location = new System.Drawing.Point(122, 82);
			this.vNewPassword.Name = "vNewPassword";
			this.vNewPassword.PasswordChar = '*';
			this.vNewPassword.Size = new System.Drawing.Size(114, 32);
			this.vNewPassword.TabIndex = 4;
			this.vNewPassword.TextAlignRight = false;
			this.vNewPassword.MouseDown += new System.Windows.Forms.MouseEventHandler(this.vOldPassword_MouseDown);
			// 
			// vConfirm
			// 
			this.vConfirm.BackColor = System.Drawing.Color.White;
			this.vConfirm.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.vConfirm.IsAlpha = false;
			this.vConfirm.Location = new System.Drawing.Point(122, 135);
			this.vConfirm.Name = "vConfirm";
			this.vConfirm.PasswordChar = '*';
			this.vConfirm.Size = new System.Drawing.Size(114, 30);
			this.vConfirm.TabIndex = 5;
			this.vConfirm.TextAlignRight = false;
			this.vConfirm.MouseDown += new System.Windows.Forms.MouseEventHandler(this.vOldPassword_MouseDown);
			// 
			// ChangePassword
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(268, 247);
			this.Controls.Add(this.vOldPassword);
			this.Controls.Add(this.vNewPassword);
			this.Controls.Add(this.vConfirm);
			this.Controls.Add(this.btCancel);
			this.Controls.Add(this.btOK);
			this.Controls.Add(this.tConfirm);
			this.Controls.Add(this.tNew);
			this.Controls.Add(this.tPassword);
			this.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ChangePassword";
			this.Text = "Change Password";
			this.Deactivate += new System.EventHandler(this.ChangePassword_Deactivate);
			this.Load += new System.EventHandler(this.ChangePassword_Load);
			this.Closed += new System.EventHandler(this.ChangePassword_Closed);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ChangePassword_MouseDown);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.ChangePassword_Closing);
			this.ResumeLayout(false);

		}
		#endregion
		private Form MainForm;
		public int UserIdx = 0;
		public string OldPassword = "";
		public string NewPassword = "";
		public ControlsLib.TextBox vOldPassword;
		private ControlsLib.TextBox vNewPassword;
		private ControlsLib.TextBox vConfirm;
		private System.Data.DataTable securityTable;
		private string TempStr;
		/// <summary>
		/// The table is the caller's object, so OK edits its rows in place. Decimal is reset to 0
		/// here, replacing the 2 that InitializeComponent gives vOldPassword.
		/// </summary>
		public ChangePassword(System.Windows.Forms.Form mainForm, DataTable SecurityTable)
		{
			InitializeComponent();
			this.securityTable = SecurityTable;
			this.MainForm = mainForm;
			vOldPassword.Decimal = 0;
			vNewPassword.Decimal = 0;
			vConfirm.Decimal = 0;
		}
		
		private void ChangePassword_Load(object sender, System.EventArgs e)
		{
			DataStore.GlobalFunctions.NoDialog = 0;
			this.Owner = Core.myCore.loginForm;
			// Centers the dialog on MainForm: a MainForm at Left 0 and Width 800 with this
			// 268-wide dialog gives Left (800-268)/2 = 266.
			this.Left = MainForm.Left + (MainForm.Width - this.Width) / 2;
			this.Top = MainForm.Top + (MainForm.Height - this.Height) / 2;
			vOldPassword.Text = "";
			vNewPassword.Text = "";
			vConfirm.Text = "";
			if(Core.IsCE)
			{
				ControlsLib.GlobalFunctions.m_MainForm.TopMost = true;
			}
			
			this.Text = Core.CoreLanguageStrings[1];
			tPassword.Text = Core.CoreLanguageStrings[3];
			tNew.Text = Core.CoreLanguageStrings[7];
			tConfirm.Text = Core.CoreLanguageStrings[8];
			btOK.Text = ControlsLib.GlobalFunctions.Term_OK;
			btCancel.Text = ControlsLib.GlobalFunctions.Term_Cancel;

			// An empty OldPassword means there is nothing to verify, and button1_Click skips the
			// check in the same case.
			if(OldPassword == "")
			{
				vOldPassword.ControlVisible = false;
				TempStr = Core.CoreLanguageStrings[5];
				nMessageBox T1 = new nMessageBox(TempStr, tPassword.Text, ControlsLib.GlobalFunctions.Term_OK, "", this, "");
				T1.Show();
				this.Enabled = false;
			}
			else
			{
				vOldPassword.ControlVisible = true;
			}
		}
		private void button1_Click(object sender, System.EventArgs e)
		{
			Core.myCore.LCDTimeReset();
			// The check runs only when OldPassword is non-empty, so a blank stored password
			// accepts any old-password entry.
			if(OldPassword != "" && !Core.PasswordMatches(OldPassword, vOldPassword.Text))
			{
				vOldPassword.Text = "";
				TempStr = Core.CoreLanguageStrings[6];
				nMessageBox T1 = new nMessageBox(TempStr, tPassword.Text, ControlsLib.GlobalFunctions.Term_OK, "", this, "");
				T1.Show();
				this.Enabled = false;
			}
			else if(vNewPassword.Text == vConfirm.Text)
			{
				DialogResult = DialogResult.OK;
				NewPassword = vNewPassword.Text;
				// Only the hash goes into the table, while NewPassword keeps the plain text for
				// the caller. UserIdx must be a valid row index, or Rows throws.
				securityTable.Rows[UserIdx]["Password"] = Core.HashPassword(NewPassword);

                int day = Core.WichDay();

				// Stores the value Core.WichDay returns in the same row as the new hash.
				securityTable.Rows[UserIdx]["DaysOfValidity"] = day;
				this.Close();
			}
			else
			{
				// Both entries are cleared so the user retypes the pair together.
				vNewPassword.Text = vConfirm.Text = "";
				TempStr = Core.CoreLanguageStrings[10];
				nMessageBox T1 = new nMessageBox(TempStr, tPassword.Text, ControlsLib.GlobalFunctions.Term_OK, "", this, "");
				T1.Show();
				this.Enabled = false;
			}
		}
		private void button2_Click(object sender, System.EventArgs e)
		{
			Core.myCore.LCDTimeReset();
			this.Close();
		}
		private void ChangePassword_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Core.myCore.LCDTimeReset();
		}
		private void vOldPassword_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Core.myCore.LCDTimeReset();
		}

		private void ChangePassword_Deactivate(object sender, System.EventArgs e)
		{
		}
		/// <summary>
		/// This runs on every close, OK or Cancel, so the owner is always re-enabled and NoDialog
		/// is set back to 1.
		/// </summary>
		private void ChangePassword_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(this.Owner != null)
			{
				this.Owner.Enabled = true;
			}
			DataStore.GlobalFunctions.NoDialog = 1;
		}

		/// <summary>
		/// After the dialog closes, activates the form that holds ActivePage.
		/// </summary>
		private void ChangePassword_Closed(object sender, System.EventArgs e)
		{
			((Form)ControlsLib.GlobalFunctions.ActivePage.Parent).Activate();
		}
	}
}
