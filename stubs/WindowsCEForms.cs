// Stand-in for Microsoft.WindowsCE.Forms (the .NET Compact Framework's Message and
// MessageWindow), which MyListView uses to post WM_VSCROLL to its list view (MyListView.cs:284).
// A posted message is delivered on the control's thread after the call returns; of the list
// view's scroll messages SB_TOP shows the first row and SB_BOTTOM the last.
using System;
using System.Windows.Forms;

namespace Microsoft.WindowsCE.Forms
{
	public struct Message
	{
		public IntPtr HWnd;
		public int Msg;
		public IntPtr WParam;
		public IntPtr LParam;

		public static Message Create(IntPtr hWnd, int msg, IntPtr wparam, IntPtr lparam)
		{
			Message m = new Message();
			m.HWnd = hWnd;
			m.Msg = msg;
			m.WParam = wparam;
			m.LParam = lparam;
			return m;
		}
	}

	public class MessageWindow
	{
		const int WM_VSCROLL = 0x0115;
		const int SB_TOP = 6;
		const int SB_BOTTOM = 7;

		public static void PostMessage(ref Message m)
		{
			Control ctrl = Control.FromHandle(m.HWnd);
			if (ctrl == null || !ctrl.IsHandleCreated)
				return;
			Message msg = m;
			ctrl.BeginInvoke((MethodInvoker)delegate { Deliver(ctrl, msg); });
		}

		static void Deliver(Control ctrl, Message m)
		{
			ListView lv = ctrl as ListView;
			if (lv == null || m.Msg != WM_VSCROLL || lv.Items.Count == 0)
				return;
			if ((int)m.WParam == SB_TOP)
				lv.EnsureVisible(0);
			else if ((int)m.WParam == SB_BOTTOM)
				lv.EnsureVisible(lv.Items.Count - 1);
		}
	}
}
