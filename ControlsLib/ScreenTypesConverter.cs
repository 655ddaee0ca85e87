/*
 * Converter for ScreenFm.ScreenTypes. items receives Page, Template and Popup before GetStrItems
 * is called. ConvertTo turns a ScreenTypes value into a string via ValueToString and leaves other
 * conversions to MyBaseConverter.
 */
using System;
using System.ComponentModel;
using DesignTimeTool;
namespace ControlsLib
{
  public class ScreenTypesConverter : MyBaseConverter
  {
    public ScreenTypesConverter()
    {
      items = new object[3] { ScreenFm.ScreenTypes.Page, ScreenFm.ScreenTypes.Template, ScreenFm.ScreenTypes.Popup };
      GetStrItems();
    }
    public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
    {
      if (destinationType == typeof(string) && value != null && value is ScreenFm.ScreenTypes)
      {
        return ValueToString((ScreenFm.ScreenTypes)value);
      }
      return base.ConvertTo(context, culture, value, destinationType);
    }
  }
}
