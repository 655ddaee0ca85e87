/*
 * Keeps a Cutaway's style properties and the controls of a CutawayPropertyPage in step, and
 * redraws a CutawayPreview after each change. After construction, InitilizeControls wraps the
 * three color buttons and fills the combo boxes. CutawayToPageControls or SetDefaultValues then
 * fills the controls, and UpdateStyleAppearance copies the controls back into the cutaway before
 * redrawing. The shared stopUpdating flag keeps UpdateStyleAppearance idle while the controls are
 * being filled, and each color button change runs UpdateStyleAppearance.
 */
using System;
using SymbolFactoryNetEngine;
using NetToolKit;

namespace SymbolFactoryDotNet
{
    class CutawayStyles
    {

        #region Private Members
        /// <summary>
        /// The cutaway being edited; the constructor also hands this field by reference to the
        /// preview.
        /// </summary>
        Cutaway cutawayStyle = null;
        CutawayPropertyPage propertyPage = null;
        /// <summary>
        /// True only while controls are being filled from the cutaway or from defaults;
        /// UpdateStyleAppearance does nothing while it is set.
        /// </summary>
        bool stopUpdating = false;
        CutawayPreview cutawayPreview = null;
        /// <summary>
        /// Source of the values that SetDefaultValues puts into the controls.
        /// </summary>
        DefaultValues defaultValues = new DefaultValues();
        /// <summary>
        /// The three color button wrappers stay null until InitilizeControls runs with both a page
        /// and a cutaway, and the fill methods dereference them.
        /// </summary>
        NetColorButton buttonNetEmptyColor = null;
        NetColorButton buttonNetFillColor = null;
        NetColorButton buttonNetBlinkColor = null;
        #endregion

        #region Constructor Members
        /// <summary>
        /// Leaves the page, cutaway and preview null, so InitilizeControls, CutawayToPageControls,
        /// SetDefaultValues and UpdateStylePreview return without doing anything.
        /// </summary>
        public CutawayStyles()
        {
        }
        /// <summary>
        /// The page must not be null, since its preview panel is read at once to build the preview.
        /// </summary>
        public CutawayStyles(CutawayPropertyPage page, ref Cutaway cutaway)
        {
            propertyPage = page;
            cutawayStyle = cutaway;
            cutawayPreview = new CutawayPreview(propertyPage.CutawayPreviewPanel, ref cutawayStyle);
        }
        #endregion

