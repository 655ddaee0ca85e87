/*
 * Meter is a circular gauge that paints a filled, outlined disc of CircleRadius around CenterPoint
 * before the inherited scale, with a 200 by 200 default size. It feeds bound tag values into
 * Value. UpdateBinding marks values at or above DEC_ERROR_DATA as errors. It writes Value directly
 * only when the control may update, is indicator-only or is in error; otherwise it hands an
 * equality check to CheckStartWait.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ControlsLib
{
	/// <summary>
	/// Represents <see cref="Meter"/> control.
	/// </summary>
	public class Meter : CircularControl
	{
        SolidBrush CirBrush;
        Pen BdrCirPen;

        private Color borderCircleolor = Color.Black;
        private Color circleolor = Color.LightSkyBlue;
        /// <summary>
        /// The default of 90 fits inside the 200 by 200 default size when Center is not offset.
        /// </summary>
        private int ircleRadius = 90;

		public Meter()
		{
			// With these values the scale runs reversed. The minimum sits at 310 + 290 = 600, that
			// is 240°, and the maximum at 310°, so the scale sweeps 290° through the top.
			ReverseScale = true;
			StartAngle = 310;
			TotalAngle = 290;
		}

        /// <summary>
        /// Draws the control.
        /// </summary>
        /// <param name="g">The graphic device.</param>
        protected override void DrawStatic(Graphics g)
        {
            CirBrush = GlobalFunctions.GetBrush(CircleColor);
            BdrCirPen = GlobalFunctions.GetPen(BorderCircleColor, 1.0f);
            // The disc and its outline share one rectangle, and each is skipped when its colour is
            // Transparent. The scale from base.DrawStatic is drawn over them.
            if (CircleColor != Color.Transparent)
            {
                g.FillEllipse(
                    CirBrush,
                    new VectorRectangle(CenterPoint.X - CircleRadius, CenterPoint.Y - CircleRadius, 2 * CircleRadius, 2 * CircleRadius).Truncate());
            }
            if (BorderCircleColor != Color.Transparent)
            {
                g.DrawEllipse(
                    BdrCirPen,
                    new VectorRectangle(CenterPoint.X - CircleRadius, CenterPoint.Y - CircleRadius, 2 * CircleRadius, 2 * CircleRadius).Truncate());
            }
            
            base.DrawStatic(g);
        }

        /// <summary>
        /// Gets or sets the border circle color.
        /// </summary>
        public Color BorderCircleColor
        {
            get { return borderCircleolor; }
            set
            {
                if (borderCircleolor != value)
                {
                    borderCircleolor = value;
                    InvalidateStatic();
                }
            }
        }
        /// <summary>
        /// Gets or sets the circle color.
        /// </summary>
        public Color CircleColor
        {
            get
            {
                return circleolor;
            }
            set
            {
                if (circleolor != value)
                {
                    circleolor = value;
                    InvalidateStatic();
                }
            }
        }
        /// <summary>
        /// Gets or sets the radius of the circle.
        /// </summary>
        public int CircleRadius
        {
            get
            {
                return ircleRadius;
            }
            set
            {
                if (ircleRadius != value)
                {
                    ircleRadius = value;
                    InvalidateStatic();
                }
            }
        }

        protected override Size DefaultControlSize
        {
            get
            {
                return new Size(200, 200);
            }
        }

        /// <summary>
        /// 초기 값을 Design Time 값으로 매핑하도록 구현
        /// </summary>
        public override void InitialControl()
        {
            _WriteDesignTimeValue();
        }

        /// <summary>
        /// Controlled System Primitive계의 External Tag 값을 받아서 매핑하도록 구현
        /// TAG 연결과 Update를 위한 구조 함수
        /// </summary>
        /// <param name="value"></param>
        public override void UpdateBinding(object value)
        {
            // value must be a boxed double, because the unboxing casts throw InvalidCastException
            // for any other type. Anything at or above DEC_ERROR_DATA sets IsError.
            IsError = ((double)value >= (double)GlobalFunctions.DEC_ERROR_DATA) ? true : false;

            if (CanUpdate || IsIndicatorOnly || IsError)
            {
                if (IsError)
                {
                    // In error, the sentinel itself is stored as Value rather than the received
                    // number.
                    Value = GlobalFunctions.DEC_ERROR_DATA;
                }
                else
                {
                    Value = (decimal)(double)value;
                }
            }
            else
            {
                // Here Value is left unchanged, and CheckStartWait receives whether Value equals
                // the incoming number, compared using the Decimal setting.
                CheckStartWait(IsEqual(Value, (decimal)(double)value, Decimal));
            }

            // The base handler runs after Value is handled, in every branch.
            base.UpdateBinding(value);
        }
    }
}
