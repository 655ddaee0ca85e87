using System;

namespace DataStore
{
	/// <summary>
	/// Helpers on alarm records.
	/// </summary>
	public static class AlarmFunctions
	{
		// The names of the alarm types by m_Type (0: none).
		public static string[] AlarmTypes = { "", "Alarm", "Event" };

		/// <summary>
		/// The alarm's type as shown in the alarm boxes' type column.
		/// </summary>
		public static string GetAlarmType(TAlmList pAlarm)
		{
			if (pAlarm.m_Type > 0 && pAlarm.m_Type < AlarmTypes.Length)
				return AlarmTypes[pAlarm.m_Type];
			return pAlarm.m_Type.ToString();
		}

		/// <summary>
		/// The type number of that name (case is ignored); any other name gives Event.
		/// </summary>
		public static int GetAlarmTypeNo(string Name)
		{
			for (int i = 1; i < AlarmTypes.Length; i++)
			{
				if (string.Equals(AlarmTypes[i], Name, StringComparison.OrdinalIgnoreCase))
					return i;
			}
			return 2;
		}
	}
}
