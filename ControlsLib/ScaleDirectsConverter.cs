/*
 * Converts Scale.Directs values to strings. The constructor stores Up, Down, Left and Right in the
 * base items array before calling GetStrItems. ConvertTo hands only enum-to-string requests to
 * ValueToString and the rest to the base.
 */
using System;
using System.ComponentModel;
using DesignTimeTool;
using System.Windows.Forms;
namespace ControlsLib
{
  public class ScaleDirectsConverter : MyBaseConverter
  {
    public ScaleDirectsConverter()
    {
      items = new object[4] { Scale.Directs.Up, Scale.Directs.Down,
        Scale.Directs.Left, Scale.Directs.Right };
      GetStrItems();
    }
    public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
    {
      if (destinationType == typeof(string) && value != null && value is Scale.Directs)
      {
        return ValueToString((Scale.Directs)value);
      }
      return base.ConvertTo(context, culture, value, destinationType);
    }
  }
}
