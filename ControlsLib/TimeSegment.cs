/*
 * A value segment that can also be entered as hours and minutes, or as minutes and seconds, with
 * each part bound to its own tag. Format decides which parts apply. GetValue folds those parts
 * into one number, WriteTag writes each relevant part and then the base value to its tag, and
 * GetHiddenProperties lists the properties to hide for the current format. ProfileFormatConverter
 * and ProfileFormatEditor give Format its display text and a drop-down list. The editor turns a
 * picked index back into the enum, so the item order must match the enum's numeric values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.ComponentModel.Design.Serialization;
using DesignTimeTool;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace ControlsLib
{
    [TypeConverter(typeof(TimeSegmentConverter))]
    public class TimeSegment : ValueSegment
    {

        #region enum Formats
        [TypeConverter(typeof(ProfileFormatConverter))]
        public enum Formats
        {
            Value = 0,
            HourMinute,
            MinuteSecond
        }
        #endregion


        private Formats m_Format = Formats.Value;
        private int m_Hour = 0;
        private int m_Min = 0;
        private int m_Sec = 0;
        private string m_HourTag = "";
        private string m_MinTag = "";
        private string m_SecTag = "";

        public TimeSegment()
        {
        }

        public TimeSegment(Formats format, double value, string tag,
                           int hour, string h_tag, int min, string m_tag, int sec, string s_tag)
        {
            m_Format = format;
            m_Value = value;
            m_Tag = tag;
            m_Hour = hour;
            m_HourTag = h_tag;
            m_Min = min;
            m_MinTag = m_tag;
            m_Sec = sec;
            m_SecTag = s_tag;
        }

        /// <summary>
        /// All nine fields are copied, including the Value and Tag held in the base class.
        /// </summary>
        public TimeSegment(TimeSegment sg)
        {
            m_Format = sg.Format;
            m_Value = sg.Value;
            m_Tag = sg.Tag;
            m_Hour = sg.Hour;
            m_HourTag = sg.HourTag;
            m_Min = sg.Min;
            m_MinTag = sg.MinTag;
            m_Sec = sg.Sec;
            m_SecTag = sg.SecTag;
        }

        public override void WriteTag(System.Windows.Forms.Control Ctrl)
        {
            if (this.Format == Formats.HourMinute)
            {
                // Time parts are written before the base tag, and the base Value and Tag are
                // written last in every format. Any part whose tag is empty is skipped by
                // WriteTag.
                WriteTag(Ctrl, this.HourTag, this.Hour);
                WriteTag(Ctrl, this.MinTag, this.Min);
            }
            else if (this.Format == Formats.MinuteSecond)
            {
                WriteTag(Ctrl, this.MinTag, this.Min);
                WriteTag(Ctrl, this.SecTag, this.Sec);
            }
            WriteTag(Ctrl, this.Tag, this.Value);
        }

        public double GetValue()
        {
            if (this.Format == Formats.HourMinute)
            {
                // For example, Hour 2 and Min 30 give 150, and in MinuteSecond, Min 1 and Sec 15
                // give 75. Value is ignored in both time formats.
                return Hour * 60 + Min;
            }
            else if (this.Format == Formats.MinuteSecond)
            {
                return Min * 60 + Sec;
            }

            return Value;
        }

        [Editor(typeof(ProfileFormatEditor), typeof(UITypeEditor)), GlobalizedCategory("Format")]
        public Formats Format
        {
            get { return m_Format; }
            set
            {
                m_Format = value;
                // In design mode, this re-selects the object in the shared editor grid so the grid
                // refreshes after the format changes.
                if ( GlobalFunctions.DesignMode && GlobalFunctions.EditorPropGrid != null )
                {
                    GlobalFunctions.EditorPropGrid.SelectedObject = this;
                }
            }
        }


        [GlobalizedCategory("Hour")]
        public int Hour
        {
            get { return m_Hour; }
            set
            {
                m_Hour = value;
            }
        }

        [Editor(typeof(TagSourceEditor), typeof(UITypeEditor)), GlobalizedCategory("Hour")]
        public string HourTag
        {
            get { return m_HourTag; }
            set
            {
                m_HourTag = value;
            }
        }

        [GlobalizedCategory("Min")]
        public int Min
        {
            get { return m_Min; }
            set
            {
                m_Min = value;
            }
        }



        [Editor(typeof(TagSourceEditor), typeof(UITypeEditor)), GlobalizedCategory("Min")]
        public string MinTag
        {
            get { return m_MinTag; }
            set
            {
                m_MinTag = value;
            }
        }

        [GlobalizedCategory("Sec")]
        public int Sec
        {
            get { return m_Sec; }
            set
            {
                m_Sec = value;
            }
        }

        [Editor(typeof(TagSourceEditor), typeof(UITypeEditor)), GlobalizedCategory("Sec")]
        public string SecTag
        {
            get { return m_SecTag; }
            set
            {
                m_SecTag = value;
            }
        }

        public List<string> GetHiddenProperties()
        {
            List<string> names = new List<string>();

            if (this.Format == Formats.Value)
            {
                // Value format hides every time part. Each time format hides Value and Tag plus
                // the part and tag it does not use.
                names.AddRange(new string[] {"Hour", "Min", "Sec", "HourTag", "MinTag", "SecTag"});
            }
            else if (this.Format == Formats.HourMinute)
            {
                names.AddRange( new string[] { "Value", "Sec", "Tag", "SecTag" });
            }
            else if (this.Format == Formats.MinuteSecond)
            {
                names.AddRange(new string[] { "Value", "Hour", "Tag", "HourTag"});
            }
            else
            {
                // This branch covers Formats values outside the three named ones.
                names.AddRange(new string[] { "Value", "Tag" });
            }
            return names;
        }

        public override bool Equals(object obj)
        {
            TimeSegment seg = obj as TimeSegment;

            if (seg == null)
            {
                return false;
            }

            // All nine fields must match; an object that is not a TimeSegment is never equal.
            if (this.Format.Equals(seg.Format) && this.Value.Equals(seg.Value) 
                && this.Tag.Equals(seg.Tag)
                && this.Hour.Equals(seg.Hour) && this.HourTag.Equals(seg.HourTag)
                && this.Min.Equals(seg.Min) && this.MinTag.Equals(seg.MinTag)
                && this.Sec.Equals(seg.Sec) && this.SecTag.Equals(seg.SecTag)
                )
            {
                return true;
            }

            return false;


        }

    }

    public class ProfileFormatConverter : MyBaseConverter
    {
        public ProfileFormatConverter()
        {
            // The item order matches the enum values Value=0, HourMinute=1 and MinuteSecond=2,
            // which ProfileFormatEditor relies on when it casts an index.
            items = new object[]  { TimeSegment.Formats.Value, TimeSegment.Formats.HourMinute,
                                             TimeSegment.Formats.MinuteSecond };
            GetStrItems();
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {

            if (destinationType == typeof(string))
            {
                // Only Formats values get the converter's own text; everything else goes to the
                // base converter.
                if ((value != null) && (value is TimeSegment.Formats))
                {
                    return ValueToString((TimeSegment.Formats)value);
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    public class ProfileFormatEditor : MyBaseEditor
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {

            ProfileFormatConverter conv = new ProfileFormatConverter();
            // A non-negative index is cast straight to Formats, so the list order must equal the
            // enum values. Otherwise value is passed on unchanged.
            int index = DropDownProcedure(provider,GetTypeItems(conv));
            if (index >= 0)
            {
                value = (TimeSegment.Formats)index;
            }

            return base.EditValue(context, provider, value);
        }
    }
}
