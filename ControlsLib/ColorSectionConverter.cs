/*
 * Converts a ColorSection to and from the text "color;percent", for example "Red;50". The color
 * and decimal converters use the caller's culture in both directions.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using DesignTimeTool;
using GlobalLib;

namespace ControlsLib
{
	public class ColorSectionConverter : TypeConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if (sourceType == typeof(string))
			{
				return true;
			}
			return base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			ColorSection colorSection = new ColorSection();
			// Null or empty text gives a default ColorSection rather than null.
			if (value == null || value.ToString().Length == 0)
			{
				return colorSection;
			}
			char c = ';';
			string s = (string)value;
			// Splitting at the last ';' keeps a color whose own list separator is ';' in one
			// piece. Example: "255; 128; 0;75" gives color "255; 128; 0" and MaximumPercent 75.
			int num = s.LastIndexOf(c);
			string[] array = (num < 0) ? new string[1] { s } : new string[2] { s.Substring(0, num), s.Substring(num + 1) };
			ColorConverter colorConverter = new ColorConverter();
			colorSection.Color = (Color)colorConverter.ConvertFromString(context, culture, array[0]);
			DecimalConverter decimalConverter = new DecimalConverter();
			colorSection.MaximumPercent = (decimal)decimalConverter.ConvertFromString(context, culture, array[1]);
			return colorSection;
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(string))
			{
				return true;
			}
			return base.CanConvertTo(context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (value == null)
			{
				return string.Empty;
			}
			if (destinationType == typeof(string))
			{
				char c = ';';
				ColorSection colorSection = value as ColorSection;
				TypeConverter colorConverter = TypeDescriptor.GetConverter(typeof(Color));
				TypeConverter decimalConverter = TypeDescriptor.GetConverter(typeof(decimal));
				// Both parts are written with the same culture that ConvertFrom reads them with.
				string[] values = new string[2]
				{
					colorConverter.ConvertToString(context, culture, colorSection.Color),
					decimalConverter.ConvertToString(context, culture, colorSection.MaximumPercent)
				};
				return string.Join(c.ToString(), values);
			}
			return string.Empty;
		}
	}
}
