using System;
using System.Windows.Forms;

namespace DataStore
{
	/// <summary>
	/// Base of the panel's dialogs (keypads, login, record name, time range). NoDialog is 0 while
	/// one is open; a dialog placed in the middle is centred on the main form when it opens.
	/// </summary>
	public class DlgBase : Form
	{
		// The dialog's cancel button (a WinForms or a ControlsLib button).
		protected Control m_BtnCancel;
		protected bool m_MiddleCenter = true;

		public DlgBase()
		{
		}

		protected override void OnLoad(EventArgs e)
		{
			GlobalFunctions.NoDialog = 0;
			if (m_MiddleCenter)
				ControlsLib.GlobalFunctions.CenterWindow(this);
			base.OnLoad(e);
		}

		protected override void OnClosed(EventArgs e)
		{
			GlobalFunctions.NoDialog = 1;
			base.OnClosed(e);
		}
	}
}
