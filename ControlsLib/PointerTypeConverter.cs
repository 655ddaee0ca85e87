/*
 * Converter for PointerType. The constructor puts Circle, Line and Triangle into items and then
 * calls GetStrItems. ConvertTo turns a PointerType into a string through ValueToString; other
 * requests go to MyBaseConverter.
 */
using System;
using System.ComponentModel;
using DesignTimeTool;
using System.Windows.Forms;
namespace ControlsLib
{
  public class PointerTypeConverter : MyBaseConverter
  {
    public PointerTypeConverter()
    {
      items = new object[3] { PointerType.Circle, PointerType.Line, PointerType.Triangle };
      GetStrItems();
    }
    public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
    {
      if (destinationType == typeof(string) && value != null && value is PointerType)
      {
        return ValueToString((PointerType)value);
      }
      return base.ConvertTo(context, culture, value, destinationType);
    }
  }
}
