using System;
using System.Drawing;
using System.Windows.Forms;

namespace DataStore
{
	/// <summary>
	/// The data-log pens of the project and where their logs are read from.
	/// </summary>
	public class DataStore
	{
		public static string UsbNotReadyMsg = "The removable disk is not ready";

		// In the order of the DataLog table (ControlsLib.GlobalFunctions.DataLogList).
		public CPenData[] m_Pens = new CPenData[0];
		// Shown while a trend box decodes.
		public WaitDlg dlg = new WaitDlg();

		public DataStore()
		{
		}

		public DataStore(CPenData[] pens)
		{
			m_Pens = pens;
			ChangeDecodePath(GlobalFunctions.DataStorePath + "\\DataLog");
		}

		/// <summary>
		/// Reads the pens' logs from that folder from now on.
		/// </summary>
		public void ChangeDecodePath(string path)
		{
			for (int i = 0; i < m_Pens.Length; i++)
			{
				if (m_Pens[i] != null)
					m_Pens[i].DecodePath = path;
			}
		}

		/// <summary>
		/// Takes a copy of the pens' logs for the page to decode.
		/// </summary>
		public void FixPageData(CPenData[] pens)
		{
			for (int i = 0; i < pens.Length; i++)
			{
				if (pens[i] != null)
					pens[i].FixData();
			}
		}

		/// <summary>
		/// Seconds since 1970-01-01 as a time of the panel's clock.
		/// </summary>
		public static DateTime UnixTimeToDateTime(UInt64 dwTime)
		{
			return new DateTime(1970, 1, 1).AddSeconds(dwTime);
		}
	}

	/// <summary>
	/// A small borderless box with one line of text (Loading...).
	/// </summary>
	public class WaitDlg : Form
	{
		private System.Windows.Forms.Label m_Label;

		public WaitDlg()
		{
			m_Label = new System.Windows.Forms.Label();
			m_Label.Dock = DockStyle.Fill;
			m_Label.TextAlign = ContentAlignment.MiddleCenter;
			Controls.Add(m_Label);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			ControlBox = false;
			ShowInTaskbar = false;
			TopMost = true;
			Size = new Size(200, 60);
			StartPosition = FormStartPosition.CenterScreen;
		}

		public void ChangeText(string text)
		{
			m_Label.Text = text;
			Refresh();
		}

		public void HideDlg()
		{
			Hide();
		}
	}
}
