using System;
using System.IO;
using System.Text;

namespace NetToolKit
{
	/// <summary>
	/// Reads the project's resources: each one is a file &lt;folder&gt;\&lt;name&gt;_&lt;res&gt;
	/// (for example Pump_BmpFile, Pump_BmpFile0, Pump_DelayData), as BitmapCtrl reads a still
	/// picture.
	/// </summary>
	public class ResourceManager
	{
		// Set by every control from DataStore.GlobalFunctions.ResourceFolder.
		public static string ResourceFolder = "";

		/// <summary>
		/// The resource as bytes (typeof(byte[])) or text (typeof(string)); null when the file is
		/// missing. kind names the resource's owner (Picture, SymbolFactory).
		/// </summary>
		public static object LoadResource(string folder, string kind, string name, string res, Type type)
		{
			string file = Path.Combine(folder, name + "_" + res);
			if (!File.Exists(file))
				return null;
			byte[] data = File.ReadAllBytes(file);
			if (type == typeof(string))
				return Encoding.UTF8.GetString(data);
			return data;
		}
	}
}
