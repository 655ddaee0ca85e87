using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ControlsLib;
using DataStore;
using GeneratedForm;
using Xunit;

namespace HMIPanel.Tests
{
	/// <summary>
	/// Data log, scheduler and trends (job P8) as a screen's script and its controls call them
	/// through MainForm: the DataLog table's tags logged to Storage/DataLog and decoded by CPenData.
	/// </summary>
	public class DataLogTests : IDisposable
	{
		MainForm fm;

		public DataLogTests()
		{
			// The pages of an earlier test's MainForm are disposed.
			ControlsLib.GlobalFunctions.ActivePage = null;
			ControlsLib.GlobalFunctions.ActivePopup = null;
			fm = new MainForm();
			fm.Show();
			Scan(250);
			fm.ClearAlarmandData();
		}

		public void Dispose()
		{
			fm.StopDataLog();
			fm.PC.CloseCancel = false;
			fm.Close();
			fm.Dispose();
		}

		static void Scan(int ms)
		{
			Stopwatch sw = Stopwatch.StartNew();
			while (sw.ElapsedMilliseconds < ms)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		static string LogFile(string tag)
		{
			return Path.Combine(Path.Combine(DataStore.GlobalFunctions.DataStorePath, "DataLog"), tag + ".dat");
		}

		[Fact]
		public void LoggedValuesPlotDecodeAndDump()
		{
			RealtimeTrendBox rt = new RealtimeTrendBox();
			MyPen rtPen = new MyPen();
			rtPen.TagBinding = "CANopen_Block33_0";
			rt.Pens.Add(rtPen);
			rt.Size = new System.Drawing.Size(300, 200);
			fm.Screen2.AddControl(rt);
			fm.GotoNextPage();

			fm.StartDataLog();
			Assert.Equal(1, fm.IsDataLoging.Value);
			DateTime start = DateTime.Now;
			fm.WriteTag("CANopen_Block33_0", 7);
			Scan(1100);
			fm.WriteTag("CANopen_Block33_0", 9);
			Scan(1100);
			fm.StopDataLog();
			Assert.Equal(0, fm.IsDataLoging.Value);
			long len = new FileInfo(LogFile("CANopen_Block33_0")).Length;
			Scan(1100);
			Assert.Equal(len, new FileInfo(LogFile("CANopen_Block33_0")).Length);

			// The realtime trend took the tag's samples on the scan.
			RTData[] rtData = (RTData[])typeof(TrendBase).GetField("m_RTData", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(rt);
			Assert.True(rtData[0].GetDataCount() >= 2);

			// The historical trend's pen (DataLog row 1) decodes what was logged: one dot per second.
			CPenData pen = fm.TagDataStore.m_Pens[0];
			Assert.Equal("CANopen_Block33_0", pen.Name);
			fm.TagDataStore.FixPageData(new[] { pen });
			DateTime st, et;
			pen.GetTimeRange(out st, out et);
			Assert.InRange(st, start.AddSeconds(-1), et);
			Assert.InRange(et, st.AddSeconds(1), DateTime.Now);
			double[] dots = new double[6];
			pen.Decode(new DateTime(st.Ticks - st.Ticks % TimeSpan.TicksPerSecond), dots, 6, TimeSpan.TicksPerSecond, false);
			List<double> values = new List<double>(dots);
			values.RemoveAll(v => v == ControlsLib.GlobalFunctions.NULL_DATA);
			Assert.Equal(7, values[0]);
			Assert.Equal(9, values[values.Count - 1]);
			Assert.Equal(ControlsLib.GlobalFunctions.NULL_DATA, dots[5]);

			string disk = Path.Combine(DataStore.GlobalFunctions.ResourceFolder, "RemovableDisk");
			Directory.CreateDirectory(disk);
			fm.DumpData();
			Assert.Equal(File.ReadAllBytes(LogFile("CANopen_Block33_0")), File.ReadAllBytes(Path.Combine(disk, "DataLog/CANopen_Block33_0.dat")));

			fm.ClearData();
			Assert.False(File.Exists(LogFile("CANopen_Block33_0")));
			fm.TagDataStore.FixPageData(new[] { pen });
			pen.GetTimeRange(out st, out et);
			Assert.Equal(new DateTime(0), st);
		}

		[Fact]
		public void SchedulerFiresAtItsTimeUntilStoppedByItsButton()
		{
			List<int> fired = new List<int>();
			fm.PC.SchedulerEvent = i => fired.Add(i);
			DataRow row = ControlsLib.GlobalFunctions.RunTimeDataSet.Tables["Scheduler"].Rows[0];
			SchedulerControl stop = new SchedulerControl();
			stop.Function = SchedulerControl.SchedulerFuncs.StopScheduler;
			stop.SchedulerNo = "1";
			SchedulerControl startAll = new SchedulerControl();
			startAll.Function = SchedulerControl.SchedulerFuncs.StartScheduler;
			startAll.SchedulerNo = "All";

			row["Time"] = DateTime.Now.AddSeconds(1).ToString("HH:mm:ss");
			Scan(2100);
			Assert.Equal(new[] { 1 }, fired);

			stop.DoControl();
			row["Time"] = DateTime.Now.AddSeconds(1).ToString("HH:mm:ss");
			Scan(2100);
			Assert.Equal(new[] { 1 }, fired);

			startAll.DoControl();
			row["Time"] = DateTime.Now.AddSeconds(1).ToString("HH:mm:ss");
			Scan(2100);
			Assert.Equal(new[] { 1, 1 }, fired);
		}

		[Fact]
		public void AFullStoreWarnsAndStopsTheHistoryUntilCleared()
		{
			ControlsLib.GlobalFunctions.RunTimeDataSet.Tables["Settings"].Rows[0]["StorageSizeKB"] = "1";
			for (int i = 0; i < 6; i++)
				fm.LogEvent("Event", "E" + i, "");
			Scan(1100);
			Assert.Equal(1, fm.MemoryFull.Value);
			Assert.Equal(100, fm.MemoryUesdPresent.Value);
			Assert.True(Process.Core.WarningDlg.Visible);
			long len = new FileInfo(Path.Combine(DataStore.GlobalFunctions.DataStorePath, "Alarm/Alarm.lst")).Length;
			fm.LogEvent("Event", "E6", "");
			Assert.Equal(len, new FileInfo(Path.Combine(DataStore.GlobalFunctions.DataStorePath, "Alarm/Alarm.lst")).Length);
			Assert.Equal(7, fm.GetAlmList.Count);

			fm.ClearAlarmandData();
			Assert.Equal(0, fm.MemoryFull.Value);
			Assert.False(Process.Core.WarningDlg.Visible);
		}
	}
}
