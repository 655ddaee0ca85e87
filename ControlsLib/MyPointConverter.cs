/*
 * Converts a MyPoint to and from text of the form "X;Y", so "10;20" becomes MyPoint(10, 20) and
 * back.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Globalization;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using GlobalLib;

namespace ControlsLib
{
	public class MyPointConverter : TypeConverter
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
			if (value == null || value.ToString().Length == 0)
			{
				// Null or empty text goes to the base converter, which throws
				// NotSupportedException.
				return base.ConvertFrom(context, culture, value);
			}
			char c = ';';
			string text = (string)value;
			char[] separator = new char[1] { c };
			// int.Parse uses the current culture, not the culture argument. A third field is
			// ignored, and a missing second field throws IndexOutOfRangeException.
			string[] array = text.Split(separator);
			return new MyPoint(int.Parse(array[0]), int.Parse(array[1]));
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
				// A null value is handed to the base converter, which returns an empty string when
				// the destination is string.
				return base.ConvertTo(context, culture, value, destinationType);
			}
			if (destinationType == typeof(string))
			{
				char c = ';';
				MyPoint myPoint = (MyPoint)value;
				Int32Converter intConverter = TypeDescriptor.GetConverter(typeof(int)) as Int32Converter;
				string[] values = new string[2]
				{
					intConverter.ConvertToString(myPoint.X),
					intConverter.ConvertToString(myPoint.Y)
				};
				return string.Join(c.ToString(), values);
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
