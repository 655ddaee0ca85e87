/*
 * Lets a property grid show a TimeSegment as one line of nine ";"-separated fields and expand it
 * into sub-properties. ConvertTo writes the fields in a fixed order and ConvertFrom splits and
 * parses them back by position. GetProperties drops the properties that the segment's
 * GetHiddenProperties names and orders the rest to match the text. CreateInstance builds a new
 * segment from the sub-properties edited in the grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace ControlsLib
{
    /// <summary>
    /// Converts TimeSegment to and from "format;value;tag;hour;hourtag;min;mintag;sec;sectag"
    /// text, and shows only the properties of its format.
    /// </summary>
    public class TimeSegmentConverter : TypeConverter
    {
        #region CreateInstance
        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override object CreateInstance(ITypeDescriptorContext context, System.Collections.IDictionary propertyValues)
        {
            // Properties hidden for the format are missing here; they keep their defaults.
            TimeSegment ts = new TimeSegment();
            // With a context the new segment starts as a copy of the value being edited; without
            // one it starts as a new TimeSegment.
            if (context != null && context.PropertyDescriptor != null)
            {
                TimeSegment old = context.PropertyDescriptor.GetValue(context.Instance) as TimeSegment;
                if (old != null)
                {
                    ts = new TimeSegment(old);
                }
            }
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(ts);
            foreach (System.Collections.DictionaryEntry de in propertyValues)
            {
                // Keys that name no property, or a read-only one, are skipped.
                PropertyDescriptor pd = props[(string)de.Key];
                if (pd != null && !pd.IsReadOnly)
                {
                    pd.SetValue(ts, de.Value);
                }
            }
            return ts;
        }
        #endregion

        #region GetProperties
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            PropertyDescriptorCollection collection = TypeDescriptor.GetProperties(value, attributes);
            // The cast needs value to be a TimeSegment.
            List<string> hidden = ((TimeSegment)value).GetHiddenProperties();
            PropertyDescriptorCollection shown = new PropertyDescriptorCollection(null);
            foreach (PropertyDescriptor pd in collection)
            {
                if (!hidden.Contains(pd.Name))
                {
                    shown.Add(pd);
                }
            }
            // Sorting by this list keeps the grid's order the same as the field order of the text.
            return shown.Sort(new string[] { "Format", "Value", "Tag", "Hour", "HourTag", "Min", "MinTag", "Sec", "SecTag" });
        }
        #endregion

        #region ConvertFrom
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
            TimeSegment ts = new TimeSegment();

            // Null or empty text gives a default segment.
            if (value == null || value.ToString().Length == 0)
            {
                return ts;
            }

            char szTimeSeprate = Convert.ToChar(";");
            // Fields are read by position: format, value, tag, hour, hour tag, minute, minute tag,
            // second, second tag. Example: after the format field, "2.5;A;1;B;0;C;30;D" gives
            // Value 2.5, Tag A, Hour 1, HourTag B, Min 0, MinTag C, Sec 30 and SecTag D.
            string[] v = ((string)(value)).Split(szTimeSeprate);

            ProfileFormatConverter Fconv = new ProfileFormatConverter();
            // A null result means v[0] is not a format name that StringToValue knows.
            object format = Fconv.StringToValue(v[0]);
            if (format == null)
            {
                // The text shows the translated name of the format.
                format = Fconv.IndexToValue(Array.IndexOf(Fconv.itemStrs, v[0]));
            }
            Int32Converter iconv = new Int32Converter();
            // Numbers are parsed with the given culture, the same culture ConvertTo uses to write
            // them.
            return new TimeSegment((TimeSegment.Formats)format,
                                   (double)new DoubleConverter().ConvertFromString(context, culture, v[1]), v[2],
                                   (int)iconv.ConvertFromString(context, culture, v[3]), v[4],
                                   (int)iconv.ConvertFromString(context, culture, v[5]), v[6],
                                   (int)iconv.ConvertFromString(context, culture, v[7]), v[8]);
        }

        #endregion

        #region ConvertTo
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
            // A null segment becomes empty text, which ConvertFrom turns back into a default
            // segment.
            if (value == null)
            {
                return string.Empty;
            }

            if (destinationType == typeof(string))
            {
                char szTimeSeprate = Convert.ToChar(";");

                TimeSegment TimeSeg = value as TimeSegment;

                ProfileFormatConverter Fconv = new ProfileFormatConverter();
                Int32Converter iconv = new Int32Converter();

                // This order must match the indexes ConvertFrom reads. The format goes through
                // ValueToString, which is the form ConvertFrom tries first.
                string[] v = new string[] { Fconv.ValueToString(TimeSeg.Format),
                                            new DoubleConverter().ConvertToString(context, culture, TimeSeg.Value), TimeSeg.Tag,
                                            iconv.ConvertToString(context, culture, TimeSeg.Hour), TimeSeg.HourTag,
                                            iconv.ConvertToString(context, culture, TimeSeg.Min), TimeSeg.MinTag,
                                            iconv.ConvertToString(context, culture, TimeSeg.Sec), TimeSeg.SecTag };

                return string.Join(szTimeSeprate.ToString(), v);
            }
            // Only string output is produced; any other destination type yields empty text.
            return string.Empty;
        }

        #endregion
    }
}
