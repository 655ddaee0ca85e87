/*
 * Checks static rules of ControlsLib.GlobalFunctions, imported as GF, and of DataStore: value
 * formatting by tag type, tag lookup by name, the alarm record layout and how a pen decodes its
 * log file. The constructor replaces the global GF.Tags with four entries, one of them null, and
 * rebuilds the tag lists. Dispose restores the saved array and rebuilds the lists again, so
 * lookups in these tests see only the four test entries.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ControlsLib;
using DataStore;
using Xunit;
using GF = ControlsLib.GlobalFunctions;

namespace HMIPanel.Tests
{
	/// <summary>
	/// The shared rules of ControlsLib.GlobalFunctions and DataStore that every control relies on.
	/// </summary>
	public class GlobalFunctionsTests : IDisposable
	{
		/// <summary>
		/// Captured as the instance is built, before the constructor swaps GF.Tags, so Dispose can
		/// put the original back.
		/// </summary>
		GF.TagValue[] oldTags = GF.Tags;

		public GlobalFunctionsTests()
		{
			GF.TagValue a = new GF.TagValue();
			a.Name = "Level";
			a.Type = GF.TagTypes.Analog;
			GF.TagValue b = new GF.TagValue();
			b.Name = "Pump";
			b.Type = GF.TagTypes.Digital;
			b.m_ScanRate = 5;
			GF.TagValue s = new GF.TagValue();
			s.Name = "CurrentSecurityLevel";
			s.ValueDouble = 1;
			// The null slot at index 1 puts Pump at index 2, the index GetTagIndex must return.
			GF.Tags = new GF.TagValue[] { a, null, b, s };
			// Rebuilds TagList and TagTypeList from the new array, as Dispose does after restoring
			// the old one.
			GF.UpdateTagList(GF.TagList, GF.TagTypeList);
		}

		public void Dispose()
		{
			GF.Tags = oldTags;
			GF.UpdateTagList(GF.TagList, GF.TagTypeList);
		}

		[Fact]
		public void AnalogValuesAreCutOrRoundedToTheirDecimals()
		{
			// The last flag chooses rounding over cutting: at 2 decimals 1.239 cuts to 1.23 and
			// rounds to 1.24; -1.25 cut to 1 decimal is -1.2; 2.5 rounded to 0 decimals is 3; 0.1
			// keeps two digits as 0.10.
			Assert.Equal("1.23", GF.GetTagValue(GF.TagTypes.Analog, 2, 1.239, false));
			Assert.Equal("1.24", GF.GetTagValue(GF.TagTypes.Analog, 2, 1.239, true));
			Assert.Equal("-1.2", GF.GetTagValue(GF.TagTypes.Analog, 1, -1.25, false));
			Assert.Equal("3", GF.GetTagValue(GF.TagTypes.Analog, 0, 2.5, true));
			Assert.Equal("0.10", GF.GetTagValue(GF.TagTypes.Analog, 2, 0.1, false));
		}

		[Fact]
		public void OtherTagTypesShowWholeNumbersOrTheirText()
		{
			// Non-analog types ignore the decimals; a trailing true asks for hex, so 255 shows as
			// FF and 165.7 as A5, with its fraction dropped.
			Assert.Equal("1234", GF.GetTagValue(GF.TagTypes.bcUInt, 2, 1234.0, false));
			Assert.Equal("1", GF.GetTagValue(GF.TagTypes.Digital, 2, 1.0, true));
			Assert.Equal("FF", GF.GetTagValue(GF.TagTypes.WORD, 0, 255.0, false, true));
			Assert.Equal("A5", GF.GetTagValue(GF.TagTypes.Analog, 2, 165.7, false, true));
			Assert.Equal("run", GF.GetTagValue(GF.TagTypes.String, 2, "run", false));
			// Text that is no number stays as it is.
			Assert.Equal("TextBox2", GF.GetTrendValue("TextBox2", 2, false));
		}

		[Fact]
		public void TagsAreFoundByNameAndUnboundNamesFindNone()
		{
			// An empty or unknown name gives index -1; an unknown name also gets type Analog and
			// scan rate 1.
			Assert.Equal(2, GF.GetTagIndex("Pump"));
			Assert.Equal(-1, GF.GetTagIndex(""));
			Assert.Equal(-1, GF.GetTagIndex("Nothing"));
			Assert.Equal(GF.TagTypes.Digital, GF.GetTagType("Pump"));
			Assert.Equal(GF.TagTypes.Analog, GF.GetTagType("Nothing"));
			Assert.Equal(5, GF.GetScanRate("Pump"));
			Assert.Equal(1, GF.GetScanRate("Nothing"));
		}

		[Fact]
		public void AlarmRecordsKeepTheirFileLayout()
		{
			// TAlmList must marshal to 200 bytes and TAlmHead to 20; a round trip through
			// unmanaged memory keeps the name, value and time.
			Assert.Equal(200, Marshal.SizeOf(typeof(TAlmList)));
			Assert.Equal(20, Marshal.SizeOf(typeof(TAlmHead)));
			TAlmList alm = new TAlmList();
			alm.m_Name = "Pump";
			alm.m_Value = 3.5;
			// m_ActTime counts seconds from the Unix epoch, so 86400 is one day after it.
			alm.m_ActTime = 86400;
			IntPtr buf = Marshal.AllocHGlobal(200);
			Marshal.StructureToPtr(alm, buf, false);
			TAlmList back = (TAlmList)Marshal.PtrToStructure(buf, typeof(TAlmList));
			Marshal.FreeHGlobal(buf);
			Assert.Equal("Pump", back.m_Name);
			Assert.Equal(3.5, back.m_Value);
			Assert.Equal(new DateTime(1970, 1, 2), DataStore.DataStore.UnixTimeToDateTime(back.m_ActTime));
		}

		[Fact]
		public void PenDecodesItsLogOneDotPerStep()
		{
			// A unique temp folder keeps this log apart from the program's store and from other
			// runs; it is deleted in finally even if an assert fails.
			string dir = Path.Combine(Path.GetTempPath(), "hmipen" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			DateTime t0 = new DateTime(2024, 5, 1, 8, 0, 0);
			try
			{
				using (BinaryWriter w = new BinaryWriter(File.Create(Path.Combine(dir, "Level.dat"))))
				{
					// Four records of ticks and value, at 0, 1, 1.5 and 3 seconds.
					w.Write(t0.Ticks); w.Write(1.0);
					w.Write(t0.AddSeconds(1).Ticks); w.Write(2.0);
					w.Write(t0.AddSeconds(1.5).Ticks); w.Write(2.5);
					w.Write(t0.AddSeconds(3).Ticks); w.Write(4.0);
				}
				CPenData pen = new CPenData("Level");
				DataStore.DataStore store = new DataStore.DataStore();
				store.m_Pens = new CPenData[] { pen };
				// The store decodes from the temp folder, and FixPageData reads each pen's time
				// range from its file.
				store.ChangeDecodePath(dir);
				store.FixPageData(store.m_Pens);

				DateTime st, et;
				pen.GetTimeRange(out st, out et);
				Assert.Equal(t0, st);
				Assert.Equal(t0.AddSeconds(3), et);

				double[] dots = new double[4];
				// Four dots one second apart from t0: 1.0 at 0 s, 2.5 at 1 s where the 1 s and 1.5
				// s records both fall, NULL_DATA at 2 s with no record, and 4.0 at 3 s.
				pen.Decode(t0, dots, 4, TimeSpan.TicksPerSecond, false);
				Assert.Equal(new double[] { 1.0, 2.5, GF.NULL_DATA, 4.0 }, dots);
			}
			finally
			{
				Directory.Delete(dir, true);
			}
		}
	}
}
