/*
 * A numeric value paired with a tag name, which can be written out through a system function,
 * together with a converter that lets the property grid edit it as one "value;tag" string or as
 * two sub-properties. WriteTag skips the write when the tag is empty, and derived types override
 * the no-argument WriteTag to write more parts. The converter splits and joins on a fixed
 * semicolon and formats the number with the given culture.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using DesignTimeTool;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace ControlsLib
{
    [TypeConverter(typeof(ValueSegmentConverter))]
    public class ValueSegment : GlobalizedObject
    {
        /// <summary>
        /// These are internal so TimeSegment's constructors can set them directly.
        /// </summary>
        internal double m_Value = 0;
        internal string m_Tag = "";

        public ValueSegment()
        {
        }

        public ValueSegment(double value, string tag)
        {
            m_Value = (double)value;
            m_Tag = tag;
        }

        public ValueSegment(ValueSegment vs)
        {
            m_Value = (double)vs.Value;
            m_Tag = vs.Tag;
        }

        [GlobalizedCategory("Value")]
        public double Value
        {
            get { return m_Value; }
            set
            {
                m_Value = value;
            }
        }




        [Editor(typeof(TagSourceEditor), typeof(UITypeEditor)), GlobalizedCategory("Value")]
        public string Tag
        {
            get { return m_Tag; }
            set
            {
                m_Tag = value;
            }
        }

        [Browsable(false)]
        public string ControlType
        {
            // This always reports "Analog" and is hidden from the property grid.
            get { return "Analog"; }
        }

        public virtual void WriteTag(System.Windows.Forms.Control Ctrl)
        {
            WriteTag(Ctrl, this.Tag, this.Value);
        }

        public void WriteTag(System.Windows.Forms.Control Ctrl, string TagBinding, double fValue)
        {
            // An empty tag means the value is not bound, so nothing is written.
            if (TagBinding != "")
            {
                GlobalFunctions.CallSysFunc(Ctrl, "WriteTag", TagBinding, fValue);
            }
        }

    }

    public class ValueSegmentConverter : TypeConverter
    {
        #region CreateInstance
        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override object CreateInstance(ITypeDescriptorContext context, System.Collections.IDictionary propertyValues)
        {

            // Value must arrive as a boxed double, or the cast throws. Tag uses an as-cast, so a
            // non-string value becomes null.
            return new ValueSegment((double)propertyValues["Value"],
                                        propertyValues["Tag"] as string);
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
            return collection.Sort(new string[] { "Value", "Tag" });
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
            ValueSegment vs = new ValueSegment();

            // Null or empty input yields a segment with Value 0 and Tag "".
            if (value == null || value.ToString().Length == 0)
            {
                return vs;
            }

            char szTimeSeprate = Convert.ToChar(";");
            // For example, "12.5;Tank1" gives Value 12.5 and Tag "Tank1", while "7" gives Tag "".
            // Any parts after the second are ignored. The separator is a fixed semicolon, whatever
            // the culture.
            string[] v = ((string)(value)).Split(szTimeSeprate);

            // The number is parsed with the supplied culture, the same one ConvertTo formats with.
            vs.Value = (double)new DoubleConverter().ConvertFromString(context, culture, v[0]);
            vs.Tag = v.Length > 1 ? v[1] : "";

            return vs;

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

            // A null value turns into an empty string for any destination type.
            if (value == null)
            {
                return string.Empty;
            }

            if (destinationType == typeof(string))
            {
                char szTimeSeprate = Convert.ToChar(";");

                ValueSegment TimeSeg = value as ValueSegment;

                ProfileFormatConverter Fconv = new ProfileFormatConverter();

                string[] v = new string[] { new DoubleConverter().ConvertToString(context, culture, TimeSeg.Value), 
                                            TimeSeg.Tag};

                // For example, 12.5 and "Tank1" give "12.5;Tank1".
                return string.Join(szTimeSeprate.ToString(), v);
            }
            // Other destination types get an empty string instead of the base conversion.
            return string.Empty;
        }

        #endregion
    }
}
