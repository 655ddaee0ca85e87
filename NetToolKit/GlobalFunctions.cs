using System.Drawing;
using System.Drawing.Imaging;

namespace NetToolKit
{
	/// <summary>
	/// Key colours of the picture controls and drawing with a key colour left out.
	/// </summary>
	public class GlobalFunctions
	{
		// Pixels of this colour are left out when a keyed picture is drawn (the same near-black
		// BitmapCtrl keys by default).
		public static Color TransparentKeyColor = Color.FromArgb(8, 8, 8);
		// The colour a round lamp fills outside its circle with (LampBase's region key).
		public static Color RegionKeyColor = Color.FromArgb(10, 10, 10);

		/// <summary>
		/// Draws the whole bitmap stretched to destRect, leaving out the pixels of keyColor.
		/// </summary>
		public static void DrawTransparentImage(Bitmap bmp, Rectangle destRect, Graphics g, Color keyColor)
		{
			ImageAttributes attr = new ImageAttributes();
			attr.SetColorKey(keyColor, keyColor);
			g.DrawImage(bmp, destRect, 0, 0, bmp.Width, bmp.Height, GraphicsUnit.Pixel, attr);
			attr.Dispose();
		}
	}
}
