/*
 * Gives the property grid a way to show and edit cutaway bands and several option enums. A custom
 * PropertyDescriptor exposes one element of a CutawayBandCollection by position, reading and
 * replacing it through the collection's indexer. CutawayBands holds one band's break points,
 * discrete flag, style, color and caption, and every setter calls an optional callback after it
 * stores the value. Each converter fills its items array with enum values in a fixed order. Its
 * matching editor shows those items in a drop-down and turns the chosen index back into a value
 * through a new instance of that converter.
 */
namespace SymbolFactoryNetEngine
{
    #region auxiliary types

    using System;
    using System.Globalization;
    using System.Resources;
    using System.Text;
    using System.Drawing;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Windows.Forms;

    #region CutawayBandPropertyDescrptor
    /// <summary>
    /// Describes a single band, chosen by its position in the collection, so the grid can list
    /// bands as separate rows. The descriptor keeps no copy of the band and looks it up again on
    /// each access.
    /// </summary>
    [Serializable]
    public class CutawayBandPropertyDescriptor : PropertyDescriptor
    {
        private CutawayBandCollection collection;
        /// <summary>
        /// The constructor always overwrites this with the given position, so the -1 starting value
        /// is never seen.
        /// </summary>
        private int index = -1;

        /// <summary>
        /// The base name is built the same way as Name below; for example, idx 2 gives "CutawayBand
        /// #2".
        /// </summary>
        public CutawayBandPropertyDescriptor(CutawayBandCollection coll, int idx)
            : base("CutawayBand #" + idx.ToString(), null)
        {
            collection = coll;
            index = idx;
        }
        public override AttributeCollection Attributes
        {
            get
            {
                // Returns an empty attribute set, so the row carries no attributes such as
                // category or browsable.
                return new AttributeCollection(null);
            }
        }
        public override bool CanResetValue(object component)
        {
            return true;
        }

        public override Type ComponentType
        {
            get
            {
                // Reports the collection's type as the owning component, which matches GetValue
                // and SetValue working on the collection rather than on the component argument.
                return collection.GetType();
            }
        }

        public override string DisplayName
        {
            get
            {
                return "Cutaway Band Settings";
            }
        }
        /// <summary>
        /// Rebuilt from the current band each time it is read, so the text follows later edits to
        /// that band.
        /// </summary>
        public override string Description
        {
            get
            {
                CutawayBands Band = collection[index];
                StringBuilder val = new StringBuilder();
                val.AppendFormat("  BandBreakPoint: {0}\r\n" +
                    "  BandIntBreakPoint: {1}\r\n" +
                    "  DiscreteValue: {2}\r\n" +
                    "  BandColor: {3};Styel: {4}\r\n" +
                    ";Caption:{5}\r\n",
                    Band.BandBreakPoint,Band.BandIntBreakPoint, Band.DiscreteValue,
                    Band.BandColor, Band.BandStyle, Band.BandCaption);
                return val.ToString();
            }
        }

        public override object GetValue(Object component)
        {
            // Ignores the component argument and returns the element at the stored position.
            return collection[index];
        }

        public override bool IsReadOnly
        {
            get
            {
                // The grid treats the row as read-only, but SetValue still replaces the element
                // when it is called directly.
                return true;
            }
        }

        public override string Name
        {
            get
            {
                return "CutawayBand #" + index.ToString();
            }
        }

        public override Type PropertyType
        {
            get
            {
                // Uses the runtime type of the stored element, so a subclass instance in the
                // collection reports its own type.
                return collection[index].GetType();
            }
        }

        /// <summary>
        /// Does nothing, so a reset leaves the element unchanged even though CanResetValue returns
        /// true.
        /// </summary>
        public override void ResetValue(Object component)
        {
        }

        public override bool ShouldSerializeValue(object component)
        {
            return true;
        }

        public override void SetValue(Object component, Object value)
        {
            // The cast throws InvalidCastException for a value that is not CutawayBands; a null
            // value passes the cast and is stored as null.
            collection[index] = (CutawayBands)value;
        }
    } 
    #endregion

    #region CutawayBands
    /// <summary>
    /// Settings for one cutaway band. Any change made through a property can trigger a redraw or
    /// update through callbackBandChangeNotify.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(CutawayBandConverter))]
    public class CutawayBands : DesignTimeTool.GlobalizedObject
    {
        public delegate void NotifyBandChangeDelegate();
        /// <summary>
        /// Marked NonSerialized, so a deserialized band has no callback, and its setters skip
        /// notification until a new callback is attached.
        /// </summary>
        [NonSerialized]
        public NotifyBandChangeDelegate callbackBandChangeNotify;

        /// <summary>
        /// Assigns the backing fields directly, so building a default band never calls the
        /// callback.
        /// </summary>
        public CutawayBands()
        {
            bandBreakPoint = 0.0;
            bandIntBreakPoint = 0;
            discreteValue = false;
            bandStyle = CutawayBandStyleOptions.BandOriginalColor;
            bandColor = Color.Black;
            bandCaption = "Cutaway Band Settings";
        }
        /// <summary>
        /// Goes through the property setters, but the callback is still null while the constructor
        /// runs, so no notification fires here.
        /// </summary>
        public CutawayBands(double breakPoint, int intBreakPoint, bool discrete,
            CutawayBandStyleOptions style, Color color, string caption)
        {
            BandIntBreakPoint = intBreakPoint;
            BandBreakPoint = breakPoint;
            DiscreteValue = discrete;
            BandStyle = style;
            BandColor = color;
            BandCaption = caption;
        }

