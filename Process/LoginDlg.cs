/*
 * Login dialog that Core reuses from one cached instance. OK checks the typed name and password
 * with Core.FindUser, renews an expired password through ChangePassword, then calls Core.Login
 * with the password that is now valid. Change Password finds the user's row by name alone and
 * opens ChangePassword with the stored value. Both paths go through RenewPassword, where an OK
 * saves the Security table with SaveSecurityConfigFile. Every button click and every touch on the
 * form or its text boxes restarts Core's screen-saver count.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Process
{
	/// <summary>
	/// Login dialog that Core.ShowLoginDialog opens (Core.myCore.loginForm). User and password are
	/// typed on the text keypad; a password that was never set or has expired is renewed through
	/// ChangePassword before the login, and Change Password renews the named user's password.
	/// </summary>
	public class LoginDlg : DataStore.DlgBase
	{
		private System.Windows.Forms.Label tUser;
		private System.Windows.Forms.Label tPassword;
		private System.Windows.Forms.Button btOK;
		private System.Windows.Forms.Button btCancel;
		private System.Windows.Forms.Button btChange;
		private ControlsLib.TextBox vUser;
		private ControlsLib.TextBox vPassword;
		private Form MainForm;

		public LoginDlg(Form mainForm)
		{
			InitializeComponent();
			MainForm = mainForm;
			vUser._TagBinding.TagType = ControlsLib.GlobalFunctions.TagTypes.String;
			vPassword._TagBinding.TagType = ControlsLib.GlobalFunctions.TagTypes.String;
			m_BtnCancel = btCancel;
		}

		private DataTable SecurityTable
		{
			get { return ControlsLib.GlobalFunctions.RunTimeDataSet.Tables["Security"]; }
		}

		private void LoginDlg_Load(object sender, EventArgs e)
		{
			// Core.GotoPopup hosts a popup in its own Form, so that form becomes the owner and the
			// dialog stays above the popup.
			if (ControlsLib.GlobalFunctions.ActivePopup != null)
				this.Owner = (Form)ControlsLib.GlobalFunctions.ActivePopup.Parent;
			this.Left = MainForm.Left + (MainForm.Width - this.Width) / 2;
			this.Top = MainForm.Top + (MainForm.Height - this.Height) / 2;
			// ShowLoginDialog shows the same instance each time, so the fields left from the last
			// login are cleared here.
			vUser.Text = "";
			vPassword.Text = "";

			this.Text = Core.CoreLanguageStrings[0];
			tUser.Text = Core.CoreLanguageStrings[2];
			tPassword.Text = Core.CoreLanguageStrings[3];
			btChange.Text = Core.CoreLanguageStrings[1];
			btOK.Text = ControlsLib.GlobalFunctions.Term_OK;
			btCancel.Text = ControlsLib.GlobalFunctions.Term_Cancel;
		}

		private void btOK_Click(object sender, EventArgs e)
		{
			Core.myCore.LCDTimeReset();
			string password = vPassword.Text;
			int idx = Core.myCore.FindUser(vUser.Text, password);
			// FindUser gives -1 for a wrong password, so renewal is offered only after the right
			// one; a cancelled renewal returns and leaves the dialog open.
			if (idx >= 0 && Core.myCore.PasswordExpired(idx))
			{
				if (!RenewPassword(idx, "", ref password))
					return;
			}
			// After a renewal, password holds the new one from ChangePassword, and that is what
			// Login checks.
			if (Core.myCore.Login(vUser.Text, password))
			{
				DialogResult = DialogResult.OK;
				this.Close();
			}
			else
			{
				vPassword.Text = "";
				ShowMessage(Core.CoreLanguageStrings[4]);
			}
		}

		private void btChange_Click(object sender, EventArgs e)
		{
			Core.myCore.LCDTimeReset();
			DataTable dt = SecurityTable;
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				// Matched by name only: the typed password is not checked, and the table's
				// Password value goes to ChangePassword as stored, hashed or not.
				if (dt.Rows[i]["Name"].ToString() == vUser.Text)
				{
					string password = null;
					RenewPassword(i, dt.Rows[i]["Password"].ToString(), ref password);
					return;
				}
			}
			ShowMessage(Core.CoreLanguageStrings[4]);
		}

		/// <summary>
		/// The designer gives btCancel DialogResult.Cancel, so this click also closes the dialog.
		/// </summary>
		private void btCancel_Click(object sender, EventArgs e)
		{
			Core.myCore.LCDTimeReset();
		}

		private void LoginDlg_MouseDown(object sender, MouseEventArgs e)
		{
			Core.myCore.LCDTimeReset();
		}

		/// <summary>
		/// ChangePassword for the user's row; an OK there is saved to the Security file and gives
		/// the new password.
		/// </summary>
		private bool RenewPassword(int UserIdx, string OldPassword, ref string NewPassword)
		{
			ChangePassword dlg = new ChangePassword(MainForm, SecurityTable);
			dlg.UserIdx = UserIdx;
			dlg.OldPassword = OldPassword;
			bool ok = (dlg.ShowDialog() == DialogResult.OK);
			dlg.Dispose();
			if (ok)
			{
				// NewPassword is set only on OK; btChange passes null and discards it.
				NewPassword = dlg.NewPassword;
				DataStore.GlobalFunctions.SaveSecurityConfigFile(SecurityTable);
			}
			return ok;
		}

		private void ShowMessage(string msg)
		{
			nMessageBox T1 = new nMessageBox(msg, this.Text, ControlsLib.GlobalFunctions.Term_OK, "", this, "");
			T1.Show();
			// Show returns at once, so disabling this form keeps its buttons from taking input
			// while the message is open.
			this.Enabled = false;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.tUser = new System.Windows.Forms.Label();
			this.tPassword = new System.Windows.Forms.Label();
			this.btOK = new System.Windows.Forms.Button();
			this.btCancel = new System.Windows.Forms.Button();
			this.btChange = new System.Windows.Forms.Button();
			this.vUser = new ControlsLib.TextBox();
			this.vPassword = new ControlsLib.TextBox();
			this.SuspendLayout();
			// 
			// tUser
			// 
			this.tUser.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.tUser.Location = new System.Drawing.Point(9, 26);
			this.tUser.Name = "tUser";
			this.tUser.Size = new System.Drawing.Size(107, 23);
			this.tUser.Text = "User";
			this.tUser.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// tPassword
			// 
			this.tPassword.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.tPassword.Location = new System.Drawing.Point(9, 82);
			this.tPassword.Name = "tPassword";
			this.tPassword.Size = new System.Drawing.Size(107, 23);
			this.tPassword.Text = "Password";
			this.tPassword.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// vUser
			// 
			this.vUser.BackColor = System.Drawing.Color.White;
			this.vUser.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.vUser.IsAlpha = false;
			this.vUser.Location = new System.Drawing.Point(122, 26);
			this.vUser.Name = "vUser";
			this.vUser.Size = new System.Drawing.Size(114, 34);
			this.vUser.TabIndex = 0;
			this.vUser.TextAlignRight = false;
			this.vUser.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LoginDlg_MouseDown);
			// 
			// vPassword
			// 
			this.vPassword.BackColor = System.Drawing.Color.White;
			this.vPassword.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.vPassword.IsAlpha = false;
			this.vPassword.Location = new System.Drawing.Point(122, 82);
			this.vPassword.Name = "vPassword";
			this.vPassword.PasswordChar = '*';
			this.vPassword.Size = new System.Drawing.Size(114, 34);
			this.vPassword.TabIndex = 1;
			this.vPassword.TextAlignRight = false;
			this.vPassword.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LoginDlg_MouseDown);
			// 
			// btChange
			// 
			this.btChange.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.btChange.Location = new System.Drawing.Point(23, 132);
			this.btChange.Name = "btChange";
			this.btChange.Size = new System.Drawing.Size(225, 36);
			this.btChange.TabIndex = 2;
			this.btChange.Text = "Change Password";
			this.btChange.Click += new System.EventHandler(this.btChange_Click);
			// 
			// btOK
			// 
			this.btOK.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.btOK.Location = new System.Drawing.Point(23, 184);
			this.btOK.Name = "btOK";
			this.btOK.Size = new System.Drawing.Size(106, 40);
			this.btOK.TabIndex = 3;
			this.btOK.Text = "OK";
			this.btOK.Click += new System.EventHandler(this.btOK_Click);
			// 
			// btCancel
			// 
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btCancel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.btCancel.Location = new System.Drawing.Point(144, 184);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new System.Drawing.Size(104, 40);
			this.btCancel.TabIndex = 4;
			this.btCancel.Text = "Cancel";
			this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
			// 
			// LoginDlg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(268, 240);
			this.Controls.Add(this.vUser);
			this.Controls.Add(this.vPassword);
			this.Controls.Add(this.btChange);
			this.Controls.Add(this.btOK);
			this.Controls.Add(this.btCancel);
			this.Controls.Add(this.tUser);
			this.Controls.Add(this.tPassword);
			this.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LoginDlg";
			this.Text = "Login";
			this.Load += new System.EventHandler(this.LoginDlg_Load);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LoginDlg_MouseDown);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
