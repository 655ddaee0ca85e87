/*
 * Converter for PictureBox.ImageLayouts. items gets None, Center and Stretch before GetStrItems
 * runs. ConvertTo turns one of these layouts into a string via ValueToString, and other
 * conversions go to MyBaseConverter.
 */
using System;
using System.ComponentModel;
using DesignTimeTool;
using System.Windows.Forms;
namespace ControlsLib
{
  public class MyImageLayoutConveter : MyBaseConverter
  {
    public MyImageLayoutConveter()
    {
      items = new object[3] { PictureBox.ImageLayouts.None, PictureBox.ImageLayouts.Center, PictureBox.ImageLayouts.Stretch};
      GetStrItems();
    }
    public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
    {
      if (destinationType == typeof(string) && value != null && value is PictureBox.ImageLayouts)
      {
        return ValueToString((PictureBox.ImageLayouts)value);
      }
      return base.ConvertTo(context, culture, value, destinationType);
    }
  }
}
