using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ControlsLib;
using DataStore;
using GeneratedForm;
using Xunit;

namespace HMIPanel.Tests
{
	/// <summary>
	/// Alarms and events as a screen's script calls them through MainForm: the realtime
	/// list, acknowledge by group, the history in Storage/Alarm/Alarm.lst and its dump.
	/// </summary>
	public class AlarmTests : IDisposable
	{
		MainForm fm;

		public AlarmTests()
		{
			fm = Start();
			fm.ClearAlarm();
		}

		public void Dispose()
		{
			Stop(fm);
		}

		static MainForm Start()
		{
			MainForm f = new MainForm();
			f.Show();
			Scan(250);
			return f;
		}

		static void Stop(MainForm f)
		{
			if (!f.IsDisposed)
			{
				f.PC.CloseCancel = false;
				f.Close();
				f.Dispose();
			}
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

		static string AlarmFile
		{
			get { return Path.Combine(Path.Combine(DataStore.GlobalFunctions.DataStorePath, "Alarm"), "Alarm.lst"); }
		}

		/// <summary>
		/// The records of Alarm.lst as a HistoricalAlarmBox reads them.
		/// </summary>
		static List<TAlmList> ReadHistory()
		{
			HistoricalAlarmBox box = new HistoricalAlarmBox();
			box.InitialControl();
			return box.EventLst;
		}

		[Fact]
		public void EventsReachTheAlarmBoxesTheHistoryAndTheDump()
		{
			RealtimeAlarmBox rt = new RealtimeAlarmBox();
			HistoricalAlarmBox hist = new HistoricalAlarmBox();
			fm.Screen2.AddControl(rt);
			fm.Screen2.AddControl(hist);
			fm.LogEvent("Alarm", "Pump1", "Overheat");
			fm.LogEvent("Event", "Door", "Opened");
			fm.GotoNextPage();
			Scan(1300);

			Assert.Equal(2, fm.GetAlmList.Count);
			Assert.Equal(2, rt.AlarmListCount);
			Assert.Equal(2, hist.AlarmListCount);
			Assert.Equal(2, fm.NumberofRealtimeAlarm.Value);
			Assert.Equal(2, fm.NumberofHistoricalAlarm.Value);
			Assert.Equal("Alarm", rt.GetAlarmType(fm.GetAlmList[0]));
			Assert.Equal("Event", rt.GetAlarmType(fm.GetAlmList[1]));

			// The history box reloads on a page's script call.
			fm.LogEvent("Event", "Door", "Closed");
			Assert.Equal(2, hist.AlarmListCount);
			fm.SetHistoricalAlarmBox("UpdateHistorical", 1);
			Assert.Equal(3, hist.AlarmListCount);

			string disk = Path.Combine(DataStore.GlobalFunctions.ResourceFolder, "RemovableDisk");
			Directory.CreateDirectory(disk);
			fm.DumpAlarm();
			Assert.Equal(File.ReadAllBytes(AlarmFile), File.ReadAllBytes(Path.Combine(disk, "Alarm/Alarm.lst")));

			// After a restart the realtime list is empty and the history still holds them.
			Stop(fm);
			fm = Start();
			Assert.Empty(fm.GetAlmList);
			Assert.Equal(3, fm.NumberofHistoricalAlarm.Value);

			fm.ClearAlarm();
			Assert.False(File.Exists(AlarmFile));
			Assert.Equal(0, fm.NumberofHistoricalAlarm.Value);
		}

		[Fact]
		public void AcknowledgeMarksTheGroupAndGroupZeroMarksAll()
		{
			List<int> raised = new List<int>();
			fm.PC.AlarmEvent = i => raised.Add(i);
			fm.LogEvent("Alarm", "A", "");
			fm.LogEvent("Alarm", "B", "");
			fm.LogEvent("Alarm", "C", "");
			Assert.Equal(new[] { 0, 1, 2 }, raised);
			fm.GetAlmList[0].m_Group = 1;
			fm.GetAlmList[1].m_Group = 2;
			fm.GetAlmList[2].m_Group = 1;

			int flg = ControlsLib.GlobalFunctions.AlmChangeFlg;
			fm.AcknowledgeAlarm(1);
			Assert.Equal(new[] { 1, 0, 1 }, fm.GetAlmList.ConvertAll(a => a.m_Acked));
			Assert.NotEqual(flg, ControlsLib.GlobalFunctions.AlmChangeFlg);
			fm.AcknowledgeAlarm(0);
			Assert.Equal(new[] { 1, 1, 1 }, fm.GetAlmList.ConvertAll(a => a.m_Acked));

			fm.ClearAlarm();
			Assert.Empty(fm.GetAlmList);
			Assert.Equal(0, fm.NumberofRealtimeAlarm.Value);
		}

		[Fact]
		public void AlarmLstRoundTripAndADamagedOrMissingFile()
		{
			// Missing: the box shows nothing and the first alarm starts the file.
			Assert.Empty(ReadHistory());
			DateTime before = DateTime.Now.AddSeconds(-5);
			fm.LogEvent("Alarm", "Pump1", "Overheat");
			Assert.Equal(20 + 200, new FileInfo(AlarmFile).Length);
			List<TAlmList> lst = ReadHistory();
			Assert.Single(lst);
			Assert.Equal("Pump1", lst[0].m_Name);
			Assert.Equal("Overheat", lst[0].m_Msg);
			Assert.Equal(1, lst[0].m_Type);
			DateTime t = DataStore.DataStore.UnixTimeToDateTime(lst[0].m_ActTime);
			Assert.InRange(t, before, DateTime.Now.AddSeconds(1));

			// A partly written last record is cut off.
			using (FileStream fs = File.Open(AlarmFile, FileMode.Append))
				fs.Write(new byte[50], 0, 50);
			fm.LogEvent("Event", "Door", "Opened");
			Assert.Equal(20 + 2 * 200, new FileInfo(AlarmFile).Length);
			Assert.Equal("Door", ReadHistory()[1].m_Name);

			// A damaged header is begun anew at start, so the box can read the file.
			Stop(fm);
			File.WriteAllBytes(AlarmFile, new byte[] { 1, 2, 3, 4, 5, 6, 7 });
			fm = Start();
			Assert.Equal(0, fm.NumberofHistoricalAlarm.Value);
			Assert.Empty(ReadHistory());
			fm.LogEvent("Event", "Door", "Closed");
			Assert.Equal("Closed", ReadHistory()[0].m_Msg);
			Assert.Equal(1, fm.NumberofHistoricalAlarm.Value);

			// A page that runs past the last record holds only the records there are.
			fm.LogEvent("Event", "Door", "Opened");
			HistoricalAlarmBox box = new HistoricalAlarmBox();
			box.InitialControl();
			typeof(HistoricalAlarmBox).GetMethod("listView1_OnDrawPage", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
				.Invoke(box, new object[] { new DrawPageEvent(1, 10) });
			Assert.Single(box.EventLst);
			Assert.Equal("Opened", box.EventLst[0].m_Msg);
		}
	}
}
