using System;
using System.Collections.Generic;

namespace LanguageTool
{
	/// <summary>
	/// Looks up the text of a key in the current language.
	/// </summary>
	public static class LangFuncs
	{
		// While true the converters write raw enum names instead of translated labels.
		public static bool SavingXml = false;

		// Key -> text of the current language.
		public static Dictionary<string, string> Strings = new Dictionary<string, string>();

		/// <summary>
		/// The key's text in the current language, or the key itself where there is none.
		/// </summary>
		public static string GetString(string key)
		{
			string text;
			if (key != null && Strings.TryGetValue(key, out text))
				return text;
			return key;
		}

		/// <summary>
		/// The key's text followed by the suffix as it stands.
		/// </summary>
		public static string GetString(string key, string suffix)
		{
			return GetString(key) + suffix;
		}
	}
}
