using System;
using System.Runtime.InteropServices;

namespace DataStore
{
	/// <summary>
	/// Header of Alarm.lst (20 bytes): the record size and how many records follow.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct TAlmHead
	{
		public uint Hash;
		public ushort Ver;
		public ushort AlmListSize;
		public uint NewAlmListCount;
		public uint AlmStartIdx;
		public uint AlmListLimit;
	}

	/// <summary>
	/// One alarm as the alarm list holds it and Alarm.lst stores it (a 200-byte record).
	/// m_ActTime is seconds since 1970-01-01 in the panel's time (0: none); Status 0 is cleared,
	/// 1 back to normal, above 1 active.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi, Size = 200)]
	public class TAlmList
	{
		public int m_Type;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string m_Name = "";
		public UInt64 m_ActTime;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
		public string m_Msg = "";
		public double m_Value;
		public int m_Decimal;
		public int m_Group;
		public int m_Acked;
		public int Status;
	}
}
