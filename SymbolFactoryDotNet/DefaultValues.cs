/*
 * Holds the starting settings for a cutaway-style level control in public fields, which callers
 * read after construction. The constructor assigns every field, and the class has no other code
 * that changes them.
 */
namespace SymbolFactoryDotNet
{
    using System.Drawing;
    using SymbolFactoryNetEngine;

    internal class DefaultValues
    {
        public AnimationModeOptions DefaultAnimationMode;
        public Color DefaultBlinkColor;
        public CutawayBlinkModeOptions DefaultBlinkMode;
        public BlinkSpeedOptions DefaultBlinkSpeed;
        public BorderTypeOptions DefaultBorderType;
        /// <summary>
        /// There are seven bands, each with a breakpoint, a color and a style. The double and int
        /// breakpoint fields hold the same numbers in two types.
        /// </summary>
        public double DefaultBand1BreakPoint;
        public double DefaultBand2BreakPoint;
        public double DefaultBand3BreakPoint;
        public double DefaultBand4BreakPoint;
        public double DefaultBand5BreakPoint;
        public double DefaultBand6BreakPoint;
        public double DefaultBand7BreakPoint;
        public int DefaultBand1IntBreakPoint;
        public int DefaultBand2IntBreakPoint;
        public int DefaultBand3IntBreakPoint;
        public int DefaultBand4IntBreakPoint;
        public int DefaultBand5IntBreakPoint;
        public int DefaultBand6IntBreakPoint;
        public int DefaultBand7IntBreakPoint;
        public Color DefaultBand1Color;
        public Color DefaultBand2Color;
        public Color DefaultBand3Color;
        public Color DefaultBand4Color;
        public Color DefaultBand5Color;
        public Color DefaultBand6Color;
        public Color DefaultBand7Color;
        public CutawayBandStyleOptions DefaultBand1Style;
        public CutawayBandStyleOptions DefaultBand2Style;
        public CutawayBandStyleOptions DefaultBand3Style;
        public CutawayBandStyleOptions DefaultBand4Style;
        public CutawayBandStyleOptions DefaultBand5Style;
        public CutawayBandStyleOptions DefaultBand6Style;
        public CutawayBandStyleOptions DefaultBand7Style;
        /// <summary>
        /// This count matches the seven sets of band fields declared above.
        /// </summary>
        public short DefaultBandCount;
        public bool DefaultDiscreteValue;
        public Color DefaultEmptyColor;
        public Color DefaultFillColor;
        public double DefaultLevel;
        public short DefaultLevelInt;
        public int DefaultLevelMax;
        public int DefaultLevelMin;
        public bool DefaultMultiFillColor;
        public bool DefaultWaterSurface;
        public string DefaultUserNote1;
        public string DefaultUserNote2;
        public string DefaultUserNote3;

        public DefaultValues()
        {
            this.DefaultAnimationMode = AnimationModeOptions.None;
            this.DefaultBlinkColor = Color.Red;
            this.DefaultBlinkMode = CutawayBlinkModeOptions.CutawayNoBlink;
            this.DefaultBlinkSpeed = BlinkSpeedOptions.Medium_800;
            // The breakpoints fall from band 1 to band 7 (90 down to 10) and lie inside the
            // default level range of 0 to 100. The default level of 50 equals band 4's breakpoint.
            this.DefaultBand1BreakPoint = 90.0;
            this.DefaultBand2BreakPoint = 80.0;
            this.DefaultBand3BreakPoint = 70.0;
            this.DefaultBand4BreakPoint = 50.0;
            this.DefaultBand5BreakPoint = 30.0;
            this.DefaultBand6BreakPoint = 20.0;
            this.DefaultBand7BreakPoint = 10.0;
            // These mirror the double breakpoints one to one. Changing one set without the other
            // leaves them out of step.
            this.DefaultBand1IntBreakPoint = 90;
            this.DefaultBand2IntBreakPoint = 80;
            this.DefaultBand3IntBreakPoint = 70;
            this.DefaultBand4IntBreakPoint = 50;
            this.DefaultBand5IntBreakPoint = 30;
            this.DefaultBand6IntBreakPoint = 20;
            this.DefaultBand7IntBreakPoint = 10;
            // Colors and styles line up band by band. Each red band (1, 5 and 7) uses BandBlink,
            // each yellow band (2, 4 and 6) uses BandChangeColor, and green band 3 keeps
            // BandOriginalColor.
            this.DefaultBand1Color = Color.Red;
            this.DefaultBand2Color = Color.Yellow;
            this.DefaultBand3Color = Color.Green;
            this.DefaultBand4Color = Color.Yellow;
            this.DefaultBand5Color = Color.Red;
            this.DefaultBand6Color = Color.Yellow;
            this.DefaultBand7Color = Color.Red;
            this.DefaultBand1Style = CutawayBandStyleOptions.BandBlink;
            this.DefaultBand2Style = CutawayBandStyleOptions.BandChangeColor;
            this.DefaultBand3Style = CutawayBandStyleOptions.BandOriginalColor;
            this.DefaultBand4Style = CutawayBandStyleOptions.BandChangeColor;
            this.DefaultBand5Style = CutawayBandStyleOptions.BandBlink;
            this.DefaultBand6Style = CutawayBandStyleOptions.BandChangeColor;
            this.DefaultBand7Style = CutawayBandStyleOptions.BandBlink;
            this.DefaultBandCount = 7;
            this.DefaultDiscreteValue = false;
            this.DefaultBorderType = BorderTypeOptions.BorderTypeInset;
            // FromArgb with three arguments gives alpha 255, so both colors are fully opaque: a
            // dark gray for the empty part and pure blue for the fill.
            this.DefaultEmptyColor = Color.FromArgb(50, 50, 50);
            this.DefaultFillColor = Color.FromArgb(0, 0, 0xff);
            this.DefaultLevel = 50.0;
            // The int copy of the level is a short, while its min and max are ints.
            this.DefaultLevelInt = 50;
            this.DefaultLevelMax = 100;
            this.DefaultLevelMin = 0;
            this.DefaultWaterSurface = true;
            this.DefaultMultiFillColor = false;
            // User notes start as empty strings, not null.
            this.DefaultUserNote1 = "";
            this.DefaultUserNote2 = "";
            this.DefaultUserNote3 = "";
        }
    }
}
