using System;

namespace DataStore
{
	/// <summary>
	/// Helpers on alarm records.
	/// </summary>
	public static class AlarmFunctions
	{
		/// <summary>
		/// The alarm's type as shown in the alarm boxes' type column.
		/// </summary>
		public static string GetAlarmType(TAlmList pAlarm)
		{
			return pAlarm.m_Type.ToString();
		}
	}
}