        /// <summary>
        /// Must run before the other methods; without a cutaway it only returns, leaving the color
        /// wrappers null.
        /// </summary>
        public void InitilizeControls()
        {
            if (propertyPage == null)
                return;
            if (cutawayStyle != null)
            {
                buttonNetEmptyColor = new NetColorButton(propertyPage.EmptyColorButton);
                propertyPage.EmptyColorButton.Visible = true;
                buttonNetEmptyColor.ColorChangedEvent += new NetColorButton.ColorChangedDelegate(buttonNetEmptyColor_ColorChangedEvent);
                buttonNetFillColor = new NetColorButton(propertyPage.FillColorButton);
                propertyPage.FillColorButton.Visible = true;
                buttonNetFillColor.ColorChangedEvent += new NetColorButton.ColorChangedDelegate(buttonNetFillColor_ColorChangedEvent);
                buttonNetBlinkColor = new NetColorButton(propertyPage.BlinkColorButton);
                propertyPage.BlinkColorButton.Visible = true;
                buttonNetBlinkColor.ColorChangedEvent += new NetColorButton.ColorChangedDelegate(buttonNetBlinkColor_ColorChangedEvent);
                // The combo item order becomes the enum value, because later code casts
                // SelectedIndex straight to the option enums.
                NetMisc.PopulateCombo(propertyPage.BorderTypeComboBox, cutawayStyle.BorderTypeString());
                NetMisc.PopulateCombo(propertyPage.BlinkModeComboBox, cutawayStyle.BlinkModeString());
                NetMisc.PopulateCombo(propertyPage.BlinkSpeedComboBox, cutawayStyle.BlinkSpeedString());
            }
        }
        /// <summary>
        /// Copies the cutaway into the controls under stopUpdating, so no half-filled control state
        /// is written back into the cutaway.
        /// </summary>
        public void CutawayToPageControls()
        {
            if (cutawayStyle != null && propertyPage != null)
            {
                stopUpdating = true;
                // The combo index is the enum value itself, relying on the order set by
                // PopulateCombo.
                propertyPage.BlinkModeComboBox.SelectedIndex = (int)cutawayStyle.BlinkMode;
                buttonNetBlinkColor.ButtonColor = cutawayStyle.ActiveBlinkColor;
                // Blink speed values are mapped to combo positions 0, 1 and 2 by explicit
                // comparison rather than a cast, in the order of BlinkSpeedString (fast, medium, slow), which
                // GetBlinkValue also follows. Any other speed leaves the current selection as
                // it is.
                if (cutawayStyle.BlinkSpeed == BlinkSpeedOptions.Slow_1200)
                    propertyPage.BlinkSpeedComboBox.SelectedIndex = 2;
                else if(cutawayStyle.BlinkSpeed == BlinkSpeedOptions.Medium_800)
                    propertyPage.BlinkSpeedComboBox.SelectedIndex = 1;
                else if(cutawayStyle.BlinkSpeed == BlinkSpeedOptions.Fast_400)
                    propertyPage.BlinkSpeedComboBox.SelectedIndex = 0;
                propertyPage.BorderTypeComboBox.SelectedIndex = (int)cutawayStyle.BorderType;
                if (cutawayStyle.WaterSurface == true)
                    propertyPage.WaterSurfaceCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
                else
                    propertyPage.WaterSurfaceCheckBox.CheckState = System.Windows.Forms.CheckState.Unchecked;
                buttonNetEmptyColor.ButtonColor = cutawayStyle.EmptyColor;
                buttonNetFillColor.ButtonColor = cutawayStyle.ActiveFillColor;
                // Levels are shown as text and read back as numbers by UpdateStyleAppearance
                // through NetString.GetDoubleValue.
                propertyPage.LevelMaxTextBox.Text = Convert.ToString(cutawayStyle.LevelMax);
                propertyPage.LevelMinTextBox.Text = Convert.ToString(cutawayStyle.LevelMin);
                propertyPage.LevelTextBox.Text = Convert.ToString(cutawayStyle.Level);
                stopUpdating = false;
            }
        }
        /// <summary>
        /// The one path from the controls back into the cutaway. It checks neither the page nor the
        /// cutaway, so it needs InitilizeControls to have run with both present.
        /// </summary>
        internal void UpdateStyleAppearance()
        {
            bool tryParseResult = false;
            double decimalResult = 0.0;
            if(!stopUpdating)
            {
                cutawayStyle.ActiveFillColor = buttonNetFillColor.ButtonColor;
                cutawayStyle.EmptyColor = buttonNetEmptyColor.ButtonColor;
                cutawayStyle.BorderType = (BorderTypeOptions)(short)propertyPage.BorderTypeComboBox.SelectedIndex;
                if (propertyPage.WaterSurfaceCheckBox.CheckState == System.Windows.Forms.CheckState.Checked)
                    cutawayStyle.WaterSurface = true;
                else
                    cutawayStyle.WaterSurface = false;
                cutawayStyle.ActiveBlinkMode = (CutawayBlinkModeOptions)(short)propertyPage.BlinkModeComboBox.SelectedIndex;
                // Blink controls are enabled unless the chosen mode is CutawayNoBlink.
                bool blinkControlsFlag = (cutawayStyle.ActiveBlinkMode==CutawayBlinkModeOptions.CutawayNoBlink) ?  blinkControlsFlag = false : blinkControlsFlag = true;
                propertyPage.BlinkSpeedComboBox.Enabled = blinkControlsFlag;
                propertyPage.BlinkSpeedLabel.Enabled = blinkControlsFlag;
                propertyPage.BlinkColorLabel.Enabled = blinkControlsFlag;
                propertyPage.BlinkColorButton.Enabled = blinkControlsFlag;
                // A disabled blink color button gets the Standard flat style and an enabled one
                // gets Popup.
                if (blinkControlsFlag == false)
                    propertyPage.BlinkColorButton.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
                else
                    propertyPage.BlinkColorButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
                cutawayStyle.ActiveBlinkColor = buttonNetBlinkColor.ButtonColor;
                // GetBlinkValue turns the combo position into the underlying BlinkSpeedOptions
                // number, which is then cast to the enum.
                cutawayStyle.BlinkSpeed = (BlinkSpeedOptions)MiscFunctions.GetBlinkValue(propertyPage.BlinkSpeedComboBox.SelectedIndex);
                // Each level is parsed on its own, and a text that fails to parse leaves that
                // property unchanged. For example, max "100", min "abc" and level "40" set
                // LevelMax to 100 and Level to 40 and keep LevelMin.
                tryParseResult = NetString.GetDoubleValue(propertyPage.LevelMaxTextBox.Text, ref decimalResult);
                if (tryParseResult)
                    cutawayStyle.LevelMax = decimalResult;
                tryParseResult = NetString.GetDoubleValue(propertyPage.LevelMinTextBox.Text, ref decimalResult);
                if (tryParseResult)
                    cutawayStyle.LevelMin = decimalResult;
                tryParseResult = NetString.GetDoubleValue(propertyPage.LevelTextBox.Text, ref decimalResult);
                if (tryParseResult)
                    cutawayStyle.Level = decimalResult;
                // Redraws only after all properties are written, so the preview shows the complete
                // new style.
                UpdateStylePreview();
            }
        }
        /// <summary>
        /// Does nothing when the parameterless constructor left no preview.
        /// </summary>
        public void UpdateStylePreview()
        {
            if (cutawayPreview == null)
                return;
            cutawayPreview.DrawPreview();
        }
        /// <summary>
        /// Fills the controls from DefaultValues with updating suppressed, then pushes them into
        /// the cutaway in one pass.
        /// </summary>
        public void SetDefaultValues()
        {
            if (cutawayStyle != null && propertyPage != null)
            {
                stopUpdating = true;
                propertyPage.BlinkModeComboBox.SelectedIndex = (int)defaultValues.DefaultBlinkMode;
                buttonNetBlinkColor.ButtonColor = defaultValues.DefaultBlinkColor;
                if (defaultValues.DefaultBlinkSpeed == BlinkSpeedOptions.Slow_1200)
                    propertyPage.BlinkSpeedComboBox.SelectedIndex = 2;
                else if (defaultValues.DefaultBlinkSpeed == BlinkSpeedOptions.Medium_800)
                    propertyPage.BlinkSpeedComboBox.SelectedIndex = 1;
                else if (defaultValues.DefaultBlinkSpeed == BlinkSpeedOptions.Fast_400)
                    propertyPage.BlinkSpeedComboBox.SelectedIndex = 0;
                propertyPage.BorderTypeComboBox.SelectedIndex = (int)defaultValues.DefaultBorderType;
                if (defaultValues.DefaultWaterSurface == true)
                    propertyPage.WaterSurfaceCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
                else
                    propertyPage.WaterSurfaceCheckBox.CheckState = System.Windows.Forms.CheckState.Unchecked;
                buttonNetEmptyColor.ButtonColor = defaultValues.DefaultEmptyColor;
                buttonNetFillColor.ButtonColor = defaultValues.DefaultFillColor;
                propertyPage.LevelMaxTextBox.Text = Convert.ToString(defaultValues.DefaultLevelMax);
                propertyPage.LevelMinTextBox.Text = Convert.ToString(defaultValues.DefaultLevelMin);
                propertyPage.LevelTextBox.Text = Convert.ToString(defaultValues.DefaultLevel);
                stopUpdating = false;
                // Runs after the flag is cleared, so the defaults actually reach the cutaway and
                // the preview.
                UpdateStyleAppearance();
            }
        }

        /// <summary>
        /// The color argument is ignored; UpdateStyleAppearance reads every button's ButtonColor
        /// itself.
        /// </summary>
        private void buttonNetEmptyColor_ColorChangedEvent(object sender, System.Drawing.Color color)
        {
            UpdateStyleAppearance();
        }
        private void buttonNetFillColor_ColorChangedEvent(object sender, System.Drawing.Color color)
        {
            UpdateStyleAppearance();
        }
        private void buttonNetBlinkColor_ColorChangedEvent(object sender, System.Drawing.Color color)
        {
            UpdateStyleAppearance();
        }
    }
}
