using System;
using System.Windows.Forms;

namespace NetToolKit
{
	/// <summary>
	/// Small helpers shared by the symbol controls and their pages.
	/// </summary>
	public class NetMisc
	{
		public NetMisc()
		{
		}

		/// <summary>
		/// value limited to min..max.
		/// </summary>
		public static double NetClamp(double value, double min, double max)
		{
			if (value < min)
			{
				return min;
			}
			if (value > max)
			{
				return max;
			}
			return value;
		}

		/// <summary>
		/// Replaces the combo's items with the entries of a comma separated list, in list order.
		/// </summary>
		public static void PopulateCombo(ComboBox combo, string items)
		{
			combo.Items.Clear();
			if (items == null)
			{
				return;
			}
			string[] list = items.Split(',');
			for (int i = 0; i < list.Length; i++)
			{
				combo.Items.Add(list[i]);
			}
		}
	}
}
