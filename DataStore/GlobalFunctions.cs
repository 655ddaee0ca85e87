using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using ControlsLib;

namespace DataStore
{
	/// <summary>
	/// The panel's clock, date formats, storage folders and dialog state that the controls and
	/// the data store share. ControlsLib.GlobalFunctions hands on LCDStatus, AlmListMut,
	/// DateTimeInfo, TimeFormat and ShowMsg from here.
	/// </summary>
	public static class GlobalFunctions
	{
		// 0 while a dialog is open, else 1.
		public static int NoDialog = 1;
		// 0 while the backlight is off, else 1.
		public static int LCDStatus = 1;

		public static string DateFormat = "yyyy/MM/dd";
		public static string TimeFormat = "HH:mm:ss";
		public static DateTimeFormatInfo DateTimeInfo = CultureInfo.InvariantCulture.DateTimeFormat;
		// The panel's time; Process.Core advances it on every scan.
		public static DateTime CurSystemTime = DateTime.Now;

		// Guards the alarm list while the alarm engine and the alarm controls use it.
		public static Mutex AlmListMut = new Mutex();

		// The folder of the program: resources beside it, data below it.
		private static string ProgramFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
		public static string ResourceFolder = ProgramFolder;
		public static string InternalStorage = Path.Combine(ProgramFolder, "Storage");
		// Where Alarm\Alarm.lst and DataLog\ are kept (internal storage or the removable disk).
		public static string DataStorePath = InternalStorage;

		// While set the pages skip their scan (a trend box is decoding its data).
		public static bool m_PausePage = false;

		public static void PausePage(bool pause)
		{
			m_PausePage = pause;
		}

		/// <summary>
		/// A page change ends a pause the old page left behind.
		/// </summary>
		public static void UpdateActivePages(ScreenFm page, ScreenFm popup)
		{
			m_PausePage = false;
		}

		/// <summary>
		/// Builds the control's tag source list and looks up the tags it names.
		/// </summary>
		public static void CtrlInitTagSrcLst(Control pCtrl)
		{
			ITemplate t = pCtrl as ITemplate;
			if (t == null)
				return;
			t.InitTagSrcList();
			ControlsLib.GlobalFunctions.BindTagSource(t.TagSrcList, false);
		}

		public static DialogResult ShowMsg(string msg)
		{
			return ShowMsg(msg, "", MessageBoxButtons.OK);
		}

		public static DialogResult ShowMsg(string msg, string caption)
		{
			return ShowMsg(msg, caption, MessageBoxButtons.OK);
		}

		/// <summary>
		/// A message box; NoDialog is 0 while it is open.
		/// </summary>
		public static DialogResult ShowMsg(string msg, string caption, MessageBoxButtons btns)
		{
			NoDialog = 0;
			try
			{
				return MessageBox.Show(msg, caption, btns);
			}
			finally
			{
				NoDialog = 1;
			}
		}

		/// <summary>
		/// Writes the runtime data set (users included) back to the file it was read from.
		/// </summary>
		public static void SaveSecurityConfigFile(DataTable dt)
		{
			if (dt == null || dt.DataSet == null)
				return;
			dt.DataSet.WriteXml(Path.Combine(ProgramFolder, "RunTimeData.xml"));
		}

		public static int GetRegistryValue(string key, string name, int defValue)
		{
			object v = Registry.GetValue(key, name, defValue);
			if (v == null)
				return defValue;
			return Convert.ToInt32(v);
		}
	}
}
