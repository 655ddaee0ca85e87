/*
 * Converter for TrendBase.Directs with items set to Horizontal and Vertical before GetStrItems is
 * called. ConvertTo renders such a value as a string with ValueToString and defers all other
 * conversions to MyBaseConverter.
 */
using System;
using System.ComponentModel;
using DesignTimeTool;
namespace ControlsLib
{
  public class HistTrendDirectsConverter : MyBaseConverter
  {
    public HistTrendDirectsConverter()
    {
      items = new object[2] { TrendBase.Directs.Horizontal, TrendBase.Directs.Vertical };
      GetStrItems();
    }
    public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
    {
      if (destinationType == typeof(string) && value != null && value is TrendBase.Directs)
      {
        return ValueToString((TrendBase.Directs)value);
      }
      return base.ConvertTo(context, culture, value, destinationType);
    }
  }
}
