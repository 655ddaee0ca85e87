using System;
using System.Drawing;
using System.Windows.Forms;

namespace ControlsLib
{
	/// <summary>
	/// Picks the time a historical trend jumps to: a date and a time picker, centred on the main
	/// form. Result is the time shown when opened and the time chosen after OK.
	/// </summary>
	public class SearchTimeDlg : OkCancelDlg
	{
		private DateTimePicker vDate;
		private DateTimePicker vTime;
		private Form MainForm;

		private void InitializeComponent()
		{
			this.vDate = new DateTimePicker();
			this.vTime = new DateTimePicker();
			this.vDate.Format = DateTimePickerFormat.Custom;
			this.vDate.Location = new Point(15, 12);
			this.vDate.Size = new Size(230, 26);
			this.vTime.Format = DateTimePickerFormat.Custom;
			this.vTime.ShowUpDown = true;
			this.vTime.Location = new Point(15, 48);
			this.vTime.Size = new Size(230, 26);
			this.btOK.DialogResult = DialogResult.OK;
			InitFrame("SearchTimeDlg", "Search", vDate, vTime);
			this.Load += new EventHandler(SearchTimeDlg_Load);
		}

		public SearchTimeDlg(Form mainForm)
		{
			InitializeComponent();
			MainForm = mainForm;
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
