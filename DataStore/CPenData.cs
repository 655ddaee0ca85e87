using System;
using System.Collections.Generic;
using System.IO;

namespace DataStore
{
	/// <summary>
	/// One data-log pen: the samples the data log writes for a tag, read back for the historical
	/// trend. The log of a pen is the file &lt;decode path&gt;/&lt;Name&gt;.dat, a run of 16-byte
	/// records in time order: the sample time (DateTime ticks, Int64) and the value (double).
	/// </summary>
	public class CPenData
	{
		public enum TriggerMode
		{
			None, Periodic, OnChange
		}

		public string Name;
		// Seconds between samples.
		public int Speed = 1;
		public TriggerMode Trigger = TriggerMode.None;
		public string DecodePath = "";

		// The samples of the last FixData, in time order.
		private List<long> m_Times;
		private List<double> m_Values;

		public CPenData(string name)
		{
			Name = name;
		}

		public string FileName
		{
			get { return Path.Combine(DecodePath, Name + ".dat"); }
		}

		/// <summary>
		/// Reads the pen's log as it stands now; later decodes work on this copy.
		/// </summary>
		public void FixData()
		{
			List<long> times = new List<long>();
			List<double> values = new List<double>();
			if (File.Exists(FileName))
			{
				using (FileStream fs = File.Open(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				using (BinaryReader reader = new BinaryReader(fs))
				{
					long cnt = fs.Length / 16;
					for (long i = 0; i < cnt; i++)
					{
						times.Add(reader.ReadInt64());
						values.Add(reader.ReadDouble());
					}
				}
			}
			m_Times = times;
			m_Values = values;
		}

		/// <summary>
		/// The times of the first and the last sample; both DateTime(0) when there is none.
		/// </summary>
		public void GetTimeRange(out DateTime dtStart, out DateTime dtEnd)
		{
			if (m_Times == null)
				FixData();
			dtStart = new DateTime(0);
			dtEnd = new DateTime(0);
			if (m_Times.Count > 0)
			{
				dtStart = new DateTime(m_Times[0]);
				dtEnd = new DateTime(m_Times[m_Times.Count - 1]);
			}
		}

		/// <summary>
		/// Fills count dots from dtStart, one per step ticks: each dot takes the last sample that
		/// falls in its step, or NULL_DATA when none does. bReserved is not used.
		/// </summary>
		public void Decode(DateTime dtStart, double[] data, int count, long step, bool bReserved)
		{
			if (m_Times == null)
				FixData();
			int idx = m_Times.BinarySearch(dtStart.Ticks);
			if (idx < 0)
				idx = ~idx;
			for (int i = 0; i < count && i < data.Length; i++)
			{
				long t1 = dtStart.Ticks + step * (i + 1);
				double v = ControlsLib.GlobalFunctions.NULL_DATA;
				while (idx < m_Times.Count && m_Times[idx] < t1)
				{
					v = m_Values[idx];
					idx++;
				}
				data[i] = v;
			}
		}
	}
}
