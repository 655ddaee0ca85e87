using System;
using System.Windows.Forms;

namespace ControlsLib
{
    /// <summary>
    /// Base of the widgets that show a value on a scale (CircularControlBase, LinearControl). A
    /// subclass maps values to points (ToPoint) and back (ToValue); unless IsIndicatorOnly, a press
    /// or drag moves Value to the touched point and the release writes it to the tag.
    /// </summary>
    public abstract class ValuePresenter : Widget
    {
        private decimal m_Value = 0;
        private decimal m_Minimum = 0;
        private decimal m_Maximum = 100;
        private bool m_IsIndicatorOnly = false;
        private bool m_Dragging = false;

        public decimal Value
        {
            get { return m_Value; }
            set
            {
                if (m_Value != value)
                {
                    m_Value = value;
                    UpdateControl();
                }
            }
        }

        public decimal Minimum
        {
            get { return m_Minimum; }
            set
            {
                if (m_Minimum != value)
                {
                    m_Minimum = value;
                    InvalidateStatic();
                }
            }
        }

        public decimal Maximum
        {
            get { return m_Maximum; }
            set
            {
                if (m_Maximum != value)
                {
                    m_Maximum = value;
                    InvalidateStatic();
                }
            }
        }

        /// <summary>
        /// An indicator only shows its tag: it takes no input and always follows the tag.
        /// </summary>
        public bool IsIndicatorOnly
        {
            get { return m_IsIndicatorOnly; }
            set { m_IsIndicatorOnly = value; }
        }

        protected abstract Vector ToPoint(decimal value);

        protected abstract decimal ToValue(Vector v);

        /// <summary>
        /// Fraction 0..1 of the range; values outside the range stay at its ends. Example: range
        /// 0..200, value 50 gives 0.25; 300 gives 1.
        /// </summary>
        public decimal ValueToPercent(decimal value)
        {
            if (Maximum == Minimum)
                return 0;
            decimal percent = (value - Minimum) / (Maximum - Minimum);
            return Math.Max(0, Math.Min(1, percent));
        }

        /// <summary>
        /// The value at fraction percent (kept within 0..1) of the range. Example: range 0..200,
        /// 0.25 gives 50.
        /// </summary>
        public decimal PercentToValue(decimal percent)
        {
            percent = Math.Max(0, Math.Min(1, percent));
            return Minimum + (Maximum - Minimum) * percent;
        }

        public string FormatValue(decimal value)
        {
            return GlobalFunctions.GetTrendValue(value.ToString(), Decimal, Rounding);
        }

        /// <summary>
        /// Mouse points arrive in the parent's coordinates when the control is drawn by its parent
        /// (IsAlpha), so they are moved to the control's own.
        /// </summary>
        private void SetValueFromPoint(int x, int y)
        {
            if (IsAlpha)
            {
                x -= CtrlPos.X;
                y -= CtrlPos.Y;
            }
            Value = ToValue(new Vector(x, y));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (IsIndicatorOnly || e.Button != MouseButtons.Left || !CheckSecurity())
                return;
            m_Dragging = true;
            SetValueFromPoint(e.X, e.Y);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (m_Dragging)
                SetValueFromPoint(e.X, e.Y);
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (m_Dragging)
            {
                m_Dragging = false;
                m_bChanged = true;
                WriteTag();
            }
            base.OnMouseUp(e);
        }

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
                CheckStartWait(IsEqual(Value, (decimal)(double)value, Decimal));
            base.UpdateBinding(value);
        }
    }
}
