/*
 * Holds a pen colour and width as a design-time editable value, together with the type converter
 * that lets the property grid and serializer work with it. ProfilePenDataConverter rebuilds
 * instances from the grid's sub-property values or from a "colour, separator, width" string. It
 * converts instances back into that string, or into an InstanceDescriptor for the two-argument
 * constructor. The converter's property names, string layout and constructor argument order must
 * stay aligned with the Color and Width properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Drawing;
using DesignTimeTool;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace ControlsLib
{
    [TypeConverter(typeof(ProfilePenDataConverter))]
    public class ProfilePenData : GlobalizedObject
    {
        /// <summary>
        /// The parameterless constructor keeps these defaults: blue, width 1.
        /// </summary>
        private Color _Color = Color.Blue;
        private int _width = 1;

        public ProfilePenData(Color clr, int width)
        {
            _Color = clr;
            _width = width;
        }

        public ProfilePenData()
        { 
        }

        public Color Color 
        {
            get
            {
                return _Color;
            }
            set
            {
                _Color = value;
            }
        }

        public int Width
        {
            get
            {
                return _width;
            }
            set
            {
                _width = value;
            }
        }
    }

    public class ProfilePenDataConverter : TypeConverter
    {
        #region CreateInstance
        /// <summary>
        /// Returning true means editing Color or Width in the grid creates a fresh instance through
        /// CreateInstance.
        /// </summary>
        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override object CreateInstance(ITypeDescriptorContext context, System.Collections.IDictionary propertyValues)
        {

            // Direct casts throw if either key is missing or holds a value of another type.
            return new ProfilePenData((Color)propertyValues["Color"],
                                        (int)propertyValues["Width"]);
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
            // Color is listed before Width, matching both the string layout and the constructor
            // order.
            return collection.Sort(new string[] { "Color", "Width" });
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
            string s = value as string;
            object ret = null;

            if (s != null)
            {
                s = s.Trim();
                if (s.Length != 0)
                {
                    if (culture == null)
                    {
                        culture = CultureInfo.CurrentCulture;
                    }
                    // Splits at the last occurrence of the first character of the culture list
                    // separator, matching the separator ConvertTo joins with.
                    int sep = s.LastIndexOf(culture.TextInfo.ListSeparator[0]);
                    // Colour text can itself contain the separator, so cutting at the last one
                    // keeps the whole colour in the first part. For example, "255, 0, 0, 3" gives
                    // "255, 0, 0" and " 3".
                    string[] v = sep < 0 ? new string[0] : new string[] { s.Substring(0, sep), s.Substring(sep + 1) };

                    // When no separator is found, v is empty and ret stays null.
                    if (v.Length == 2)
                    {                
                        TypeConverter cc = TypeDescriptor.GetConverter(typeof(Color));
                        // The colour part is read back with the same registered Color converter
                        // that ConvertTo writes with. Convert.ToInt32 accepts the leading space
                        // left behind by a separator such as ", ".
                        Color clr = (Color)cc.ConvertFromString(v[0]);
                        int nWidth = Convert.ToInt32(v[1]);

                        ret = new ProfilePenData(clr, nWidth);
                    }
                }
            }
            else
            {
                ret = base.ConvertFrom(context, culture, value);
            }

            return ret;

        }

        #endregion

        #region ConvertTo
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(InstanceDescriptor))
            {
                return true;
            }
            return base.CanConvertFrom(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            object ret = null;

            ProfilePenData TimeSeg = (ProfilePenData)value;

            if (destinationType == typeof(InstanceDescriptor))
            {
                ConstructorInfo ci = typeof(ProfilePenData).GetConstructor(new Type[] { typeof(Color), typeof(int)});
                // With this descriptor, the designer can emit a call to the (Color, int)
                // constructor using the current values.
                return new InstanceDescriptor(ci, new object[] { TimeSeg.Color, TimeSeg.Width });
            }
            else if (destinationType == typeof(string))
            {
                if (culture == null)
                {
                    culture = CultureInfo.CurrentCulture;
                }
      
                string val = "";
                string[] v = new string[2];

                TypeConverter cv = TypeDescriptor.GetConverter(typeof(int));
                TypeConverter clr = TypeDescriptor.GetConverter(typeof(Color));
                TypeConverter MinuteConv = TypeDescriptor.GetConverter(typeof(double));

                // Writing the colour through the Color converter lets ConvertFrom parse it back
                // the same way.
                v[0] = clr.ConvertToString(context, culture, TimeSeg.Color);
                v[1] = cv.ConvertToString(context, culture, TimeSeg.Width);
                // For example, Blue and width 2 with a "," separator give "Blue,2", which
                // ConvertFrom splits at the last comma.
                val = string.Join(culture.TextInfo.ListSeparator, v);

                ret = val;

                return ret;
            }
            else
            {
                ret = base.ConvertTo(context, culture, value, destinationType);
            }


            return ret;
        }

        #endregion
    }

     
}
