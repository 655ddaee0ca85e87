/*
 * Converts BarBox.Directs values to strings. The constructor puts Up, Down, Left and Right into
 * the base items array and then calls GetStrItems. ConvertTo sends only enum-to-string requests to
 * ValueToString.
 */
using System;
using System.ComponentModel;
using DesignTimeTool;
using System.Windows.Forms;
namespace ControlsLib
{
  public class BarDirectsConverter : MyBaseConverter
  {
    public BarDirectsConverter()
    {
      items = new object[4] { BarBox.Directs.Up, BarBox.Directs.Down,
        BarBox.Directs.Left, BarBox.Directs.Right };
      GetStrItems();
    }
    public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
    {
      if (destinationType == typeof(string) && value != null && value is BarBox.Directs)
      {
        return ValueToString((BarBox.Directs)value);
      }
      return base.ConvertTo(context, culture, value, destinationType);
    }
  }
}
