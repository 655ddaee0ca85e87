/*
 * Declares the option enums the controls use for text alignment, image placement, dial face and
 * pointer styles, slider element placement and axis direction.
 */
namespace ControlsLib
{
    public enum TextAlignment
    {
        /// <summary>
        /// The nine positions run row by row, left to right, from 0 to 8. The aliases that follow
        /// share MiddleCenter's value, so they compare equal to it.
        /// </summary>
        TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight,
        // Names the generated screens use for MiddleCenter.
        Center = MiddleCenter, MC = MiddleCenter
    }

    public enum ImagePosition
    {
        Stretch, Normal, ControlCenter, DialCenter
    }

    public enum FaceStyle 
    {
        Smooth, RaisedNotch, LoweredNotch
    }

    public enum PointerType
    {
        Circle, Line, Triangle
    }

    public enum SliderElementsPosition
    {
        None, TopLeft, BottomRight, Both, Internal
    }

    public enum Direction
    {
        X, Y
    }
}
