using System;
using System.Drawing;
using System.Windows.Forms;

namespace ControlsLib
{
	/// <summary>
	/// Sets a historical trend's zoom: the mode (0 per dot, 1 per page, as HistoricalTrendBox reads
	/// ZoomMode) and the span in ticks (ZoomRate), typed as a time span such as 00:01:00. OK with a
	/// span that is not a positive time span is refused.
	/// </summary>
	public class SetZoomDlg : OkCancelDlg
	{
		private RadioButton rbPerDot;
		private RadioButton rbPerPage;
		private System.Windows.Forms.TextBox tbRate;
		private long m_ZoomRate;

		private void InitializeComponent()
		{
			this.rbPerDot = new RadioButton();
			this.rbPerPage = new RadioButton();
			this.tbRate = new System.Windows.Forms.TextBox();
			this.rbPerDot.Location = new Point(15, 12);
			this.rbPerDot.Size = new Size(110, 28);
			this.rbPerDot.Text = "/Dot";
			this.rbPerPage.Location = new Point(135, 12);
			this.rbPerPage.Size = new Size(110, 28);
			this.rbPerPage.Text = "/Page";
			this.tbRate.Location = new Point(15, 48);
			this.tbRate.Size = new Size(230, 26);
			this.btOK.Click += new EventHandler(btOK_Click);
			InitFrame("SetZoomDlg", "Zoom", rbPerDot, rbPerPage, tbRate);
		}

		public SetZoomDlg()
		{
			InitializeComponent();
			GlobalFunctions.CenterWindow(this);
			this.TopMost = true;
		}

		/// <summary>
		/// Shows rate (ticks) and mode (0 per dot, 1 per page).
		/// </summary>
		public void SetZoomRate(long rate, int mode)
		{
			ZoomRate = rate;
			rbPerDot.Checked = (mode == 0);
			rbPerPage.Checked = (mode != 0);
		}

		public int ZoomMode
		{
			get { return rbPerDot.Checked ? 0 : 1; }
		}

		public long ZoomRate
		{
			get { return m_ZoomRate; }
			set
			{
				m_ZoomRate = value;
				tbRate.Text = new TimeSpan(value).ToString();
			}
		}

		private void btOK_Click(object sender, EventArgs e)
		{
			TimeSpan ts;
			if (!TimeSpan.TryParse(tbRate.Text, out ts) || ts.Ticks <= 0)
			{
				GlobalFunctions.ShowMsg(GlobalFunctions.InvalidValueMsg, "", MessageBoxButtons.OK);
				return;
			}
			m_ZoomRate = ts.Ticks;
			this.DialogResult = DialogResult.OK;
		}
	}
}
