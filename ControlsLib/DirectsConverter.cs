/*
 * Type converters for several enum properties and for font names. DirectsConverter,
 * DateTimeFormatsConverter, FontStyleConverter, TextAlignmentConverter and DataLocationsConverter
 * each put their enum's values into the base items array in a fixed order and call GetStrItems.
 * Each also overrides ConvertTo so that a value of its enum becomes a string through
 * ValueToString, and other conversions go to MyBaseConverter. FontNameConverter instead builds its
 * own list of installed font family names and offers them to a property host as standard values,
 * while still accepting names outside the list.
 */
using System;
using System.Collections;
using System.ComponentModel;
using DesignTimeTool;
namespace ControlsLib
{
  public class DirectsConverter : MyBaseConverter
  {
    public DirectsConverter()
    {
      items = new object[3] { Line.Directs.Any, Line.Directs.Horizontal,
        Line.Directs.Vertical };
      GetStrItems();
    }
    public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
    {
      if (destinationType == typeof(string) && value != null && value is Line.Directs)
      {
        return ValueToString((Line.Directs)value);
      }
      return base.ConvertTo(context, culture, value, destinationType);
    }
  }
  public class DateTimeFormatsConverter : MyBaseConverter
  {
    public DateTimeFormatsConverter()
    {
      items = new object[4] { FormatData.DateTimeFormats.Date, FormatData.DateTimeFormats.Time,
        FormatData.DateTimeFormats.DateTime, FormatData.DateTimeFormats.TimeDate};
      GetStrItems();
    }
    public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
    {
      if (destinationType == typeof(string) && value != null && value is FormatData.DateTimeFormats)
      {
        return ValueToString((FormatData.DateTimeFormats)value);
      }
      return base.ConvertTo(context, culture, value, destinationType);
    }
  }
  public class FontStyleConverter : MyBaseConverter
  {
    public FontStyleConverter()
    {
      // Only the five single styles are listed, but a combined value such as Bold with Italic is
      // still a FontStyle, so ConvertTo passes it to ValueToString as well.
      items = new object[5] { System.Drawing.FontStyle.Regular, System.Drawing.FontStyle.Bold,
        System.Drawing.FontStyle.Italic, System.Drawing.FontStyle.Underline , System.Drawing.FontStyle.Strikeout};
      GetStrItems();
    }
    public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
    {
      if (destinationType == typeof(string) && value != null && value is System.Drawing.FontStyle)
      {
        return ValueToString((System.Drawing.FontStyle)value);
      }
      return base.ConvertTo(context, culture, value, destinationType);
    }
  }
  public class TextAlignmentConverter : MyBaseConverter
  {
    public TextAlignmentConverter()
    {
      // The nine alignments are listed row by row, top to bottom, and left to right within each
      // row.
      items = new object[9] { TextAlignment.TopLeft, TextAlignment.TopCenter ,
        TextAlignment.TopRight, TextAlignment.MiddleLeft,TextAlignment.MiddleCenter,
        TextAlignment.MiddleRight,TextAlignment.BottomLeft,TextAlignment.BottomCenter,
        TextAlignment.BottomRight};
      GetStrItems();
    }
    public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
    {
      if (destinationType == typeof(string) && value != null && value is TextAlignment)
      {
        return ValueToString((TextAlignment)value);
      }
      return base.ConvertTo(context, culture, value, destinationType);
    }
  }
  public class FontNameConverter : TypeConverter
  {


    /// <summary>
    /// fonts holds the families found when this converter is built; values holds their names and
    /// grows when ConvertFrom meets a name it does not have.
    /// </summary>
    private System.Drawing.FontFamily[] fonts;

    private ArrayList values;

    public FontNameConverter()
    {
      // The family list is read once for each converter instance.
      fonts = System.Drawing.FontFamily.Families;
      values = new ArrayList();

      foreach (System.Drawing.FontFamily font in fonts)
      {
        values.Add(font.Name);
      }

    }

    // This routine returns a value indicating whether the user should
    // have a list of standard values displayed to them automatically.
    //
    public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
    {
      return true;
    }

    // This method tells the property host what our standard values are
    //
    public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
    {
      // A new collection is built on each call, so names added by ConvertFrom appear in later
      // lists.
      TypeConverter.StandardValuesCollection vals = new TypeConverter.StandardValuesCollection(values);
      return vals;
    }

    public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
    {
      if (sourceType == typeof(string))
      {
        return true;
      }
      else
      {
        return base.CanConvertFrom(context, sourceType);
      }
    }

    /// <summary>
    /// Any string is accepted and returned unchanged. A name that is not yet listed is added once
    /// and the whole list is re-sorted, so entering the same unknown name again does not create a
    /// duplicate.
    /// </summary>
    public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
    {
      if (value is string)
      {
        string v = (string)value;

        if (!values.Contains(v))
        {
          // If this isn't in the list we received from the Font class, add
          // it now.  This only happens if the user is trying to use a different
          // font.
          //
          values.Add(v);

          values.Sort();
        }
        return v;
      }
      else
      {
        return base.ConvertFrom(context, culture, value);
      }
    }
  }
  /// <summary>
  /// DataLocations comes from GlobalLib.GlobalFunctions, not from a control in this library.
  /// </summary>
  public class DataLocationsConverter : MyBaseConverter
  {
    public DataLocationsConverter()
    {
      items = new object[2] { GlobalLib.GlobalFunctions.DataLocations.InternalStorage, GlobalLib.GlobalFunctions.DataLocations.RemovableDisk };
      GetStrItems();
    }
    public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
    {
      if (destinationType == typeof(string) && value != null && value is GlobalLib.GlobalFunctions.DataLocations)
      {
        return ValueToString((GlobalLib.GlobalFunctions.DataLocations)value);
      }
      return base.ConvertTo(context, culture, value, destinationType);
    }
  }
}
