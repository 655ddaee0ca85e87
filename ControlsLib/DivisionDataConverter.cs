/*
 * Lets the design-time property grid and code serializer handle an AxisData value as one
 * expandable property with five parts: a division count, a subdivision count, low and high range
 * bounds, and a decimal count. CreateInstance and ConvertFrom build a new AxisData, either from
 * the grid's per-property values or from one list-separated string. ConvertTo turns an instance
 * back into a string or into an InstanceDescriptor that names the five-argument constructor. The
 * property names, the order of the string fields and the order of the constructor arguments must
 * all line up, or a round trip fails.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.ComponentModel.Design.Serialization;
using System.Reflection;

namespace ControlsLib
{
    public class DivisionDataConverter : TypeConverter
    {
        /// <summary>
        /// Returning true makes the grid rebuild the whole value through CreateInstance whenever a
        /// sub-property is edited, instead of setting that property on the existing object.
        /// </summary>
        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override object CreateInstance(ITypeDescriptorContext context, System.Collections.IDictionary propertyValues)
        {

            // Each entry is unboxed with a direct cast, so a missing key or a value of another
            // type throws. The argument order matches the constructor that ConvertTo looks up.
            return new AxisData((int)propertyValues["Divisions"],
                                        (int)propertyValues["SubDivisions"],
                                        (double)propertyValues["RangeLow"],
                                        (double)propertyValues["RangeHi"],
                                        (int)propertyValues["Decimal"]);
        }

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            PropertyDescriptorCollection collection = TypeDescriptor.GetProperties(value, attributes);
            // Sorting by these names makes the grid show the parts in constructor order instead of
            // alphabetically.
            return collection.Sort(new string[] { "Divisions", "SubDivisions", "RangeLow", "RangeHi", "Decimal" });
        }

        public override bool CanConvertFrom( ITypeDescriptorContext context, Type sourceType )
        {
            bool canConvert = (sourceType == typeof(string));
            if ( !canConvert ) canConvert = base.CanConvertFrom(context, sourceType);
              return canConvert;
        }
 
        public override object ConvertFrom( ITypeDescriptorContext context, CultureInfo culture, object value )
        {
              string s = value as string;
              object converted = null;
              if ( s != null ) {
                       s = s.Trim();
                       if ( s.Length != 0 ) {
                              if ( culture == null ) culture = CultureInfo.CurrentCulture;
                              // Only the first character of the culture's list separator is used
                              // for splitting. For example, with "," the text "10,5,0,100,2"
                              // yields five parts.
                              string[] values = s.Split( culture.TextInfo.ListSeparator[0] );
                              // Any other part count leaves converted null, so blank or malformed
                              // text gives null instead of an exception. The numeric parsing below
                              // can still throw a FormatException.
                              if ( values.Length == 5 ) {
                                         int Divisions = Convert.ToInt32(values[0]);
                                         int SubDivisions = Convert.ToInt32(values[1]);
                                         double RangeLow = Convert.ToDouble(values[2]);
                                         double RangeHi = Convert.ToDouble(values[3]);
                                         int Decimals = Convert.ToInt32(values[4]);

                                         converted = new AxisData(Divisions, SubDivisions, RangeLow, RangeHi, Decimals);
                              }
                       }
              } else {
                       converted = base.ConvertFrom( context, culture, value );
              }
              return converted;
       }
 
        public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
        {
            bool canConvert = (destinationType == typeof(InstanceDescriptor));
            if ( !canConvert ) canConvert = base.CanConvertFrom(context, destinationType);
              return canConvert;
        }
 
        public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
        {
              object converted = null;
              AxisData cd = (AxisData)value;

              if ( destinationType == typeof(InstanceDescriptor) ) {
                     // The type array must match the five-parameter constructor exactly. The
                     // InstanceDescriptor lets the designer write a constructor call with these
                     // five values into generated code.
                     ConstructorInfo ci = typeof(AxisData).GetConstructor( new Type[] {typeof(int), typeof(int), typeof(double), typeof(double), typeof(int)} );
                   return new InstanceDescriptor( ci, new object[] {cd.Divisions, cd.SubDivisions, cd.RangeLow, cd.RangeHi, cd.Decimal} );
              } else if ( destinationType == typeof(string)) {
                     if ( culture == null ) culture = CultureInfo.CurrentCulture;
                     string[] s = new String[5];
                     TypeConverter cv = TypeDescriptor.GetConverter(typeof(int));
                     s[0] = cv.ConvertToString(context, culture, cd.Divisions );
                     s[1] = cv.ConvertToString(context, culture, cd.SubDivisions );
                     s[2] = cv.ConvertToString(context, culture, cd.RangeLow );
                     s[3] = cv.ConvertToString(context, culture, cd.RangeHi );
                     s[4] = cv.ConvertToString(context, culture, cd.Decimal );

                   // The parts are joined with the full list separator string, but ConvertFrom
                   // splits on only its first character.
                   converted = string.Join( culture.TextInfo.ListSeparator, s );
              } else {
                     converted = base.ConvertTo( context, culture, value, destinationType );
              }
              return converted;
       }
    }
}
