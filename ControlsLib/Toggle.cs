/*
 * Draws a toggle switch derived from SwitchBase. The face is filled in FaceColor, an LED sits at
 * one end and is lit when Checked, and two-tone notch lines cover the other half. Coordinates are
 * built as Vectors along the control's Direction, and Reverse swaps which end holds the LED. Each
 * appearance property stores its value and calls Invalidate so the control repaints. Bound values
 * are turned into the switch state through the tag binding's bit extraction.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ControlsLib
{
    public class Toggle : SwitchBase
    {
        #region Constructors/Destructor
        public Toggle()
        {
            // Sets the SwitchBase V_Def value to false for this control.
            base.V_Def = false;
        }
        #endregion Constructors/Destructor

        #region Properties
        /// <summary>
        /// Default appearance: a 20x10 LED, green shades for the LED states, a silver face, and
        /// raised notches drawn with the system light and dark control colors.
        /// </summary>
        private Size ledSize = new Size(20, 10);
        private Color activeLedColor = Color.LightGreen;
        private Color inactiveLedColor = Color.Green;
        private FaceStyle faceStyle = FaceStyle.RaisedNotch;
        private Color faceColor = Color.Silver;
        private Color notchLightColor = SystemColors.ControlLightLight;
        private Color notchDarkColor = SystemColors.ControlDark;

        /// <summary>
        /// Every setter below stores the value and then calls Invalidate. No getters are declared.
        /// </summary>
        public Size LedSize
        {
            set { ledSize = value; Invalidate(); }
        }

        public Color ActiveLedColor
        {
            set { activeLedColor = value; Invalidate(); }
        }

        public Color InactiveLedColor
        {
            set { inactiveLedColor = value; Invalidate(); }
        }

        public FaceStyle FaceStyle
        {
            set { faceStyle = value; Invalidate(); }
        }

        public Color FaceColor
        {
            set { faceColor = value; Invalidate(); }
        }

        public Color NotchLightColor
        {
            set { notchLightColor = value; Invalidate(); }
        }

        public Color NotchDarkColor
        {
            set { notchDarkColor = value; Invalidate(); }
        }
        #endregion

        #region Draw
        /// <summary>
        /// Draw the Toggle.
        /// </summary>
        /// <param name="graphics">The Graphics in which to draw on</param>
        protected override void DrawStatic(Graphics graphics)
        {
        }

        /// <summary>
        /// Draw Dynamic area.
        ///	</summary>
        ///	<param name="graphics">The Graphics in which to draw on.</param>
        protected override void DrawDynamic(Graphics graphics)
        {
            // As Switch: the face, the lamp (lit when Checked) on the checked half and the notches
            // on the other half; Reverse swaps the halves.
            VectorRectangle r = (VectorRectangle)this.WorkRectangle;
            Vector org = new Vector(this.Direction, r.X, r.Y);
            Vector size = new Vector(this.Direction, r.Width, r.Height);
            graphics.FillRectangle(GlobalFunctions.GetBrush(this.faceColor), this.WorkRectangle);
            // Centers the LED across the width and places it 3 px from the top, or 3 px from the
            // bottom when Reverse. For example, with org (0,0), size (40,80) and a 20x10 LED, the
            // origin is (10,3), or (10,67) when Reverse.
            Vector ledOrg = new Vector(this.Direction, org.X + size.X / 2 - this.ledSize.Width / 2, this.Reverse ? org.Y + size.Y - 3 - this.ledSize.Height : org.Y + 3);
            Vector _ledSize = new Vector(this.Direction, this.ledSize.Width, this.ledSize.Height);
            graphics.FillRectangle(GlobalFunctions.GetBrush(this.Checked ? this.activeLedColor : this.inactiveLedColor), new VectorRectangle(ledOrg, _ledSize).PositiveRectangle().Round());
            // Smooth faces have no notches. The other styles draw them.
            if (this.faceStyle != FaceStyle.Smooth)
            {
                // penGrid draws the second line of each notch and penGrid2 the first. RaisedNotch
                // puts the light line above the dark one, and the other style puts the dark line
                // first.
                Pen penGrid = GlobalFunctions.GetPen(this.faceStyle == FaceStyle.RaisedNotch ? this.notchDarkColor : this.notchLightColor, 1);
                Pen penGrid2 = GlobalFunctions.GetPen(this.faceStyle == FaceStyle.RaisedNotch ? this.notchLightColor : this.notchDarkColor, 1);
                // The notches run from 4 px past the midline to the far edge, or from 4 px inside
                // the top to the midline when Reverse. With size.Y 80, that gives _To = 44, 47, …,
                // 80, which is 13 notches because the end value is included.
                decimal _To = this.Reverse ? org.Y + 4 : org.Y + size.Y / 2 + 4;
                decimal _End = this.Reverse ? org.Y + size.Y / 2 : org.Y + size.Y;
                while (!(_To > _End))
                {
                    // Each notch spans from 2 px inside the left edge to 4 px short of the right
                    // edge.
                    Vector _gs = new Vector(this.Direction, org.X + 2, _To);
                    Vector _ge = new Vector(this.Direction, org.X + size.X - 4, _To);
                    // The int casts truncate the fractional coordinates.
                    graphics.DrawLine(penGrid2, (int)_gs.X, (int)_gs.Y, (int)_ge.X, (int)_ge.Y);
                    _gs = new Vector(this.Direction, org.X + 2, _To + 1);
                    _ge = new Vector(this.Direction, org.X + size.X - 4, _To + 1);
                    graphics.DrawLine(penGrid, (int)_gs.X, (int)_gs.Y, (int)_ge.X, (int)_ge.Y);
                    // A 3 px step leaves one blank row after each two-line notch.
                    _To += 3;
                }
            }
        }

        public override void InitialControl()
        {
            base.InitialControl();
        }

        public override void UpdateBinding(object pValue)
        {
            // As Switch: the bound value arrives boxed as a double.
            this.fValue = _TagBinding.GetBitValue((double)pValue);
        }

        #endregion
    }
}
