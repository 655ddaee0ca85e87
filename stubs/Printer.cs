// Stand-in for the panel's printer (Core.PrintScreen, PrintHistoricalAlarm, PrintHistoricalData).
// It takes each printed page as an image and writes it as a PNG file in the folder Printer
// beside the program (OutputFolder), named after the time it was printed and its number.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;

namespace Process
{
	public static class Printer
	{
		public static string OutputFolder = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Printer");

		static int m_PageNo = 0;

		// Prints one page; returns the file it was written to.
		public static string PrintPage(Image page)
		{
			Directory.CreateDirectory(OutputFolder);
			m_PageNo++;
			string file = Path.Combine(OutputFolder, DateTime.Now.ToString("yyyyMMdd_HHmmss") + "_" + m_PageNo.ToString("D4") + ".png");
			page.Save(file, ImageFormat.Png);
			return file;
		}
	}
}
