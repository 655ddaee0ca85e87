using System;

namespace ControlsLib
{
    /// <summary>
    /// A round knob: the circular scale and pointer of CircularControl, turned by a press or drag
    /// (ValuePresenter) and bound to a tag like Meter.
    /// </summary>
    public class Dial : CircularControl
    {
    }
}
