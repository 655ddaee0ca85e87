/*
 * Converter for RealtimeAlarmBox.ItemPos, reached through the ItemPos alias. items gets Top and
 * Bottom before GetStrItems runs. ConvertTo turns an ItemPos into a string through ValueToString
 * and otherwise defers to MyBaseConverter.
 */
using System;
using System.ComponentModel;
using DesignTimeTool;
using ItemPos = ControlsLib.RealtimeAlarmBox.ItemPos;
namespace ControlsLib
{
  public class ItemPosConverter : MyBaseConverter
  {
    public ItemPosConverter()
    {
      items = new object[2] { ItemPos.Top, ItemPos.Bottom };
      GetStrItems();
    }
    public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
    {
      if (destinationType == typeof(string) && value != null && value is ItemPos)
      {
        return ValueToString((ItemPos)value);
      }
      return base.ConvertTo(context, culture, value, destinationType);
    }
  }
}
