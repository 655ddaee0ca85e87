/*
 * Converter for SliderElementsPosition. items receives None, TopLeft, BottomRight and Both, in
 * that order, before GetStrItems is called. ConvertTo turns such a value into a string through
 * ValueToString; other source types or targets fall back to MyBaseConverter.
 */
using System;
using System.ComponentModel;
using DesignTimeTool;
namespace ControlsLib
{
  public class SliderElementsPositionConverter : MyBaseConverter
  {
    public SliderElementsPositionConverter()
    {
      items = new object[4] { SliderElementsPosition.None, SliderElementsPosition.TopLeft,
        SliderElementsPosition.BottomRight,SliderElementsPosition.Both };
      GetStrItems();
    }
    public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
    {
      if (destinationType == typeof(string) && value != null && value is SliderElementsPosition)
      {
        return ValueToString((SliderElementsPosition)value);
      }
      return base.ConvertTo(context, culture, value, destinationType);
    }
  }
}
