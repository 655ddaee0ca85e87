using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using ControlsLib;
using DataStore;

namespace Process
{
    /// <summary>
    /// Core's devices: sound (the stand-in SoundDevice), the printer (the stand-in Printer), the
    /// panel's clock, and the historical alarms and data printed or saved over a chosen range.
    /// </summary>
    public partial class Core
    {
        /// <summary>
        /// The panel's clock runs this far from this machine's clock; SetSystemDateTime moves it.
        /// </summary>
        TimeSpan m_ClockOffset = TimeSpan.Zero;

        #region Sound
        /// <summary>
        /// A bare file name (as VoiceRecorder passes it) lies in the internal storage.
        /// </summary>
        static string SoundFile(string FileName)
        {
            Directory.CreateDirectory(DataStore.GlobalFunctions.InternalStorage);
            return Path.Combine(DataStore.GlobalFunctions.InternalStorage, FileName);
        }

        /// <summary>
        /// Loop "One time" plays the file once; any other value repeats it until StopSound.
        /// </summary>
        public void PlaySound(string FileName, string Loop)
        {
            SoundDevice.Play(SoundFile(FileName), Loop != "One time");
        }

        public void StopSound()
        {
            SoundDevice.Stop();
        }

        public bool StartRecording(string SaveFilename)
        {
            return SoundDevice.StartRecording(SoundFile(SaveFilename));
        }

        public void StopRecording()
        {
            SoundDevice.StopRecording();
        }

        /// <summary>
        /// The beeper sounds only while the BeeperEnable tag is on.
        /// </summary>
        public void StartBeep()
        {
            if (SystemTag("BeeperEnable").Value != 0)
                SoundDevice.Beep(true);
        }

        public void StopBeep()
        {
            SoundDevice.Beep(false);
        }
        #endregion

        #region Clock
        /// <summary>
        /// Sets one part of the panel's clock: SelectItem "Year", "Month", "Day", "Hour", "Min" or
        /// "Sec" (as the RTC tags are named), TagValue a tag or a number. A date that does not exist
        /// leaves the clock as it is. This machine's clock is never set.
        /// </summary>
        public void SetSystemDateTime(string SelectItem, object TagValue)
        {
            AnalogTag tag = TagValue as AnalogTag;
            int v = (int)((tag != null) ? ReadValue(tag) : Convert.ToDouble(TagValue, CultureInfo.InvariantCulture));
            DateTime t = DateTime.Now + m_ClockOffset;
            int[] parts = { t.Year, t.Month, t.Day, t.Hour, t.Minute, t.Second };
            int idx = Array.IndexOf(new string[] { "Year", "Month", "Day", "Hour", "Min", "Sec" }, SelectItem);
            if (idx < 0)
                return;
            parts[idx] = v;
            try
            {
                t = new DateTime(parts[0], parts[1], parts[2], parts[3], parts[4], parts[5]);
            }
            catch (ArgumentOutOfRangeException)
            {
                return;
            }
            m_ClockOffset = t - DateTime.Now;
            DataStore.GlobalFunctions.CurSystemTime = t;
        }
        #endregion

        #region Print and save
        /// <summary>
        /// The screen as shown (the main form with an open popup over it).
        /// </summary>
        Bitmap CaptureScreen()
        {
            Bitmap bmp = new Bitmap(m_MainForm.ClientSize.Width, m_MainForm.ClientSize.Height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.CopyFromScreen(m_MainForm.PointToScreen(Point.Empty), Point.Empty, m_MainForm.ClientSize);
            }
            return bmp;
        }

        public void PrintScreen()
        {
            using (Bitmap bmp = CaptureScreen())
            {
                Printer.PrintPage(bmp);
            }
        }

        /// <summary>
        /// Saves the screen as a bitmap file on the removable disk (as DumpAlarm saves there).
        /// </summary>
        public void SavetScreentoFile()
        {
            if (!RemovableDiskReady())
                return;
            using (Bitmap bmp = CaptureScreen())
            {
                bmp.Save(SaveFileName("Screen", ".bmp"), ImageFormat.Bmp);
            }
        }

        string SaveFileName(string Prefix, string Ext)
        {
            return Path.Combine(RemovableDisk, Prefix + DataStore.GlobalFunctions.CurSystemTime.ToString("yyyyMMdd_HHmmss") + Ext);
        }

        /// <summary>
        /// SetDateTimeDlg asks for the range (and the interval when Interval is not empty);
        /// false when it is cancelled. FunctionName and Num are not used: the code shows no choice
        /// they make.
        /// </summary>
        bool AskRange(string Interval, out DateTime Start, out DateTime End, out string IntervalStr)
        {
            SetDateTimeDlg dlg = new SetDateTimeDlg(m_MainForm, Interval);
            bool ok = dlg.ShowDialog() == DialogResult.OK;
            Start = dlg.StartDateTime;
            End = dlg.EndDateTime;
            IntervalStr = dlg.IntervalStr;
            dlg.Dispose();
            return ok;
        }

        public void PrintHistoricalAlarm(string FunctionName, double Num)
        {
            DateTime start, end;
            string interval;
            if (AskRange("", out start, out end, out interval))
                PrintLines(HistoricalAlarmLines(start, end));
        }