        //properties
        double bandBreakPoint;
        public double BandBreakPoint
        {
            get
            {
                return bandBreakPoint;
            }
            set
            {
                bandBreakPoint = value;
                // The null check lets a band work standalone. The callback fires on every
                // assignment, even when the new value equals the old one.
                if (callbackBandChangeNotify != null)
                {
                    callbackBandChangeNotify();
                }
            }
        }
        int bandIntBreakPoint;
        public int BandIntBreakPoint
        {
            get
            {
                return bandIntBreakPoint;
            }
            set
            {
                // The integer break point is stored apart from the double one, and this setter
                // does not keep the two in step.
                bandIntBreakPoint = value;
                if (callbackBandChangeNotify != null)
                {
                    callbackBandChangeNotify();
                }
            }
        }

        bool discreteValue;
        [Editor(typeof(DesignTimeTool.MyBoolEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(DesignTimeTool.MyBoolConverter))]
        public bool DiscreteValue
        {
            get
            {
                return discreteValue;
            }
            set
            {
                // Notifies the same way as the other setters, so any of the six properties can
                // trigger one refresh.
                discreteValue = value;
                if (callbackBandChangeNotify != null)
                {
                    callbackBandChangeNotify();
                }
            }
        }
        CutawayBandStyleOptions bandStyle;
        public CutawayBandStyleOptions BandStyle
        {
            get
            {
                return bandStyle;
            }
            set
            {
                bandStyle = value;
                if (callbackBandChangeNotify != null)
                {
                    callbackBandChangeNotify();
                }
            }
        }
        Color bandColor;
        public Color BandColor
        {
            get
            {
                return bandColor;
            }
            set
            {
                bandColor = value;
                if (callbackBandChangeNotify != null)
                {
                    callbackBandChangeNotify();
                }
            }
        }
        string bandCaption;
        public string BandCaption
        {
            get
            {
                return bandCaption;
            }
            set
            {
                // A null caption is accepted and stored as is.
                bandCaption = value;
                if (callbackBandChangeNotify != null)
                {
                    callbackBandChangeNotify();
                }
            }
        }
    }
    #endregion

