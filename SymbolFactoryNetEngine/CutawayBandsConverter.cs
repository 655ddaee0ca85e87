/*
 * Converts a CutawayBands value to one line of text, parses such text back into a new instance,
 * and describes the value as a six-argument constructor call for designer serialization. ConvertTo
 * writes the fields with the invariant culture, and ConvertFrom reads the break point with the
 * invariant culture as well. As a result, the decimal point of that value round-trips whatever the
 * current culture is. The format and error texts come from StringTable by number.
 */
using System;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel;
using System.Drawing;

using NetToolKit;

namespace SymbolFactoryNetEngine
{
    internal sealed class CutawayBandsConverter : ExpandableObjectConverter
    {
        public CutawayBandsConverter() { }

        /// <summary>
        /// Adds CutawayBands and InstanceDescriptor to the base converter's targets, so designer
        /// serialization can ask this class for a constructor description.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(CutawayBands))
                return true;
            else if (destinationType == typeof(InstanceDescriptor))
                return true;
            else
                return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            // If converting band object to display band properties
            if (destinationType == typeof(string) && value is CutawayBands)
            {
                CutawayBands band;
                System.Text.StringBuilder builder;

                band = (CutawayBands) value;
                builder = new System.Text.StringBuilder();
                // The invariant culture fixes the number format, so 2.5 is always written with a
                // point and reads back through the invariant parse in ConvertFrom. The colour is
                // written as an HTML name or hex value so that FromHtml can read it.
                builder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, StringTable.t(274241031), band.BandBreakPoint, band.BandIntBreakPoint, band.DiscreteValue, ColorTranslator.ToHtml(band.BandColor), band.BandStyle, band.BandCaption);
                return builder.ToString();
            }

            // If converting band object to constructor parameter
            if (destinationType == typeof(InstanceDescriptor) && value is CutawayBands)
            {
                CutawayBands source;
                System.Reflection.ConstructorInfo constructor;
                Type[] parameterTypes;

                source = (CutawayBands) value;

                if (value == null)
                    throw new Exception(StringTable.t(274241121));

                // These types must exactly match, in this order, the parameters of a public
                // CutawayBands constructor for GetConstructor to find it. The argument array below
                // follows the same order.
                parameterTypes = new Type[]{typeof(double), typeof(int), typeof(bool), typeof(Color), typeof(CutawayBandStyleOptions), typeof(string)};
                constructor = typeof(CutawayBands).GetConstructor(parameterTypes);

                // Passing true marks the description as complete, so generated code recreates the
                // value from this constructor call with no property assignments after it.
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
            CutawayBands band;

            if (value is string)
            {
                try
                {
                    text = (string) value;
                    // The split stops at six fields so the caption keeps any commas, and a missing
                    // field makes the indexing below throw.
                    parts = text.Split(new char[]{','}, 6);
                    band = new CutawayBands();

                    // Only the break point uses the invariant culture; the integer and the flag
                    // are parsed in the current culture. All three may have spaces around them.
                    // For "2.5,10,False,Red,1,High, hot" this gives 2.5, 10, false, Red, style 1
                    // and the caption "High, hot".
                    band.BandBreakPoint = Convert.ToDouble(parts[0], System.Globalization.CultureInfo.InvariantCulture);
                    band.BandIntBreakPoint = Convert.ToInt32(parts[1]);
                    band.DiscreteValue = Convert.ToBoolean(parts[2]);
                    // The colour is read as a colour name or an HTML hex value; empty text gives
                    // an empty colour.
                    band.BandColor = ColorTranslator.FromHtml(parts[3].Trim());
                    // The cast accepts any integer, including one that matches no defined style.
                    band.BandStyle = (CutawayBandStyleOptions) Convert.ToInt32(parts[4]);
                    band.BandCaption = parts[5];
                    
                    return band;
                }
                catch (Exception ex)
                {
                    // Every parse or indexing failure becomes an ArgumentException. Its message is
                    // formatted from the original text and the inner message.
                    throw new ArgumentException(string.Format(StringTable.t(274241207), (string) value, ex.Message));
                }
            }
            else
                return base.ConvertFrom(context, culture, value);
        }
    }
}
