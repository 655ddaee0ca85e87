/*
 * Calls MainForm's sound, recording, beeper, print, historical save and clock functions as a
 * screen's script would. It checks their effects on SoundDevice, on Printer's output folder, on
 * files on disk and on the RTC tags. A dialog that a call opens is answered from a WinForms timer
 * started before that call, and the call returns once the dialog is closed. Scan pumps messages so
 * the form's timers run, and Dispose clears the static ActivePage and ActivePopup for the next
 * test's form. VoiceRecorder buttons are pressed by invoking ScreenFm's protected mouse handlers.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ControlsLib;
using DataStore;
using GeneratedForm;
using Process;
using Xunit;

namespace HMIPanel.Tests
{
	/// <summary>
	/// Sound, printing, saving and the clock, called on MainForm the way a screen's script calls
	/// them; the devices are the stand-ins of stubs/.
	/// </summary>
	public class DeviceTests : IDisposable
	{
		MainForm fm;

		public DeviceTests()
		{
			fm = new MainForm();
			fm.Show();
			Scan(250);
		}

		public void Dispose()
		{
			fm.PC.CloseCancel = false;
			fm.Close();
			fm.Dispose();
			ControlsLib.GlobalFunctions.ActivePage = null;
			ControlsLib.GlobalFunctions.ActivePopup = null;
		}

		/// <summary>
		/// Pumps messages for about ms milliseconds so timers and queued UI work run.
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

		/// <summary>
		/// Answers the SetDateTimeDlg that the next call opens with this range and interval.
		/// </summary>
		static void AnswerRange(DateTime start, DateTime end, string interval)
		{
			// Polls every 50 ms until a visible SetDateTimeDlg exists.
			System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
			t.Interval = 50;
			t.Tick += delegate
			{
				Form dlg = Application.OpenForms.OfType<SetDateTimeDlg>().FirstOrDefault();
				if (dlg == null || !dlg.Visible)
					return;
				// Stopped before the fields are filled so it answers only one dialog; the date and
				// time pickers both get the full DateTime, then OK is clicked.
				t.Stop();
				((DateTimePicker)dlg.Controls["vStartDate"]).Value = ((DateTimePicker)dlg.Controls["vStartTime"]).Value = start;
				((DateTimePicker)dlg.Controls["vEndDate"]).Value = ((DateTimePicker)dlg.Controls["vEndTime"]).Value = end;
				dlg.Controls["vInterval"].Text = interval;
				((System.Windows.Forms.Button)dlg.Controls["btOK"]).PerformClick();
			};
			t.Start();
		}

		/// <summary>
		/// Returns the named table of RunTimeDataSet, adding the table and the column if either is
		/// missing, so rows can be set whether or not the runtime data defines them.
		/// </summary>
		static DataTable Table(string name, string column)
		{
			DataSet ds = ControlsLib.GlobalFunctions.RunTimeDataSet;
			DataTable dt = ds.Tables[name] ?? ds.Tables.Add(name);
			if (!dt.Columns.Contains(column))
				dt.Columns.Add(column);
			return dt;
		}

		[Fact]
		public void ARecordingMakesAWavThatPlaysAndHasItsLength()
		{
			// The recording is written under InternalStorage; any old file is deleted first so the
			// length check sees only this recording.
			string file = Path.Combine(DataStore.GlobalFunctions.InternalStorage, "9.wav");
			File.Delete(file);
			Assert.True(fm.StartRecording("9.wav"));
			// About 1.2 s of recording must report a length of 1.
			Thread.Sleep(1200);
			fm.StopRecording();
			Assert.Equal(1, MediaFunctions.GetMediaLength(file));

			// PlaySound resolves the name to the same InternalStorage path; SoundDevice.Playing
			// reports that path until StopSound sets it to null.
			fm.PlaySound("9.wav", "One time");
			Assert.Equal(file, SoundDevice.Playing);
			fm.StopSound();
			Assert.Null(SoundDevice.Playing);
			File.Delete(file);
		}

		/// <summary>
		/// A touch on the page: press, click and release, as the panel's screen receives them.
		/// </summary>
		static void Tap(ScreenFm page, int x, int y)
		{
			// Invokes ScreenFm's protected OnMouseDown, OnClick and OnMouseUp in that order with
			// one event, as a touch arrives; OnClick is looked up by its EventArgs signature,
			// which the MouseEventArgs also fits.
			MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
			foreach (string name in new string[] { "OnMouseDown", "OnClick", "OnMouseUp" })
				typeof(ScreenFm).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance, null,
					new Type[] { name == "OnClick" ? typeof(EventArgs) : typeof(MouseEventArgs) }, null).Invoke(page, new object[] { e });
		}

		[Fact]
		public void AVoiceRecorderOnAPageRecordsAndPlaysItsSlotsWithRealClicks()
		{
			// An 800 x 454 page with the recorder at 100,100 puts its button row where the taps
			// below aim.
			ScreenFm page = new ScreenFm();
			page.Size = new Size(800, 454);
			VoiceRecorder recorder = new VoiceRecorder();
			recorder.Location = new Point(100, 100);
			recorder.Size = new Size(300, 110);
			page.AddControl(recorder);
			fm.GotoPage(page);
			string file = Path.Combine(DataStore.GlobalFunctions.InternalStorage, "2.wav");
			File.Delete(file);

			// The buttons, 40 x 40 from x 110 at y 161: Prev, Next, Play, Stop, Rec, PlayAll, Clear.
			Tap(page, 170, 181);	// Next: slot 2
			Tap(page, 290, 181);	// Rec
			Scan(1200);
			Tap(page, 250, 181);	// Stop
			Assert.Equal(1, MediaFunctions.GetMediaLength(file));
			Tap(page, 210, 181);	// Play
			Assert.Equal(file, SoundDevice.Playing);
			// A second Stop ends playback before the file is deleted.
			Tap(page, 250, 181);
			File.Delete(file);
		}

		[Fact]
		public void TheBeeperSoundsOnlyWhenEnabled()
		{
			// StartBeep sounds only while BeeperEnable is 1; with 0 the call leaves
			// SoundDevice.Beeping false.
			fm.SetValuetoTag(fm.BeeperEnable, 0);
			fm.StartBeep();
			Assert.False(SoundDevice.Beeping);
			fm.SetValuetoTag(fm.BeeperEnable, 1);
			fm.StartBeep();
			Assert.True(SoundDevice.Beeping);
			fm.StopBeep();
			Assert.False(SoundDevice.Beeping);
		}

		[Fact]
		public void PrintScreenPrintsThePanelAsShown()
		{
			// Existing files are counted first, since the folder may not exist yet; PrintScreen
			// must add exactly one image.
			int before = Directory.Exists(Printer.OutputFolder) ? Directory.GetFiles(Printer.OutputFolder).Length : 0;
			fm.PrintScreen();
			string[] pages = Directory.GetFiles(Printer.OutputFolder).OrderBy(f => f).ToArray();
			Assert.Equal(before + 1, pages.Length);
			using (Bitmap page = new Bitmap(pages[pages.Length - 1]))
			{
				// The image has the form's client size, and the corner pixel differs from one just
				// below the centre, so the image is not a single flat colour.
				Assert.Equal(fm.ClientSize, page.Size);
				Assert.NotEqual(page.GetPixel(0, 0), page.GetPixel(page.Width / 2, page.Height / 2 + 40));
			}
		}

		[Fact]
		public void SaveHistoricalWritesTheChosenRangeAtTheChosenInterval()
		{
			// A pen logged once a second, values 0..9.
			DateTime t0 = new DateTime(2026, 3, 1, 10, 0, 0);
			string dir = Path.Combine(DataStore.GlobalFunctions.DataStorePath, "DataLog");
			Directory.CreateDirectory(dir);
			using (BinaryWriter w = new BinaryWriter(File.Create(Path.Combine(dir, "DeviceTestPen.dat"))))
			{
				for (int i = 0; i < 10; i++)
				{
					w.Write(t0.AddSeconds(i).Ticks);
					w.Write((double)i);
				}
			}
			// The DataLog table is reduced to this one pen, so the CSV has only its column.
			DataTable log = Table("DataLog", "TagName");
			log.Rows.Clear();
			log.Rows.Add("DeviceTestPen");
			// RemovableDisk points at a fresh temp folder, so the single CSV found there is this
			// call's output.
			string disk = Path.Combine(Path.GetTempPath(), "DeviceTestsDisk");
			if (Directory.Exists(disk))
				Directory.Delete(disk, true);
			Directory.CreateDirectory(disk);
			DataTable settings = Table("Settings", "RemovableDisk");
			if (settings.Rows.Count == 0)
				settings.Rows.Add(settings.NewRow());
			settings.Rows[0]["RemovableDisk"] = disk;

			// The dialog's range from t0+2 s to t0+6 s at "2 sec" takes the place of the "1 sec"
			// passed in; the expected CSV is a header and two rows 2 s apart.
			AnswerRange(t0.AddSeconds(2), t0.AddSeconds(6), "2 sec");
			fm.SaveHistoricaltoFile("", 0, "1 sec");
			string[] lines = File.ReadAllLines(Directory.GetFiles(disk, "*.csv").Single());
			Assert.Equal(new string[] { "Time, DeviceTestPen", "2026/03/01 10:00:02, 3", "2026/03/01 10:00:04, 5" }, lines);
		}

		[Fact]
		public void SetSystemDateTimeMovesThePanelClockNotThisMachines()
		{
			// SetSystemDateTime sets one field of the panel clock, from a number or from a tag's
			// value; after a scan the RTC tags show it, while the machine's own year is unchanged.
			int year = DateTime.Now.Year;
			fm.SetSystemDateTime("Year", 2032);
			fm.SetValuetoTag(fm.CANopen_Block1_0, 7);
			fm.SetSystemDateTime("Month", fm.CANopen_Block1_0);
			Scan(300);
			Assert.Equal(2032, fm.RTC_Year.Value);
			Assert.Equal(7, fm.RTC_Month.Value);
			Assert.Equal(year, DateTime.Now.Year);
			// A label in Date format reads the panel clock, so its text ends with the new year.
			DateTimeLabel label = new DateTimeLabel();
			label.DateTimeFormat.DateTimeFormat = FormatData.DateTimeFormats.Date;
			label.UpdateDateTime();
			Assert.EndsWith("/2032", label.Text);

			// 31 June does not exist: the clock stays as it was.
			fm.SetSystemDateTime("Day", 31);
			fm.SetSystemDateTime("Month", 6);
			Scan(300);
			Assert.Equal(31, fm.RTC_Day.Value);
			Assert.Equal(7, fm.RTC_Month.Value);
		}
	}
}
