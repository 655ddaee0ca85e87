using System.Collections.Generic;
using ControlsLib;

namespace GlobalLib
{
	/// <summary>
	/// Helpers of the design-time tool used by the ControlsLib editors.
	/// </summary>
	public static class GlobalFunctions
	{
		public enum DataLocations
		{
			InternalStorage, RemovableDisk
		}

		/// <summary>
		/// Releases the bitmaps of every band in the list or array.
		/// </summary>
		public static void DisposeBmp(IEnumerable<BandData> Bands)
		{
			foreach (BandData bd in Bands)
			{
				bd.DisposeBmp();
			}
		}
	}
}