    #region CutawayBandStyleOptions
    /// <summary>
    /// Lets the grid show CutawayBandStyleOptions values as display strings.
    /// </summary>
    public class CutawayBandStyleOptionsConverter
        : DesignTimeTool.SymbolFactoryTypeConverter
    {
        public CutawayBandStyleOptionsConverter()
            : base()
        {
            // The order of this array is the order the editor's drop-down index maps back to. For
            // example, index 2 resolves to BandBlink.
            items = new object[] { CutawayBandStyleOptions.BandOriginalColor,
                 CutawayBandStyleOptions.BandChangeColor,CutawayBandStyleOptions.BandBlink};
            GetStrItems();
        }

        public override object ConvertTo(ITypeDescriptorContext context,
            CultureInfo culture, object value, Type destinationType)
        {
            // Only a CutawayBandStyleOptions value converted to string is handled here. Any other
            // value or target type goes to the base converter.
            if ((destinationType == typeof(string)) && (value != null)
                && (value is CutawayBandStyleOptions))
            {
                return (string)ValueToString((CutawayBandStyleOptions)value);
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    /// <summary>
    /// Drop-down editor for CutawayBandStyleOptions. It builds its own converter to list the
    /// choices and to map the selection back to a value.
    /// </summary>
    public class CutawayBandStyleOptionsEditor : DesignTimeTool.MyBaseEditor
    {
        public CutawayBandStyleOptionsEditor()
            : base()
        {
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            CutawayBandStyleOptionsConverter cmp = new CutawayBandStyleOptionsConverter();

            // A negative result means nothing was picked, so the incoming value passes through
            // unchanged.
            int selIndex = DropDownProcedure(provider, GetTypeItems(cmp));

            if (selIndex >= 0)
            {
                value = cmp.IndexToValue(selIndex);
            }
            // The chosen or original value is handed to the base editor, which produces the final
            // result.
            return base.EditValue(context, provider, value);
        }
    }
    #endregion
  
    #region CutawayBlinkModeOptions
    /// <summary>
    /// Same pattern as the style converter, for the two blink modes.
    /// </summary>
    public class CutawayBlinkModeOptionsConverter
        : DesignTimeTool.SymbolFactoryTypeConverter
    {
        public CutawayBlinkModeOptionsConverter()
            : base()
        {
            // Index 0 is CutawayNoBlink and index 1 is CutawayBlink; the editor resolves the
            // drop-down selection against this order.
            items = new object[] { CutawayBlinkModeOptions.CutawayNoBlink,CutawayBlinkModeOptions.CutawayBlink};
            GetStrItems();
        }

        public override object ConvertTo(ITypeDescriptorContext context,
            CultureInfo culture, object value, Type destinationType)
        {
            if ((destinationType == typeof(string)) && (value != null)
                && (value is CutawayBlinkModeOptions))
            {
                return (string)ValueToString((CutawayBlinkModeOptions)value);
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    public class CutawayBlinkModeOptionsEditor : DesignTimeTool.MyBaseEditor
    {
        public CutawayBlinkModeOptionsEditor()
            : base()
        {
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            CutawayBlinkModeOptionsConverter cmp = new CutawayBlinkModeOptionsConverter();

            // A new converter is created for each edit, so the list always has the fixed order set
            // in its constructor.
            int selIndex = DropDownProcedure(provider, GetTypeItems(cmp));

            if (selIndex >= 0)
            {
                value = cmp.IndexToValue(selIndex);
            }
            return base.EditValue(context, provider, value);
        }
    }
    #endregion

    #region FillColorModeOptions
    public class FillColorModeOptionsConverter
        : DesignTimeTool.SymbolFactoryTypeConverter
    {
        public FillColorModeOptionsConverter()
            : base()
        {
            // Four fill modes listed in the order Original, Shaded, Solid, Hollow; for example, a
            // drop-down index of 3 yields Hollow.
            items = new object[] {FillColorModeOptions.Original,
			FillColorModeOptions.Shaded,FillColorModeOptions.Solid,
			FillColorModeOptions.Hollow};
            GetStrItems();
        }

        public override object ConvertTo(ITypeDescriptorContext context,
            CultureInfo culture, object value, Type destinationType)
        {
            // Values of other types, such as an integer, fall through to the base converter.
            if ((destinationType == typeof(string)) && (value != null)
                && (value is FillColorModeOptions))
            {
                return (string)ValueToString((FillColorModeOptions)value);
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    public class FillColorModeOptionsEditor : DesignTimeTool.MyBaseEditor
    {
        public FillColorModeOptionsEditor()
            : base()
        {
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            FillColorModeOptionsConverter cmp = new FillColorModeOptionsConverter();

            int selIndex = DropDownProcedure(provider, GetTypeItems(cmp));

            // The value is replaced only when selIndex is zero or greater; a cancelled drop-down
            // keeps the current fill mode.
            if (selIndex >= 0)
            {
                value = cmp.IndexToValue(selIndex);
            }
            return base.EditValue(context, provider, value);
        }
    }
    #endregion


    #region FlipOptions
    public class FlipOptionsConverter
        : DesignTimeTool.SymbolFactoryTypeConverter
    {
        public FlipOptionsConverter()
            : base()
        {
            // Flip choices map to indices 0 through 3, with Both at index 3.
            items = new object[] { FlipOptions.None,FlipOptions.Horizontal,
                FlipOptions.Vertical,FlipOptions.Both};
            GetStrItems();
        }

        public override object ConvertTo(ITypeDescriptorContext context,
            CultureInfo culture, object value, Type destinationType)
        {
            if ((destinationType == typeof(string)) && (value != null)
                && (value is FlipOptions))
            {
                return (string)ValueToString((FlipOptions)value);
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    public class FlipOptionsEditor : DesignTimeTool.MyBaseEditor
    {
        public FlipOptionsEditor()
            : base()
        {
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            FlipOptionsConverter cmp = new FlipOptionsConverter();

            int selIndex = DropDownProcedure(provider, GetTypeItems(cmp));

            // As in the other editors, a negative selection keeps the existing flip setting.
            if (selIndex >= 0)
            {
                value = cmp.IndexToValue(selIndex);
            }
            return base.EditValue(context, provider, value);
        }
    }
    #endregion
   
    #region RotationOptions
    public class RotationOptionsConverter
        : DesignTimeTool.SymbolFactoryTypeConverter
    {
        public RotationOptionsConverter()
            : base()
        {
            // Rotation steps are listed in increasing angle order, so index 1 resolves to Rotate90
            // and index 3 to Rotate270.
            items = new object[] { RotationOptions.Rotate0,RotationOptions.Rotate90,
                RotationOptions.Rotate180,RotationOptions.Rotate270};
            GetStrItems();
        }

        public override object ConvertTo(ITypeDescriptorContext context,
            CultureInfo culture, object value, Type destinationType)
        {
            // Only RotationOptions values converted to string get the display text; everything
            // else uses the base conversion.
            if ((destinationType == typeof(string)) && (value != null)
                && (value is RotationOptions))
            {
                return (string)ValueToString((RotationOptions)value);
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    public class RotationOptionsEditor : DesignTimeTool.MyBaseEditor
    {
        public RotationOptionsEditor()
            : base()
        {
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            RotationOptionsConverter cmp = new RotationOptionsConverter();

            // The drop-down lists the four rotation entries from a fresh converter, and the index
            // it returns is resolved against that same converter's items.
            int selIndex = DropDownProcedure(provider, GetTypeItems(cmp));

            if (selIndex >= 0)
            {
                value = cmp.IndexToValue(selIndex);
            }
            return base.EditValue(context, provider, value);
        }
    }
    #endregion

    #endregion
}
