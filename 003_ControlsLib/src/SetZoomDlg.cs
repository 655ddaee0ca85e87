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
	public class SetZoomDlg : DataStore.DlgBase
	{
		private System.ComponentModel.IContainer components;
		private RadioButton rbPerDot;
		private RadioButton rbPerPage;
		private System.Windows.Forms.TextBox tbRate;
		private System.Windows.Forms.Button btOK;
		private System.Windows.Forms.Button btCancel;
		private long m_ZoomRate;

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
			this.rbPerDot = new RadioButton();
			this.rbPerPage = new RadioButton();
			this.tbRate = new System.Windows.Forms.TextBox();
			this.btOK = new System.Windows.Forms.Button();
			this.btCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			Font font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.rbPerDot.Font = font;
			this.rbPerDot.Location = new Point(15, 12);
			this.rbPerDot.Size = new Size(110, 28);
			this.rbPerDot.Text = "/Dot";
			this.rbPerPage.Font = font;
			this.rbPerPage.Location = new Point(135, 12);
			this.rbPerPage.Size = new Size(110, 28);
			this.rbPerPage.Text = "/Page";
			this.tbRate.Font = font;
			this.tbRate.Location = new Point(15, 48);
			this.tbRate.Size = new Size(230, 26);
			this.btOK.Font = font;
			this.btOK.Location = new Point(15, 86);
			this.btOK.Size = new Size(110, 40);
			this.btOK.Text = "OK";
			this.btOK.Click += new EventHandler(btOK_Click);
			this.btCancel.Font = font;
			this.btCancel.Location = new Point(135, 86);
			this.btCancel.Size = new Size(110, 40);
			this.btCancel.Text = "Cancel";
			this.btCancel.DialogResult = DialogResult.Cancel;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new Size(260, 138);
			this.Controls.Add(this.rbPerDot);
			this.Controls.Add(this.rbPerPage);
			this.Controls.Add(this.tbRate);
			this.Controls.Add(this.btOK);
			this.Controls.Add(this.btCancel);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SetZoomDlg";
			this.Text = "Zoom";
			this.ResumeLayout(false);
		}

		public SetZoomDlg()
		{
			InitializeComponent();
			btOK.Text = GlobalFunctions.Term_OK;
			btCancel.Text = GlobalFunctions.Term_Cancel;
			GlobalFunctions.CenterWindow(this);
			this.TopMost = true;
			m_BtnCancel = btCancel;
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
