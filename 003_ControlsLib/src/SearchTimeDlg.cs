using System;
using System.Drawing;
using System.Windows.Forms;

namespace ControlsLib
{
	/// <summary>
	/// Picks the time a historical trend jumps to: a date and a time picker, centred on the main
	/// form. Result is the time shown when opened and the time chosen after OK.
	/// </summary>
	public class SearchTimeDlg : DataStore.DlgBase
	{
		private System.ComponentModel.IContainer components;
		private DateTimePicker vDate;
		private DateTimePicker vTime;
		private System.Windows.Forms.Button btOK;
		private System.Windows.Forms.Button btCancel;
		private Form MainForm;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.vDate = new DateTimePicker();
			this.vTime = new DateTimePicker();
			this.btOK = new System.Windows.Forms.Button();
			this.btCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			Font font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.vDate.Font = font;
			this.vDate.Format = DateTimePickerFormat.Custom;
			this.vDate.Location = new Point(15, 12);
			this.vDate.Size = new Size(230, 26);
			this.vTime.Font = font;
			this.vTime.Format = DateTimePickerFormat.Custom;
			this.vTime.ShowUpDown = true;
			this.vTime.Location = new Point(15, 48);
			this.vTime.Size = new Size(230, 26);
			this.btOK.Font = font;
			this.btOK.Location = new Point(15, 86);
			this.btOK.Size = new Size(110, 40);
			this.btOK.Text = "OK";
			this.btOK.DialogResult = DialogResult.OK;
			this.btCancel.Font = font;
			this.btCancel.Location = new Point(135, 86);
			this.btCancel.Size = new Size(110, 40);
			this.btCancel.Text = "Cancel";
			this.btCancel.DialogResult = DialogResult.Cancel;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new Size(260, 138);
			this.Controls.Add(this.vDate);
			this.Controls.Add(this.vTime);
			this.Controls.Add(this.btOK);
			this.Controls.Add(this.btCancel);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SearchTimeDlg";
			this.Text = "Search";
			this.Load += new EventHandler(SearchTimeDlg_Load);
			this.ResumeLayout(false);
		}

		public SearchTimeDlg(Form mainForm)
		{
			InitializeComponent();
			MainForm = mainForm;
			m_BtnCancel = btCancel;
		}

		private void SearchTimeDlg_Load(object sender, EventArgs e)
		{
			if (MainForm != null)
			{
				this.Left = MainForm.Left + (MainForm.Width - this.Width) / 2;
				this.Top = MainForm.Top + (MainForm.Height - this.Height) / 2;
			}
			vDate.CustomFormat = DataStore.GlobalFunctions.DateFormat;
			vTime.CustomFormat = DataStore.GlobalFunctions.TimeFormat;
			btOK.Text = GlobalFunctions.Term_OK;
			btCancel.Text = GlobalFunctions.Term_Cancel;
		}

		/// <summary>
		/// The date comes from the date picker and the time of day from the time picker, to the
		/// second.
		/// </summary>
		public DateTime Result
		{
			get
			{
				return new DateTime(vDate.Value.Year, vDate.Value.Month, vDate.Value.Day, vTime.Value.Hour, vTime.Value.Minute, vTime.Value.Second);
			}
			set
			{
				vDate.Value = vTime.Value = value;
			}
		}
	}
}
