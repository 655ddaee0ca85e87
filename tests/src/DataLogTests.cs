/*
 * Drives a shown MainForm through data logging, the scheduler and a full store, pumping the
 * message loop with Scan so the form's timers run between calls. Each test gets a fresh form whose
 * constructor clears alarms and data, and Dispose stops logging before closing it. The logging
 * test writes a tag twice, then checks four things: the log file stops growing once logging stops,
 * the trends on Screen2 hold the written values, DumpData copies the file to RemovableDisk, and
 * ClearData removes it. Private trend state is read by reflection.
 */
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
	/// Data log, scheduler and trends as a screen's script and its controls call them
	/// through MainForm: the DataLog table's tags logged to Storage/DataLog and decoded by CPenData.
	/// </summary>
	public class DataLogTests : IDisposable
	{
		/// <summary>
		/// A fresh form for each test, since xUnit builds a new instance of the class for every
		/// Fact.
		/// </summary>
		MainForm fm;

		public DataLogTests()
		{
			fm = new MainForm();
			fm.Show();
			Scan(250);
			// Clears alarms and logged data so a log or a full store left by an earlier test does
			// not affect this one.
			fm.ClearAlarmandData();
		}

		public void Dispose()
		{
			// Stopped here as well, so logging ends even when a test fails before its own
			// StopDataLog call.
			fm.StopDataLog();
			// Cleared before Close so the form's closing is not cancelled.
			fm.PC.CloseCancel = false;
			fm.Close();
			fm.Dispose();
		}

		/// <summary>
		/// Pumps the Windows message loop for about ms milliseconds in 10 ms sleeps, so the form's
		/// WinForms timers fire while the test waits; a plain Thread.Sleep would block them. The
		/// wait can overrun ms by one sleep plus the time DoEvents takes.
		/// </summary>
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
			// A tag's log file is DataStorePath/DataLog/<tag>.dat, the same relative path DumpData
			// is expected to copy under RemovableDisk.
			return Path.Combine(Path.Combine(DataStore.GlobalFunctions.DataStorePath, "DataLog"), tag + ".dat");
		}

		[Fact]
		public void LoggedValuesPlotPageAndDump()
		{
			// Two trends are bound to the same tag: the realtime one samples it on the scan, and
			// the historical one reads its log.
			RealtimeTrendBox rt = new RealtimeTrendBox();
			MyPen rtPen = new MyPen();
			rtPen.TagBinding = "CANopen_Block33_0";
			rt.Pens.Add(rtPen);
			rt.Size = new System.Drawing.Size(300, 200);
			fm.Screen2.AddControl(rt);
			HistoricalTrendBox hist = new HistoricalTrendBox();
			MyHistPen histPen = new MyHistPen();
			histPen.DataSource = "CANopen_Block33_0";
			hist.Pens.Add(histPen);
			// Named so that the HistoricalTrendControl below can find it through Target.
			hist.Name = "Hist1";
			hist.Size = new System.Drawing.Size(400, 200);
			fm.Screen2.AddControl(hist);
			// Trends whose first pen is bound to nothing.
			RealtimeTrendBox rt2 = new RealtimeTrendBox();
			// An unbound pen is placed first, so the asserts can check that pen index 0 stays
			// empty while index 1 still gets 7 and then 9.
			rt2.Pens.Add(new MyPen());
			rt2.Pens.Add(rtPen);
			rt2.Size = new System.Drawing.Size(300, 200);
			fm.Screen2.AddControl(rt2);
			HistoricalTrendBox hist2 = new HistoricalTrendBox();
			hist2.Pens.Add(new MyHistPen());
			hist2.Pens.Add(histPen);
			hist2.Size = new System.Drawing.Size(400, 200);
			fm.Screen2.AddControl(hist2);
			HistoricalTrendControl last = new HistoricalTrendControl();
			last.Target = "Hist1";
			// With this function, DoControl moves Hist1 to the last page of its log.
			last.Function = HistoricalTrendControl.TrendFuncs.LastPage;
			fm.Screen2.AddControl(last);
			// Shows Screen2 so its trends are live while the log runs.
			fm.GotoNextPage();

			fm.StartDataLog();
			// IsDataLoging reads 1 while logging runs and 0 after StopDataLog.
			Assert.Equal(1, fm.IsDataLoging.Value);
			DateTime start = DateTime.Now;
			// Two writes more than a second apart give at least two samples, with 7 first and 9
			// last.
			fm.WriteTag("CANopen_Block33_0", 7);
			Scan(1100);
			fm.WriteTag("CANopen_Block33_0", 9);
			Scan(2100);
			fm.StopDataLog();
			Assert.Equal(0, fm.IsDataLoging.Value);
			// The file length just after the stop is the baseline; after another second of scans
			// it must be unchanged, so nothing is appended once logging has stopped.
			long len = new FileInfo(LogFile("CANopen_Block33_0")).Length;
			Scan(1100);
			Assert.Equal(len, new FileInfo(LogFile("CANopen_Block33_0")).Length);

			// The realtime trend took the tag's samples on the scan.
			RTData[] rtData = (RTData[])typeof(TrendBase).GetField("m_RTData", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(rt);
			// m_RTData is non-public on TrendBase, so it is read by reflection; it holds one
			// RTData per pen, and two writes need at least two samples.
			Assert.True(rtData[0].GetDataCount() >= 2);
			rtData = (RTData[])typeof(TrendBase).GetField("m_RTData", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(rt2);
			Assert.Equal(0, rtData[0].GetDataCount());
			Assert.True(rtData[1].GetDataCount() >= 2);

			// The historical trend's range is the log's, and its last page (one dot per second) shows it.
			Assert.InRange(hist.StartTime, start.AddSeconds(-1), hist.EndTime);
			Assert.InRange(hist.EndTime, hist.StartTime.AddSeconds(1), DateTime.Now);
			// OperateByUser is set around DoControl and LastPage, as for a user's touch, and set
			// back to false afterwards.
			ControlsLib.GlobalFunctions.OperateByUser = true;
			last.DoControl();
			hist2.LastPage();
			// Lets the trends redraw their page before m_HistData is read.
			Scan(600);
			ControlsLib.GlobalFunctions.OperateByUser = false;
			List<double> values = new List<double>(hist.m_HistData[0]);
			// Dots with no sample hold NULL_DATA and are removed, which leaves the logged values
			// in time order.
			values.RemoveAll(v => v == ControlsLib.GlobalFunctions.NULL_DATA);
			Assert.Equal(7, values[0]);
			Assert.Equal(9, values[values.Count - 1]);
			values = new List<double>(hist2.m_HistData[1]);
			values.RemoveAll(v => v == ControlsLib.GlobalFunctions.NULL_DATA);
			Assert.Equal(new double[] { 7, 9 }, new double[] { values[0], values[values.Count - 1] });

			// DumpData copies into ResourceFolder/RemovableDisk, so the folder is created first;
			// the copy must match the log byte for byte.
			string disk = Path.Combine(DataStore.GlobalFunctions.ResourceFolder, "RemovableDisk");
			Directory.CreateDirectory(disk);
			fm.DumpData();
			Assert.Equal(File.ReadAllBytes(LogFile("CANopen_Block33_0")), File.ReadAllBytes(Path.Combine(disk, "DataLog/CANopen_Block33_0.dat")));

			// After ClearData the log file is gone, and refreshing the first pen's page yields a
			// range starting at zero ticks, the empty-log value.
			fm.ClearData();
			Assert.False(File.Exists(LogFile("CANopen_Block33_0")));
			CPenData pen = fm.TagDataStore.m_Pens[0];
			fm.TagDataStore.FixPageData(new[] { pen });
			DateTime st, et;
			pen.GetTimeRange(out st, out et);
			Assert.Equal(new DateTime(0), st);
		}

		[Fact]
		public void SchedulerFiresAtItsTimeUntilStoppedByItsButton()
		{
			List<int> fired = new List<int>();
			// Row 0 of the Scheduler table is scheduler 1, so each firing adds 1 to the list.
			fm.PC.SchedulerEvent = i => fired.Add(i);
			DataRow row = ControlsLib.GlobalFunctions.RunTimeDataSet.Tables["Scheduler"].Rows[0];
			SchedulerControl stop = new SchedulerControl();
			stop.Function = SchedulerControl.SchedulerFuncs.StopScheduler;
			stop.SchedulerNo = "1";
			SchedulerControl startAll = new SchedulerControl();
			startAll.Function = SchedulerControl.SchedulerFuncs.StartScheduler;
			startAll.SchedulerNo = "All";

			// The time is set one second ahead in HH:mm:ss, and a 2.1 s scan covers that second,
			// so the scheduler fires once.
			row["Time"] = DateTime.Now.AddSeconds(1).ToString("HH:mm:ss");
			Scan(2100);
			Assert.Equal(new[] { 1 }, fired);

			// Once scheduler 1 is stopped, the same set-up passes without a firing.
			stop.DoControl();
			row["Time"] = DateTime.Now.AddSeconds(1).ToString("HH:mm:ss");
			Scan(2100);
			Assert.Equal(new[] { 1 }, fired);

			// Starting All enables scheduler 1 again, so it fires a second time.
			startAll.DoControl();
			row["Time"] = DateTime.Now.AddSeconds(1).ToString("HH:mm:ss");
			Scan(2100);
			Assert.Equal(new[] { 1, 1 }, fired);
		}

		[Fact]
		public void AFullStoreWarnsAndStopsTheHistoryUntilCleared()
		{
			// A StorageSizeKB of 1 lets six events fill the store; on the next scan MemoryFull
			// becomes 1, the used percentage reaches 100 and WarningDlg is shown.
			ControlsLib.GlobalFunctions.RunTimeDataSet.Tables["Settings"].Rows[0]["StorageSizeKB"] = "1";
			for (int i = 0; i < 6; i++)
				fm.LogEvent("Event", "E" + i, "");
			Scan(1100);
			Assert.Equal(1, fm.MemoryFull.Value);
			Assert.Equal(100, fm.MemoryUesdPresent.Value);
			Assert.True(Process.Core.WarningDlg.Visible);
			// Once the store is full, a seventh event must not grow Alarm.lst, yet GetAlmList
			// still counts all seven events.
			long len = new FileInfo(Path.Combine(DataStore.GlobalFunctions.DataStorePath, "Alarm/Alarm.lst")).Length;
			fm.LogEvent("Event", "E6", "");
			Assert.Equal(len, new FileInfo(Path.Combine(DataStore.GlobalFunctions.DataStorePath, "Alarm/Alarm.lst")).Length);
			Assert.Equal(7, fm.GetAlmList.Count);

			// Clearing alarms and data sets MemoryFull back to 0 and hides the warning.
			fm.ClearAlarmandData();
			Assert.Equal(0, fm.MemoryFull.Value);
			Assert.False(Process.Core.WarningDlg.Visible);
		}
	}
}
