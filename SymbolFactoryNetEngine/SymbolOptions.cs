/*
 * Declares the option types for symbols: a small struct of display settings and a set of enums.
 * Most enums carry an Editor and a TypeConverter attribute, so a property grid edits and shows
 * them through those classes. Several enums use sentinel or aliased values, noted where they
 * appear.
 */
namespace SymbolFactoryNetEngine
{
    using System.ComponentModel;
    using System.Drawing;

    using NetToolKit;

    /// <summary>
    /// Plain value bundle with no validation. Rotation is a short, while RotationOptions is an int
    /// enum, so it needs a cast.
    /// </summary>
    public struct SymbolOptions
    {
        public FillColorModeOptions FillColorMode;
        public Color FillColor;
        public Color BackColor;
        public FlipOptions Flip;
        public short Rotation;
    }

    public enum MaximumNumberOfValues : short
    {
       /// <summary>
       /// MaximumAnalogValues and MaximumIntValues share the value 1. Converting 1 back to this
       /// enum cannot tell them apart.
       /// </summary>
       MaximumAnalogValues = 1, MaximumIntValues = 1, MaximumDiscreteValues = 5
    }

    public enum ControlTypes
    {
       /// <summary>
       /// ActiveSymbol aliases StandardControl and Cutaway aliases CutawayControl, so each pair
       /// compares equal and is interchangeable.
       /// </summary>
       StandardControl = 1, CutawayControl = 2, ActiveSymbol = StandardControl, Cutaway = CutawayControl
    }

    public enum SymbolTypeOptions
    {
        /// <summary>
        /// Null uses -1 so it cannot collide with the positive kinds 1 to 4.
        /// </summary>
        Null = -1, Xaml = 1, MetaFile = 2, MetaFile2 = 3, Bitmap = 4
    }

    public enum SymbolSelectionOptions
    {
        /// <summary>
        /// The sentinels are negative so they never match a valid zero-based symbol index.
        /// SymbolView maps NoSymbol (-1) to clearing the selection and SelectedSymbol (-2) to the
        /// current SelectedIndex.
        /// </summary>
        NoSymbol = -1, SelectedSymbol = -2, LastSymbol = -3
    }

    [Editor(typeof(AnimationModeOptionsEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [TypeConverter(typeof(AnimationModeOptionsConverter))]
    public enum AnimationModeOptions : short
    {
        None = 0, AnalogColorFill = 1, DiscreteColorFill = 2, AnalogIntegerColorFill = 3
    }

    [Editor(typeof(BackStyleOptionsEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [TypeConverter(typeof(BackStyleOptionsConverter))]
    public enum BackStyleOptions
    {
        Transparent = 0, Opaque = 1
    }

    [Editor(typeof(BandStyleOptionsEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [TypeConverter(typeof(BandStyleOptionsConverter))]
    public enum BandStyleOptions
    {
        /// <summary>
        /// The first three values (0 to 2) match those of FillColorModeOptions, but the two enums
        /// are distinct types and need a cast between them.
        /// </summary>
        Original = 0, Shaded = 1, Solid = 2, BlinkInvisible = 3, BlinkShaded = 4, BlinkSolid = 5
    }

    [TypeConverter(typeof(BlinkModeOptionsConverter))]
    [Editor(typeof(BlinkModeOptionsEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public enum BlinkModeOptions : short
    {
        NoBlink = 0, Invisible = 1, Shaded = 2, Solid = 3
    }

    [Editor(typeof(BlinkSpeedOptionsEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [TypeConverter(typeof(BlinkSpeedOptionsConverter))]
    public enum BlinkSpeedOptions
    {
        /// <summary>
        /// Each value equals the number in its name.
        /// </summary>
        Fast_400 = 400, Medium_800 = 800, Slow_1200 = 1200
    }

    [TypeConverter(typeof(BorderTypeOptionsConverter))]
    [Editor(typeof(BorderTypeOptionsEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public enum BorderTypeOptions : short
    {
        BorderTypeNone = 0, BorderTypeFixedSingle = 1, BorderTypeInset = 2
    }

    public enum CutawayBandStyleOptions : short
    {
        BandOriginalColor = 0, BandChangeColor = 1, BandBlink = 2
    }

    [Editor(typeof(CutawayBlinkModeOptionsEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [TypeConverter(typeof(CutawayBlinkModeOptionsConverter))]
    public enum CutawayBlinkModeOptions : short
    {
        CutawayNoBlink = 0, CutawayBlink = 1
    }

    [TypeConverter(typeof(FillColorModeOptionsConverter))]
    [Editor(typeof(FillColorModeOptionsEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public enum FillColorModeOptions : short
    {
        Original = 0, Shaded = 1, Solid = 2, Hollow = 3
    }

    [Editor(typeof(FlipOptionsEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [TypeConverter(typeof(FlipOptionsConverter))]
    public enum FlipOptions
    {
        None = 0, Horizontal = 1, Vertical = 2, Both = 3
    }

    [Editor(typeof(RotationOptionsEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [TypeConverter(typeof(RotationOptionsConverter))]
    public enum RotationOptions
    {
        /// <summary>
        /// Each value is the angle in its name. SymbolPreview swaps width and height when Rotation
        /// is 90 or 270.
        /// </summary>
        Rotate0 = 0, Rotate90 = 90, Rotate180 = 180, Rotate270 = 270
    }

}
