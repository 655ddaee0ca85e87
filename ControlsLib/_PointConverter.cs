/*
 * Converts Point values to and from "X;Y" text. It also exposes X and Y as sub-properties in that
 * order and builds a new Point from them through CreateInstance.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using GlobalLib;

namespace ControlsLib
{
	public class _PointConverter : TypeConverter
	{
		public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
		{
			// Both "X" and "Y" entries must be present and boxed ints, or the cast throws.
			return new Point((int)propertyValues["X"], (int)propertyValues["Y"]);
		}

		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			return TypeDescriptor.GetProperties(value, attributes).Sort(new string[2] { "X", "Y" });
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			// Reports true for every source type, but ConvertFrom casts value to string, so a
			// non-string value throws InvalidCastException.
			return true;
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			string text = (string)value;
			char[] separator = new char[1] { ';' };
			string[] array = text.Split(separator);
			// Returns null unless the text has exactly two numeric parts. Example: "3;4" gives
			// Point(3, 4), and "3;4;5" gives null.
			if (array.Length == 2 && GlobalFunctions.IsNumber(array[0]) && GlobalFunctions.IsNumber(array[1]))
			{
				return new Point(int.Parse(array[0]), int.Parse(array[1]));
			}
			return null;
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			return true;
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			// Writes "X;Y" with the current culture, whatever destinationType is asked for.
			Point point = (Point)value;
			return string.Join(";", new string[2]
			{
				point.X.ToString(),
				point.Y.ToString()
			});
		}
	}
}
