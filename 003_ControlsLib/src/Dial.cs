using System;

namespace ControlsLib
{
    /// <summary>
    /// A round knob: the circular scale and pointer of CircularControl, turned by a press or drag
    /// (ValuePresenter) and bound to a tag like Meter.
    /// </summary>
    public class Dial : CircularControl
    {
        public override void InitialControl()
        {
            _WriteDesignTimeValue();
        }

        public override void UpdateBinding(object value)
        {
            // Any value at or above the error marker counts as a communication error.
            IsError = ((double)value >= (double)GlobalFunctions.DEC_ERROR_DATA);
            if (CanUpdate || IsIndicatorOnly || IsError)
            {
                if (IsError)
                    Value = GlobalFunctions.DEC_ERROR_DATA;
                else
                    Value = (decimal)(double)value;
            }
            else
            {
                CheckStartWait(IsEqual(Value, (decimal)(double)value, Decimal));
            }
            base.UpdateBinding(value);
        }
    }
}
