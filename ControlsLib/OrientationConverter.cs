/*
 * Converter for Orientation. The constructor stores Horizontal and Vertical in items and then
 * calls GetStrItems. ConvertTo uses ValueToString for Orientation-to-string requests and hands
 * anything else to the base converter.
 */
using System;
using System.ComponentModel;
using DesignTimeTool;
using System.Windows.Forms;
namespace ControlsLib
{
  public class OrientationConverter : MyBaseConverter
  {
    public OrientationConverter()
    {
      items = new object[2] { Orientation.Horizontal, Orientation.Vertical };
      GetStrItems();
    }
    public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
    {
      if (destinationType == typeof(string) && value != null && value is Orientation)
      {
        return ValueToString((Orientation)value);
      }
      return base.ConvertTo(context, culture, value, destinationType);
    }
  }
}
