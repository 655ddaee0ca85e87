/*
 * Lets the designer show a Band as one line of text, rebuild a Band from such text, and write a
 * Band into designer code as a constructor call. ConvertTo turns a band into text or into an
 * InstanceDescriptor, and ConvertFrom parses comma-separated text into a new Band. Both directions
 * use the same six fields in the same order. The format string and the error texts come from
 * StringTable by number.
 */
using System;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel;
using System.Drawing;

using NetToolKit;

namespace SymbolFactoryNetEngine
{
    internal sealed class BandConverter : ExpandableObjectConverter
    {
        public BandConverter() { }

        /// <summary>
        /// Adds Band and InstanceDescriptor to the base converter's targets, so designer
        /// serialization can ask this class for a constructor description.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(Band))
                return true;
            else if (destinationType == typeof(InstanceDescriptor))
                return true;
            else
                return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            // If converting band object to display band properties
            if (destinationType == typeof(string) && value is Band)
            {
                Band band;
                System.Text.StringBuilder builder;

                band = (Band) value;
                builder = new System.Text.StringBuilder();
                // The six values fill the table's format string in the order the parser reads them
                // back. With no format provider, the number is written in the current culture. The
                // colour is written as an HTML name or hex value, which ColorTranslator.FromHtml
                // can read again.
                builder.AppendFormat(StringTable.t(274241031), band.BandBreakPoint, band.BandIntBreakPoint, band.DiscreteValue, ColorTranslator.ToHtml(band.BandColor), band.BandStyle, band.BandCaption);
                return builder.ToString();
            }

            // If converting band object to constructor parameter
            if (destinationType == typeof(InstanceDescriptor) && value is Band)
            {
                Band source;
                System.Reflection.ConstructorInfo constructor;
                Type[] parameterTypes;

                source = (Band) value;

                if (value == null)
                    throw new Exception(StringTable.t(274241121));

                // These types must exactly match, in this order, the parameters of a public Band
                // constructor for GetConstructor to find it. The argument array below follows the
                // same order.
                parameterTypes = new Type[]{typeof(double), typeof(int), typeof(bool), typeof(Color), typeof(BandStyleOptions), typeof(string)};
                constructor = typeof(Band).GetConstructor(parameterTypes);

                // Passing true marks the description as complete, so serialized code rebuilds the
                // band from this constructor call alone, with no property assignments after it.
                return new InstanceDescriptor(constructor, new object[] {source.BandBreakPoint, source.BandIntBreakPoint, source.DiscreteValue, source.BandColor, source.BandStyle, source.BandCaption}, true);
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
                return true;
            else
                return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            string text;
            string[] parts;
            Band band;

            if (value is string)
            {
                try
                {
                    text = (string) value;
                    // With no limit on the split, any text after a sixth comma is ignored:
                    // "2.5,10,False,Red,1,Hi,x" gives the caption "Hi". The numbers are parsed in
                    // the current culture and may have spaces around them. The caption is kept
                    // untrimmed.
                    parts = text.Split(new char[]{','});
                    band = new Band();

                    band.BandBreakPoint = Convert.ToDouble(parts[0]);
                    band.BandIntBreakPoint = Convert.ToInt32(parts[1]);
                    band.DiscreteValue = Convert.ToBoolean(parts[2]);
                    // The colour is read as a colour name or an HTML hex value; empty text gives
                    // an empty colour.
                    band.BandColor = ColorTranslator.FromHtml(parts[3].Trim());
                    // The cast accepts any integer, including one that matches no defined style.
                    band.BandStyle = (BandStyleOptions) Convert.ToInt32(parts[4]);
                    band.BandCaption = parts[5];
                    
                    return band;
                }
                catch (Exception ex)
                {
                    // Any parse failure is rethrown as an ArgumentException, including having
                    // fewer than six fields. Its message is built from the input text and the
                    // inner message.
                    throw new ArgumentException(string.Format(StringTable.t(274241207), (string) value, ex.Message));
                }
            }
            else
                return base.ConvertFrom(context, culture, value);
        }
    }
}
