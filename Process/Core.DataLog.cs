using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using ControlsLib;
using DataStore;

namespace Process
{
    /// <summary>
    /// The data log, the schedulers, the realtime trends' samples and the store's memory check of
    /// Core. The data log samples the tags of the DataLog table (TagName, Speed in seconds) into
    /// DataStorePath\DataLog\&lt;tag&gt;.dat, in the form CPenData decodes.
    /// </summary>
    public partial class Core
    {
        DataStore.DataStore m_TagDataStore;
        bool m_DataLoging = false;
        long[] m_LastSample;
        bool m_MemoryFull = false;
        int m_MemCheckSecond = -1;
        List<int> m_StoppedSchedulers = new List<int>();
        DateTime m_LastSchedTime = DateTime.MinValue;

        /// <summary>
        /// The data-log pens, one per row of the DataLog table, in its order.
        /// </summary>
        public DataStore.DataStore TagDataStore
        {
            get
            {
                if (m_TagDataStore == null)
                {
                    List<CPenData> pens = new List<CPenData>();
                    DataTable dt = ControlsLib.GlobalFunctions.RunTimeDataSet.Tables["DataLog"];
                    if (dt != null)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            CPenData pen = new CPenData(dr[0].ToString());
                            int speed;
                            if (dt.Columns.Contains("Speed") && int.TryParse(dr["Speed"].ToString(), out speed) && speed > 0)
                            {
                                pen.Speed = speed;
                            }
                            pen.Trigger = CPenData.TriggerMode.Periodic;
                            pens.Add(pen);
                        }
                    }
                    m_TagDataStore = new DataStore.DataStore(pens.ToArray());
                }
                return m_TagDataStore;
            }
        }

        string DataLogFolder
        {
            get { return Path.Combine(DataStore.GlobalFunctions.DataStorePath, "DataLog"); }
        }

        /// <summary>
        /// Runs on every 100 ms scan: the schedulers, the data log, the realtime trends' samples
        /// and, once a second, the memory check.
        /// </summary>
        void ScanDataLog(DateTime now)
        {
            RunSchedulers(now);
            SampleDataLog(now);
            for (int i = 0; i < ControlsLib.GlobalFunctions.RTs.Count; i++)
            {
                if (!ControlsLib.GlobalFunctions.RTs[i].IsDisposed)
                {
                    ControlsLib.GlobalFunctions.RTs[i].GetTempData();
                }
            }
            if (now.Second != m_MemCheckSecond)
            {
                m_MemCheckSecond = now.Second;
                CheckMemory();
            }
        }

        public void StartDataLog()
        {
            m_LastSample = new long[TagDataStore.m_Pens.Length];
            for (int i = 0; i < m_LastSample.Length; i++)
            {
                m_LastSample[i] = -1;
            }
            m_DataLoging = true;
            SetSystemTag("IsDataLoging", 1);
        }

        public void StopDataLog()
        {
            m_DataLoging = false;
            SetSystemTag("IsDataLoging", 0);
        }

        /// <summary>
        /// Each pen takes one sample per Speed seconds of the panel clock (the tag's value as the
        /// screens show it); nothing is written while the store is full.
        /// </summary>
        void SampleDataLog(DateTime now)
        {
            if (!m_DataLoging || m_MemoryFull)
            {
                return;
            }
            CPenData[] pens = TagDataStore.m_Pens;
            for (int i = 0; i < pens.Length; i++)
            {
                long slot = now.Ticks / (pens[i].Speed * TimeSpan.TicksPerSecond);
                int idx = ControlsLib.GlobalFunctions.GetTagIndex(pens[i].Name);
                if (slot == m_LastSample[i] || idx < 0)
                {
                    continue;
                }
                m_LastSample[i] = slot;
                Directory.CreateDirectory(DataLogFolder);
                using (FileStream fs = new FileStream(Path.Combine(DataLogFolder, pens[i].Name + ".dat"), FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
                {
                    BinaryWriter writer = new BinaryWriter(fs);
                    writer.Write(now.Ticks);
                    writer.Write(ControlsLib.GlobalFunctions.Tags[idx].ValueDouble);
                    writer.Flush();
                }
            }
        }

        public void ClearData()
        {
            if (Directory.Exists(DataLogFolder))
            {
                foreach (string file in Directory.GetFiles(DataLogFolder, "*.dat"))
                {
                    File.Delete(file);
                }
            }
            CheckMemory();
        }

        /// <summary>
        /// Copies the data-log files to the removable disk (its DataLog folder there).
        /// </summary>
        public void DumpData()
        {
            if (RemovableDiskReady())
            {
                DumpFiles("DataLog", "*.dat");
            }
        }

        /// <summary>
        /// The store holds StorageSizeKB kilobytes (Settings table; none: no limit). MemoryUesdPresent
        /// is the part of it the files under DataStorePath fill, in percent; when they fill it,
        /// MemoryFull is 1, the alarm history and the data log stop and the warning shows until a
        /// clear makes room.
        /// </summary>
        void CheckMemory()
        {
            long size = 0;
            DataTable dt = ControlsLib.GlobalFunctions.RunTimeDataSet.Tables["Settings"];
            if (dt != null && dt.Rows.Count > 0 && dt.Columns.Contains("StorageSizeKB"))
            {
                long.TryParse(dt.Rows[0]["StorageSizeKB"].ToString(), out size);
            }
            size *= 1024;
            long used = 0;
            if (Directory.Exists(DataStore.GlobalFunctions.DataStorePath))
            {
                foreach (string file in Directory.GetFiles(DataStore.GlobalFunctions.DataStorePath, "*", SearchOption.AllDirectories))
                {
                    used += new FileInfo(file).Length;
                }
            }
            SetSystemTag("MemoryUesdPresent", (size > 0) ? Math.Min(100, used * 100 / size) : 0);
            bool full = size > 0 && used >= size;
            if (full != m_MemoryFull)
            {
                m_MemoryFull = full;
                SetSystemTag("MemoryFull", full ? 1 : 0);
                if (full)
                    WarningDlg.Show();
                else
                    WarningDlg.Hide();
            }
        }

        /// <summary>
        /// Starts (Enable 1) or stops (Enable 0) scheduler SchedulerIdx (counted from 1 in the
        /// Scheduler table; 0: all of them). The schedulers run from the start.
        /// </summary>
        public void EnableScheduler(int SchedulerIdx, int Enable)
        {
            int cnt = ControlsLib.GlobalFunctions.GetSchedulerCnt();
            for (int i = 1; i <= cnt; i++)
            {
                if (SchedulerIdx == 0 || SchedulerIdx == i)
                {
                    m_StoppedSchedulers.Remove(i);
                    if (Enable == 0)
                    {
                        m_StoppedSchedulers.Add(i);
                    }
                }
            }
        }

        /// <summary>
        /// Each scheduler that is not stopped raises SchedulerEvent with its number once a day,
        /// when the panel clock passes the Time (hh:mm:ss) of its row.
        /// </summary>
        void RunSchedulers(DateTime now)
        {
            DataTable dt = ControlsLib.GlobalFunctions.RunTimeDataSet.Tables["Scheduler"];
            if (dt != null && dt.Columns.Contains("Time") && m_LastSchedTime != DateTime.MinValue)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    TimeSpan ts;
                    if (m_StoppedSchedulers.Contains(i + 1) || !TimeSpan.TryParse(dt.Rows[i]["Time"].ToString(), out ts))
                    {
                        continue;
                    }
                    // The last time the clock passed it, today or yesterday.
                    DateTime t = now.Date + ts;
                    if (t > now)
                    {
                        t = t.AddDays(-1);
                    }
                    if (t > m_LastSchedTime && SchedulerEvent != null)
                    {
                        SchedulerEvent(i + 1);
                    }
                }
            }
            m_LastSchedTime = now;
        }

        public void SetRealtimeTrendBox(string FunctionName, int No)
        {
            CallBoxFunction(typeof(RealtimeTrendBox), FunctionName, No);
        }

        public void SetHistoricalTrendBox(string FunctionName, int No)
        {
            CallBoxFunction(typeof(HistoricalTrendBox), FunctionName, No);
        }
    }
}
