/*
 * Converts an Animation to and from one line of eleven ';'-separated fields. The field order is:
 * move flag, start and end position, From, To, size flag, start and end size, fill flag, start and
 * end fill. ConvertFrom splits the text and parses each field with a converter for that field's
 * type. ConvertTo formats the same fields through matching converters and joins them, so the two
 * field lists must stay in the same order. Both directions choose the culture for Point and Size
 * fields through PartCulture.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using DesignTimeTool;
using GlobalLib;

namespace ControlsLib
{
	public class AnimationConverter : TypeConverter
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
			Animation animation = new Animation();
			// Null or empty text gives a new default Animation, not null. ConvertTo writes a null
			// value as an empty string, so a null value reads back as a default Animation.
			if (value == null || value.ToString().Length == 0)
			{
				return animation;
			}
			char c = ';';
			string s = (string)value;
			char[] separator = new char[1] { c };
			// Point and Size text uses the list separator of the culture, usually ',', so it does
			// not clash with ';'. For a culture whose list separator is ';', the invariant culture
			// is used for these fields.
			CultureInfo partCulture = PartCulture(culture, c);
			// Fields are read by position, so text with fewer than eleven fields throws
			// IndexOutOfRangeException, and any fields after the eleventh are ignored.
			string[] array = s.Split(separator);
			animation.EnableMove = (bool)new MyBoolConverter().ConvertFromString(array[0]);
			animation.StartPosition = (Point)new PointConverter().ConvertFromString(context, partCulture, array[1]);
			animation.EndPosition = (Point)new PointConverter().ConvertFromString(context, partCulture, array[2]);
			// Numbers are parsed with the caller's culture rather than partCulture, matching the
			// way ConvertTo writes them.
			animation.From = (double)new DoubleConverter().ConvertFromString(context, culture, array[3]);
			animation.To = (double)new DoubleConverter().ConvertFromString(context, culture, array[4]);
			animation.EnableSize = (bool)new MyBoolConverter().ConvertFromString(array[5]);
			animation.StartSize = (Size)new SizeConverter().ConvertFromString(context, partCulture, array[6]);
			animation.EndSize = (Size)new SizeConverter().ConvertFromString(context, partCulture, array[7]);
			animation.EnableFill = (bool)new MyBoolConverter().ConvertFromString(array[8]);
			Int32Converter int32Converter = new Int32Converter();
			animation.StartFill = (int)int32Converter.ConvertFromString(context, culture, array[9]);
			animation.EndFill = (int)int32Converter.ConvertFromString(context, culture, array[10]);
			return animation;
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
				Animation animation = value as Animation;
				TypeConverter doubleConverter = TypeDescriptor.GetConverter(typeof(double));
				TypeConverter pointConverter = TypeDescriptor.GetConverter(typeof(Point));
				TypeConverter sizeConverter = TypeDescriptor.GetConverter(typeof(Size));
				TypeConverter intConverter = TypeDescriptor.GetConverter(typeof(int));
				MyBoolConverter boolConverter = new MyBoolConverter();
				CultureInfo partCulture = PartCulture(culture, c);
				// The array order mirrors the indices read in ConvertFrom: index 0 is EnableMove
				// and index 10 is EndFill.
				string[] values = new string[11]
				{
					boolConverter.ValueToString(animation.EnableMove),
					pointConverter.ConvertToString(context, partCulture, animation.StartPosition),
					pointConverter.ConvertToString(context, partCulture, animation.EndPosition),
					doubleConverter.ConvertToString(context, culture, animation.From),
					doubleConverter.ConvertToString(context, culture, animation.To),
					boolConverter.ValueToString(animation.EnableSize),
					sizeConverter.ConvertToString(context, partCulture, animation.StartSize),
					sizeConverter.ConvertToString(context, partCulture, animation.EndSize),
					boolConverter.ValueToString(animation.EnableFill),
					intConverter.ConvertToString(context, culture, animation.StartFill),
					intConverter.ConvertToString(context, culture, animation.EndFill)
				};
				return string.Join(c.ToString(), values);
			}
			// A destination type other than string gives an empty string rather than the base
			// converter's result.
			return string.Empty;
		}

		private static CultureInfo PartCulture(CultureInfo culture, char c)
		{
			// A null culture falls back to the current culture. Example: with list separator ','
			// the same culture is returned and Point(10, 20) is written as "10, 20". A culture
			// whose list separator contains ';' gets the invariant culture instead, so the point
			// is still written with ','.
			CultureInfo cultureInfo = culture ?? CultureInfo.CurrentCulture;
			return cultureInfo.TextInfo.ListSeparator.IndexOf(c) >= 0 ? CultureInfo.InvariantCulture : cultureInfo;
		}
	}
}
