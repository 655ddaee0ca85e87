using System.Drawing;
using System.Windows.Forms;

namespace ControlsLib
{
    /// <summary>
    /// Toggle switch built on SwitchBase. It has an LED and a styled face.
    /// </summary>
    public class Toggle : SwitchBase
    {
        #region Constructors/Destructor
        public Toggle()
        {
            // Sets the SwitchBase default value to false when the toggle is created, so a new
            // toggle starts in the off state.
            base.V_Def = false;
        }
        #endregion Constructors/Destructor

        #region Properties
        /// <summary>
        /// Appearance properties. All of them are write-only.
        /// </summary>
        public Size LedSize
        {
            set { }
        }

        public Color ActiveLedColor
        {
            set { }
        }

        public Color InactiveLedColor
        {
            set { }
        }

        public FaceStyle FaceStyle
        {
            set { }
        }

        public Color FaceColor
        {
            set { }
        }

        public Color NotchLightColor
        {
            set { }
        }

        public Color NotchDarkColor
        {
            set { }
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
        }

        /// <summary>
        /// Runs the SwitchBase initialisation for the toggle.
        /// </summary>
        public override void InitialControl()
        {
            base.InitialControl();
        }

        /// <summary>
        /// Receives the bound tag value as an untyped object from the binding layer.
        /// </summary>
        public override void UpdateBinding(object pValue)
        {
        }

        #endregion
    }
}
