using System;
using System.Drawing;

namespace NetToolKit
{
	/// <summary>
	/// Fitting and centring rectangles.
	/// </summary>
	public class NetRectangle
	{
		public NetRectangle()
		{
		}

		/// <summary>
		/// The largest rectangle with the proportions width:height that fits in bounds, centred in
		/// bounds, or at its top left corner when alignTopLeft is set.
		/// </summary>
		public static Rectangle NetBoundObjectInRect(Rectangle bounds, int width, int height, bool alignTopLeft)
		{
			if (width <= 0 || height <= 0)
			{
				return bounds;
			}
			Size size = NetScaleToSize(bounds.Size, new Size(width, height));
			Rectangle rect = new Rectangle(bounds.Location, size);
			if (!alignTopLeft)
			{
				rect.X += (bounds.Width - size.Width) / 2;
				rect.Y += (bounds.Height - size.Height) / 2;
			}
			return rect;
		}

		/// <summary>
		/// Scales source up or down, keeping its proportions, to the largest size inside box.
		/// </summary>
		public static Size NetScaleToSize(Size box, Size source)
		{
			if (source.Width <= 0 || source.Height <= 0)
			{
				return box;
			}
			// Compare box.W/src.W with box.H/src.H without rounding.
			if ((long)box.Width * source.Height <= (long)box.Height * source.Width)
			{
				return new Size(box.Width, (int)((long)source.Height * box.Width / source.Width));
			}
			return new Size((int)((long)source.Width * box.Height / source.Height), box.Height);
		}

		/// <summary>
		/// Moves rect so that its centre lies on center, horizontally and/or vertically.
		/// </summary>
		public static Rectangle CenterRect(Rectangle rect, Point center, bool horizontal, bool vertical)
		{
			if (horizontal)
			{
				rect.X = center.X - rect.Width / 2;
			}
			if (vertical)
			{
				rect.Y = center.Y - rect.Height / 2;
			}
			return rect;
		}
	}
}
