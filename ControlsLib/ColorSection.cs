/*
 * Pairs a colour with the upper percentage it applies to, defaulting to black at 100, and prints
 * as the colour text, a dash and the percent, such as "Color [Red] - 50%".
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace ControlsLib
{
	public class ColorSection
	{
		Color color = Color.Black;
		decimal maximumPercent = 100;

		public ColorSection()
		{
		}

		/// <summary>
		/// Copies both values from another section; a null section throws.
		/// </summary>
		public ColorSection( ColorSection section )
		{
			this.color = section.color;
			this.maximumPercent = section.maximumPercent;
		}

		public ColorSection( Color color, decimal maximumPercent )
		{
			this.color = color;
			this.maximumPercent = maximumPercent;
		}

		public override string ToString()
		{
			return color.ToString() + " - " + maximumPercent.ToString() + "%";
		}

		public Color Color
		{
			get
			{
				return color;
			}
			set
			{
				if ( color != value )
				{
					color = value;
				}
			}
		}

		public decimal MaximumPercent
		{
			get
			{
				return maximumPercent;
			}
			set
			{
				if ( maximumPercent != value )
				{
					maximumPercent = value;
				}
			}
		}
	}
}
