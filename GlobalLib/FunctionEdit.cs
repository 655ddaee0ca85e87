/*
 * A dialog with a multiline text box that starts with the given text. OK copies the box into
 * ResultStr and closes the dialog, while Cancel leaves ResultStr at the starting text.
 */
using System;
using System.Windows.Forms;

namespace GlobalLib
{
	/// <summary>
	/// Edits the text of a control's event (the functions it calls); ResultStr holds the text
	/// after OK.
	/// </summary>
	public class FunctionEdit : Form
	{
		private TextBox textBox1;
		private Button OkBtn;
		private Button CancelBtn;
		public string ResultStr = "";

		public FunctionEdit(string Str)
		{
			InitializeComponent();
			this.Font = GlobalVal.EnviromentFont;
			textBox1.Text = Str;
			ResultStr = Str;
		}

		private void OkBtn_Click(object sender, EventArgs e)
		{
			ResultStr = textBox1.Text;
		}

		private void InitializeComponent()
		{
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.OkBtn = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(8, 8);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox1.Size = new System.Drawing.Size(376, 200);
			this.textBox1.TabIndex = 0;
			// 
			// OkBtn
			// 
			this.OkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OkBtn.Location = new System.Drawing.Point(228, 216);
			this.OkBtn.Name = "OkBtn";
			this.OkBtn.Size = new System.Drawing.Size(75, 27);
			this.OkBtn.TabIndex = 1;
			this.OkBtn.Text = "OK";
			this.OkBtn.Click += new System.EventHandler(this.OkBtn_Click);
			// 
			// CancelBtn
			// 
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(309, 216);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(75, 27);
			this.CancelBtn.TabIndex = 2;
			this.CancelBtn.Text = "Cancel";
			// 
			// FunctionEdit
			// 
			this.AcceptButton = this.OkBtn;
			this.CancelButton = this.CancelBtn;
			this.ClientSize = new System.Drawing.Size(392, 251);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.OkBtn);
			this.Controls.Add(this.CancelBtn);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FunctionEdit";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Function";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