        public void PrintHistoricalData(string FunctionName, double Num, string Interval)
        {
            DateTime start, end;
            string interval;
            if (AskRange(Interval, out start, out end, out interval))
                PrintLines(HistoricalDataLines(start, end, interval));
        }

        /// <summary>
        /// Saves the data log over the chosen range as a text file (CSV) on the removable disk.
        /// </summary>
        public void SaveHistoricaltoFile(string FunctionName, double Num, string Interval)
        {
            DateTime start, end;
            string interval;
            if (RemovableDiskReady() && AskRange(Interval, out start, out end, out interval))
                File.WriteAllLines(SaveFileName("Data", ".csv"), HistoricalDataLines(start, end, interval).ToArray());
        }

        /// <summary>
        /// The alarms of Alarm.lst that came between Start and End, in the file's order (an
        /// alarm without a value, NULL_DATA, shows none, as in the alarm boxes).
        /// </summary>
        List<string> HistoricalAlarmLines(DateTime Start, DateTime End)
        {
            List<string> lines = new List<string>();
            if (!File.Exists(AlarmFile))
                return lines;
            byte[] buf = File.ReadAllBytes(AlarmFile);
            byte[] rec = new byte[AlmRecLen];
            for (int pos = AlmHeadLen; pos + AlmRecLen <= buf.Length; pos += AlmRecLen)
            {
                Buffer.BlockCopy(buf, pos, rec, 0, AlmRecLen);
                TAlmList alm = (TAlmList)FromBytes(rec, typeof(TAlmList));
                DateTime t = DataStore.DataStore.UnixTimeToDateTime(alm.m_ActTime);
                if (t >= Start && t <= End)
                {
                    lines.Add(TimeText(t, false) + ", " + AlarmFunctions.GetAlarmType(alm) + ", " + alm.m_Name + ", " + alm.m_Msg + ", "
                        + ((alm.m_Value == ControlsLib.GlobalFunctions.NULL_DATA) ? "" : alm.m_Value.ToString("F" + alm.m_Decimal, CultureInfo.InvariantCulture)));
                }
            }
            return lines;
        }

        /// <summary>
        /// The data log from Start to End, one row per whole interval in it that holds samples: the
        /// interval's start and each pen's last sample in that interval (empty where a pen has none).
        /// </summary>
        List<string> HistoricalDataLines(DateTime Start, DateTime End, string IntervalStr)
        {
            List<string> lines = new List<string>();
            CPenData[] pens = (TagDataStore != null) ? TagDataStore.m_Pens : new CPenData[0];
            long step = IntervalTicks(IntervalStr);
            int count = (End < Start) ? 0 : (int)((End - Start).Ticks / step);
            string head = "Time";
            double[][] data = new double[pens.Length][];
            for (int i = 0; i < pens.Length; i++)
            {
                head += ", " + pens[i].Name;
                data[i] = new double[count];
                pens[i].FixData();
                pens[i].Decode(Start, data[i], count, step, false);
            }
            lines.Add(head);
            for (int k = 0; k < count; k++)
            {
                string row = TimeText(Start.AddTicks(step * k), step < TimeSpan.TicksPerSecond);
                bool any = false;
                for (int i = 0; i < pens.Length; i++)
                {
                    bool none = data[i][k] == ControlsLib.GlobalFunctions.NULL_DATA;
                    row += ", " + (none ? "" : data[i][k].ToString(CultureInfo.InvariantCulture));
                    any |= !none;
                }
                if (any)
                    lines.Add(row);
            }
            return lines;
        }

        /// <summary>
        /// The interval as SetDateTimeDlg offers it ("100 ms", "1 sec", "5 min"...); 1 sec otherwise.
        /// </summary>
        static long IntervalTicks(string IntervalStr)
        {
            string[] s = (IntervalStr ?? "").Split(' ');
            int n;
            if (s.Length != 2 || !int.TryParse(s[0], out n) || n <= 0)
                return TimeSpan.TicksPerSecond;
            switch (s[1])
            {
                case "ms":
                    return n * TimeSpan.TicksPerMillisecond;
                case "min":
                    return n * TimeSpan.TicksPerMinute;
                default:
                    return n * TimeSpan.TicksPerSecond;
            }
        }

        static string TimeText(DateTime t, bool Tenths)
        {
            return t.ToString(DataStore.GlobalFunctions.DateFormat + " " + DataStore.GlobalFunctions.TimeFormat + (Tenths ? ".f" : ""), DataStore.GlobalFunctions.DateTimeInfo);
        }

        /// <summary>
        /// Lays the lines out on A4 pages (96 dpi) and prints them.
        /// </summary>
        static void PrintLines(List<string> lines)
        {
            const int Width = 794, Height = 1123, Margin = 48;
            using (Font font = new Font("Tahoma", 10F))
            {
                int lineHeight = font.Height;
                int perPage = (Height - 2 * Margin) / lineHeight;
                for (int first = 0; first == 0 || first < lines.Count; first += perPage)
                {
                    using (Bitmap page = new Bitmap(Width, Height))
                    using (Graphics g = Graphics.FromImage(page))
                    {
                        g.Clear(Color.White);
                        for (int k = first; k < lines.Count && k < first + perPage; k++)
                        {
                            g.DrawString(lines[k], font, Brushes.Black, Margin, Margin + (k - first) * lineHeight);
                        }
                        Printer.PrintPage(page);
                    }
                }
            }
        }
        #endregion
    }
}
