/*
 * Converter for TrendBase.ZoomModes. items gets PerDot and PerPage before GetStrItems is called.
 * ConvertTo turns a ZoomModes value into a string via ValueToString and passes other requests to
 * MyBaseConverter.
 */
using System;
using System.ComponentModel;
using DesignTimeTool;
namespace ControlsLib
{
  public class ZoomModesConverter : MyBaseConverter
  {
    public ZoomModesConverter()
    {
      items = new object[2] { TrendBase.ZoomModes.PerDot, TrendBase.ZoomModes.PerPage };
      GetStrItems();
    }
    public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
    {
      if (destinationType == typeof(string) && value != null && value is TrendBase.ZoomModes)
      {
        return ValueToString((TrendBase.ZoomModes)value);
      }
      return base.ConvertTo(context, culture, value, destinationType);
    }
  }
}
