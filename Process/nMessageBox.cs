/*
 * Shows a message with one or two buttons over an owner form and reports the choice through
 * DialogResult. The constructor fills in the texts, Load centres the box on the owner, each button
 * calls Core.myCore.LCDTimeReset, sets OK or Cancel and closes, and Closed enables the owner
 * again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Process
{
	/// <summary>
	/// Non-modal message box of the Core's dialogs: the message, one or two buttons (an empty
	/// second caption hides it). The caller disables its form while the box is up; closing the box
	/// enables the owner again.
	/// </summary>
	public class nMessageBox : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label vMessage;
		private System.Windows.Forms.Button bt1;
		private System.Windows.Forms.Button bt2;
		private Form OwnerForm;

		public nMessageBox(string Message, string Caption, string Button1, string Button2, Form owner, string tag)
		{
			InitializeComponent();
			vMessage.Text = Message;
			this.Text = Caption;
			bt1.Text = Button1;
			bt2.Text = Button2;
			// A null Button2 is not equal to "", so that button stays visible with no caption.
			bt2.Visible = (Button2 != "");
			OwnerForm = owner;
			this.Owner = owner;
		}

		private void nMessageBox_Load(object sender, System.EventArgs e)
		{
			if (OwnerForm != null)
			{
				// Example: an owner with Left 0 and Width 320 and a box 274 wide gives Left = 0 +
				// (320 - 274) / 2 = 23.
				this.Left = OwnerForm.Left + (OwnerForm.Width - this.Width) / 2;
				this.Top = OwnerForm.Top + (OwnerForm.Height - this.Height) / 2;
			}
		}

		private void bt1_Click(object sender, System.EventArgs e)
		{
			Core.myCore.LCDTimeReset();
			DialogResult = DialogResult.OK;
			this.Close();
		}

		private void bt2_Click(object sender, System.EventArgs e)
		{
			Core.myCore.LCDTimeReset();
			DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void nMessageBox_Closed(object sender, System.EventArgs e)
		{
			if (OwnerForm != null)
			{
				// Closed runs however the box ends, so the owner is enabled again in every case.
				OwnerForm.Enabled = true;
			}
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.vMessage = new System.Windows.Forms.Label();
			this.bt1 = new System.Windows.Forms.Button();
			this.bt2 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// vMessage
			// 
			this.vMessage.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.vMessage.Location = new System.Drawing.Point(9, 9);
			this.vMessage.Name = "vMessage";
			this.vMessage.Size = new System.Drawing.Size(250, 80);
			// 
			// bt1
			// 
			this.bt1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.bt1.Location = new System.Drawing.Point(23, 96);
			this.bt1.Name = "bt1";
			this.bt1.Size = new System.Drawing.Size(106, 40);
			this.bt1.TabIndex = 0;
			this.bt1.Click += new System.EventHandler(this.bt1_Click);
			// 
			// bt2
			// 
			this.bt2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.bt2.Location = new System.Drawing.Point(144, 96);
			this.bt2.Name = "bt2";
			this.bt2.Size = new System.Drawing.Size(104, 40);
			this.bt2.TabIndex = 1;
			this.bt2.Click += new System.EventHandler(this.bt2_Click);
			// 
			// nMessageBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(268, 148);
			this.Controls.Add(this.bt2);
			this.Controls.Add(this.bt1);
			this.Controls.Add(this.vMessage);
			this.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "nMessageBox";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Load += new System.EventHandler(this.nMessageBox_Load);
			this.Closed += new System.EventHandler(this.nMessageBox_Closed);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
