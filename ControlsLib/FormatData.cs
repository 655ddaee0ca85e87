/*
 * Holds a date pattern, a time pattern and an ordering choice, and GetDateTimeStrng formats the
 * shared current system time with them. Formatting uses the global DateTimeInfo. The static lists
 * hold the selectable patterns, and the default constructor picks the first date pattern and the
 * first time pattern.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ControlsLib
{
	public class FormatData : IDisposable
	{
		//fuction format string array
		public static List<string> Dates = new List<string>(new string[]{"M/d/yyyy","M/d/yy","MM/dd/yy","MM/dd/yyyy","yy/MM/dd","yyyy-MM-dd","dd/MM/yy","dd-MM-yy"});
		public static List<string> Times = new List<string>(new string[]{"tt h:mm:ss","tt hh:mm:ss","h:mm:ss tt","hh:mm:ss tt","H:mm:ss","HH:mm:ss"});
	    /// <summary>
	    /// Names listed in the same order as the DateTimeFormats members.
	    /// </summary>
	    public static string[] DateTimes = new string[] {"Date", "Time", "DateTime","TimeDate"};


		public FormatData()
		{
			m_DF = Dates[0];
			m_TF = Times[0];
		}

		public FormatData(string df,string tf,DateTimeFormats dtf)
		{
			m_DF = df;
			m_TF = tf;
			m_DTF = dtf;
		}
		
		#region Public Properites

		string m_DF = "";public string DateFormat{get{return m_DF;}set{m_DF = value;}}
		string m_TF = "";public string TimeFormat{get{return m_TF;}set{m_TF = value;}}
		DateTimeFormats m_DTF = DateTimeFormats.DateTime;public DateTimeFormats DateTimeFormat{get{return m_DTF;}set{m_DTF = value;}}
		
		public string GetDateTimeStrng()
		{
			// Both strings are built on every call, whichever mode is chosen.
			string DateStr = DataStore.GlobalFunctions.CurSystemTime.ToString(DateFormat,DataStore.GlobalFunctions.DateTimeInfo);
			string TimeStr = DataStore.GlobalFunctions.CurSystemTime.ToString(TimeFormat,DataStore.GlobalFunctions.DateTimeInfo);
			string FormatStr = "";
			// For example, DateFormat "yyyy-MM-dd" with TimeFormat "HH:mm:ss" in TimeDate mode
			// gives the time string, one space, then the date string. An undefined enum value
			// returns an empty string.
			switch (DateTimeFormat)
		    {
		        case DateTimeFormats.Date:
		            FormatStr = DateStr;
		            break;
		        case DateTimeFormats.Time:
		            FormatStr = TimeStr;
		            break;
		        case DateTimeFormats.DateTime:
		            FormatStr = DateStr + " " + TimeStr;
		            break;
		        case DateTimeFormats.TimeDate:
		            FormatStr = TimeStr + " " + DateStr;
		            break;
		    }

			return FormatStr;
		}
		#endregion
        #region Display data time type

        public enum DateTimeFormats
        {
            /// <summary>
            /// Display the date.
            /// </summary>
            Date,

            /// <summary>
            /// Display the time.
            /// </summary>
            Time,

            /// <summary>
            /// Display both the date and time, with date displayed first.
            /// </summary>
            DateTime,

            /// <summary>
            /// Display both the date and time, with time displayed first.
            /// </summary>
            TimeDate
        }
        #endregion
		
		/// <summary>
		/// Holds no resources, so there is nothing to release.
		/// </summary>
		public void Dispose()
		{
		}
	}
}
