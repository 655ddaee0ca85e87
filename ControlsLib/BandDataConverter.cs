/*
 * Turns a BandData into a single ';'-joined line and back, field by field, using a TypeConverter
 * chosen for each field's type. Colors go through the invariant culture, numbers and enum names
 * through the caller's culture, and flags through MyBoolConverter. The two free-text fields pass
 * through Escape and Unescape, so a ';' inside them does not split the line.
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
	/// <summary>
	/// Converts BandData to and from 16 fields separated by ';'. The field order in ConvertFrom and
	/// ConvertTo must stay the same. Text and BitmapFile hold ';' as "%3B" and '%' as "%25".
	/// </summary>
	public class BandDataConverter : TypeConverter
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
			BandData bandData = new BandData();
			// Null or empty text yields a default BandData. Because a null value is written as an
			// empty string, it reads back as a default object, not null.
			if (value == null || value.ToString().Length == 0)
			{
				return bandData;
			}
			char c = ';';
			string text = (string)value;
			char[] separator = new char[1] { c };
			// Fewer than 16 fields throws IndexOutOfRange.
			string[] array = text.Split(separator);
			bandData.No = (int)new Int32Converter().ConvertFromString(context, culture, array[0]);
			bandData.Value = (double)new DoubleConverter().ConvertFromString(context, culture, array[1]);
			ColorConverter colorConverter = new ColorConverter();
			// Colors are read with the invariant culture, whose list separator is ','. Component
			// colors such as "255, 128, 0" therefore never contain the ';' field separator.
			bandData.BackColor = (Color)colorConverter.ConvertFromString(context, CultureInfo.InvariantCulture, array[2]);
			bandData.ForeColor = (Color)colorConverter.ConvertFromString(context, CultureInfo.InvariantCulture, array[3]);
			bandData.FillColor = (Color)colorConverter.ConvertFromString(context, CultureInfo.InvariantCulture, array[4]);
			// Unescape reverses Escape: "a%3Bb%25" becomes "a;b%".
			bandData.Text = Unescape(array[5]);
			MyBoolConverter boolConverter = new MyBoolConverter();
			bandData.Visible = (bool)boolConverter.StringToValue(array[6]);
			bandData.Blink = (bool)boolConverter.StringToValue(array[7]);
			bandData.BlinkColor = (Color)colorConverter.ConvertFromString(context, CultureInfo.InvariantCulture, array[8]);
			bandData.BitmapFile = Unescape(array[9]);
			bandData.Transparent = (bool)boolConverter.StringToValue(array[10]);
			// TransparentColor is stored wrapped in MyColor; ConvertTo writes it back out through
			// its TransColor.
			bandData.TransparentColor = new MyColor((Color)colorConverter.ConvertFromString(context, CultureInfo.InvariantCulture, array[11]));
			bandData.ImageLayout = (PictureBox.ImageLayouts)TypeDescriptor.GetConverter(typeof(PictureBox.ImageLayouts)).ConvertFromString(context, culture, array[12]);
			bandData.Flip = (BandData.Flips)TypeDescriptor.GetConverter(typeof(BandData.Flips)).ConvertFromString(context, culture, array[13]);
			Int32Converter int32Converter = new Int32Converter();
			bandData.Rotate = (int)int32Converter.ConvertFromString(context, culture, array[14]);
			bandData.FrameCnt = (int)int32Converter.ConvertFromString(context, culture, array[15]);
			return bandData;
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
				BandData bandData = value as BandData;
				TypeConverter intConverter = TypeDescriptor.GetConverter(typeof(int));
				TypeConverter colorConverter = TypeDescriptor.GetConverter(typeof(Color));
				TypeConverter doubleConverter = TypeDescriptor.GetConverter(typeof(double));
				TypeConverter flipsConverter = TypeDescriptor.GetConverter(typeof(BandData.Flips));
				TypeConverter layoutConverter = TypeDescriptor.GetConverter(typeof(PictureBox.ImageLayouts));
				MyBoolConverter boolConverter = new MyBoolConverter();
				// Index order here must match array[0] to array[15] in ConvertFrom. A null Text or
				// BitmapFile is joined as an empty field and reads back as an empty string.
				string[] values = new string[16]
				{
					intConverter.ConvertToString(context, culture, bandData.No),
					doubleConverter.ConvertToString(context, culture, bandData.Value),
					colorConverter.ConvertToString(context, CultureInfo.InvariantCulture, bandData.BackColor),
					colorConverter.ConvertToString(context, CultureInfo.InvariantCulture, bandData.ForeColor),
					colorConverter.ConvertToString(context, CultureInfo.InvariantCulture, bandData.FillColor),
					Escape(bandData.Text),
					boolConverter.ValueToString(bandData.Visible),
					boolConverter.ValueToString(bandData.Blink),
					colorConverter.ConvertToString(context, CultureInfo.InvariantCulture, bandData.BlinkColor),
					Escape(bandData.BitmapFile),
					boolConverter.ValueToString(bandData.Transparent),
					colorConverter.ConvertToString(context, CultureInfo.InvariantCulture, bandData.TransparentColor.TransColor),
					layoutConverter.ConvertToString(context, culture, bandData.ImageLayout),
					flipsConverter.ConvertToString(context, culture, bandData.Flip),
					intConverter.ConvertToString(context, culture, bandData.Rotate),
					intConverter.ConvertToString(context, culture, bandData.FrameCnt)
				};
				return string.Join(c.ToString(), values);
			}
			return string.Empty;
		}

		/// <summary>
		/// '%' is replaced before ';'; in the other order, the '%' of each new "%3B" would itself
		/// become "%25". Example: "a;b%" becomes "a%3Bb%25".
		/// </summary>
		static string Escape(string s)
		{
			return s == null ? null : s.Replace("%", "%25").Replace(";", "%3B");
		}

		static string Unescape(string s)
		{
			// Replaces "%3B" before "%25", the reverse of Escape's order. Example: the literal
			// text "%3B" was written as "%253B". The first Replace finds no "%3B" in it, and the
			// second Replace gives back "%3B".
			return s.Replace("%3B", ";").Replace("%25", "%");
		}
	}
}
