/*
 * Converter for BandData.Flips. items receives None, Horizontal, Vertical and Both before
 * GetStrItems runs. ConvertTo maps a Flips value to a string via ValueToString and passes any
 * other request to the base converter.
 */
using System;
using System.ComponentModel;
using DesignTimeTool;
namespace ControlsLib
{
  public class FlipsConverter : MyBaseConverter
  {
    public FlipsConverter()
    {
      items = new object[4] { BandData.Flips.None, BandData.Flips.Horizontal, BandData.Flips.Vertical,BandData.Flips.Both };
      GetStrItems();
    }
    public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
    {
      if (destinationType == typeof(string) && value != null && value is BandData.Flips)
      {
        return ValueToString((BandData.Flips)value);
      }
      return base.ConvertTo(context, culture, value, destinationType);
    }
  }
}
