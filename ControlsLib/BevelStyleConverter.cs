/*
 * Type converter for BevelStyle. The constructor stores ten styles, from None through
 * FrameLowered, in items and then calls GetStrItems. ConvertTo turns a BevelStyle into a string
 * through ValueToString and leaves every other conversion to MyBaseConverter.
 */
using System;
using System.ComponentModel;
using DesignTimeTool;

namespace ControlsLib
{
  public class BevelStyleConverter : MyBaseConverter
  {
    public BevelStyleConverter()
    {
      items = new object[10] { BevelStyle.None, BevelStyle.Flat, BevelStyle.Single,
        BevelStyle.Double, BevelStyle.Raised, BevelStyle.Lowered, BevelStyle.DoubleRaised,
        BevelStyle.DoubleLowered, BevelStyle.FrameRaised, BevelStyle.FrameLowered };
      GetStrItems();
    }
    public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
    {
      if (destinationType == typeof(string) && value != null && value is BevelStyle)
      {
        return ValueToString((BevelStyle)value);
      }
      return base.ConvertTo(context, culture, value, destinationType);
    }
  }
}
