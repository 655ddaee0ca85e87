using System;
using System.Drawing;

namespace NetToolKit
{
	/// <summary>
	/// Colour helpers for recolouring symbols and shading surfaces. The results keep the alpha of
	/// the colour passed first, so a transparent shape stays transparent when recoloured.
	/// </summary>
	public class NetColor
	{
		public NetColor()
		{
		}

		/// <summary>
		/// Maps the grey level of source onto a gradient that runs black - color - white: dark
		/// parts of the shape become a dark shade of color, mid greys color itself, light parts a
		/// light tint.
		/// </summary>
		public static Color GrayscaleToColorGradient(Color source, Color color)
		{
			int gray = (source.R * 299 + source.G * 587 + source.B * 114) / 1000;
			if (gray < 128)
			{
				return Color.FromArgb(source.A, color.R * gray / 128, color.G * gray / 128, color.B * gray / 128);
			}
			int t = gray - 128;
			return Color.FromArgb(source.A, color.R + (255 - color.R) * t / 127, color.G + (255 - color.G) * t / 127, color.B + (255 - color.B) * t / 127);
		}

		/// <summary>
		/// Moves from start towards end by ratio thousandths: 0 gives start, 1000 gives end.
		/// </summary>
		public static Color GetInterpolatedColor(Color start, Color end, int ratio)
		{
			int r = start.R + (end.R - start.R) * ratio / 1000;
			int g = start.G + (end.G - start.G) * ratio / 1000;
			int b = start.B + (end.B - start.B) * ratio / 1000;
			return Color.FromArgb(start.A, Clamp(r), Clamp(g), Clamp(b));
		}

		/// <summary>
		/// Adds amount to each of red, green and blue (negative darkens), within 0..255.
		/// </summary>
		public static Color GetAdjustColorBrightness(Color color, int amount)
		{
			return Color.FromArgb(color.A, Clamp(color.R + amount), Clamp(color.G + amount), Clamp(color.B + amount));
		}

		/// <summary>
		/// Fills rect with steps bands running from startColor to endColor: from the bottom up
		/// when vertical, else from left to right.
		/// </summary>
		public static void DrawGradientRectangle(Graphics g, RectangleF rect, bool vertical, int steps, Color startColor, Color endColor)
		{
			if (steps < 1)
			{
				steps = 1;
			}
			for (int i = 0; i < steps; i++)
			{
				Color color = GetInterpolatedColor(startColor, endColor, steps == 1 ? 0 : i * 1000 / (steps - 1));
				RectangleF band;
				if (vertical)
				{
					float h = rect.Height / steps;
					band = new RectangleF(rect.X, rect.Bottom - (i + 1) * h, rect.Width, h);
				}
				else
				{
					float w = rect.Width / steps;
					band = new RectangleF(rect.X + i * w, rect.Y, w, rect.Height);
				}
				SolidBrush brush = new SolidBrush(color);
				g.FillRectangle(brush, band);
				brush.Dispose();
			}
		}

		private static int Clamp(int value)
		{
			return Math.Max(0, Math.Min(255, value));
		}
	}
}
