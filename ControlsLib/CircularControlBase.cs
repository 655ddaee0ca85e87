using System;
using System.Drawing;


namespace ControlsLib
{
    /// <summary>
    /// Represents <see cref="CircularControlBase"/> control.
    /// </summary>
    public abstract class CircularControlBase : ValuePresenter
    {
        /// <summary>
        /// Angles are in degrees; the defaults give a 270 degree scale starting at 315 and ending
        /// at 225.
        /// </summary>
        int totalAngle = 270;
        int startAngle = 315;
        bool reverseScale = true;
        Size center = new Size(0, 0);

        /// <summary>
        /// Gets or sets the total angle covered by the control.
        /// </summary>
        public int TotalAngle
        {
            get
            {
                return totalAngle;
            }
            set
            {
                //correct angle
                if (value == 0)
                {
                    value = 1;
                }
                //... or
                else if (value % 360 == 0)
                {
                    value = 360;
                }
                else
                {
                    // Folds any angle into 0..359, negatives included, so -90 becomes 270; zero
                    // was already made 1 and whole turns 360, so the span is never zero.
                    value = ((value % 360) + 360) % 360;
                }

                if (totalAngle != value)
                {
                    totalAngle = value;
                    InvalidateStatic();
                }
            }
        }

        /// <summary>
        /// Gets or sets the angle corresponding to the starting scale point.
        /// </summary>
        public int StartAngle
        {
            get
            {
                return startAngle;
            }
            set
            {
                //correct angle
                value = ((value % 360) + 360) % 360;

                if (startAngle != value)
                {
                    startAngle = value;
                    InvalidateStatic();
                }
            }
        }

        /// <summary>
        /// Gets or sets the angle correponding to the ending scale point.
        /// </summary>
        public int EndAngle
        {
            get
            {
                return (startAngle + totalAngle) % 360;
            }
            set
            {
                // The sum is compared unwrapped, so a value equal to EndAngle but not to the raw
                // sum still recomputes TotalAngle, which then lands on the same span.
                if (startAngle + totalAngle != value)
                {
                    //if start end angle are close
                    if (value < startAngle)
                    {
                        // An end below the start means the scale wraps past 0, e.g. start 315 and
                        // end 225 gives 225 - 315 + 360 = 270.
                        TotalAngle = value - startAngle + 360;
                    }
                    else
                    {
                        TotalAngle = value - startAngle;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the control scale should be reversed.
        /// </summary>
        /// <remarks>If the scale is reversed, the maximum value is at the lower angle.</remarks>
        public bool ReverseScale
        {
            get
            {
                return reverseScale;
            }
            set
            {
                if (value != reverseScale)
                {
                    reverseScale = value;
                    InvalidateStatic();
                }
            }
        }

        /// <summary>
        /// Gets or sets the size of the indicating circular control centor.
        /// </summary>
        public Size Center
        {
            get
            {
                return center;
            }
            set
            {
                if (center != value)
                {
                    center = value;
                    InvalidateStatic();
                }
            }
        }

        /// <summary>
        /// Gets the indicating circular control centor.
        /// </summary>
        protected Vector CenterPoint
        {
            get
            {
                // Center is an offset from the middle of the control, not an absolute point; Width
                // 200 with Center (10, 0) puts the centre at (110, 100).
                return new Vector(Width / 2, Height / 2) + new Vector(Center);
            }
        }

        /// <summary>
        /// Gets or sets the current angle.
        /// </summary>
        public int CurrentAngle
        {
            get
            {
                // This follows ReverseScale like ToPoint, and the result is not wrapped, so it can
                // exceed 360.
                if (reverseScale)
                {
                    return StartAngle + Round((1 - ValueToPercent(Value)) * TotalAngle);
                }
                return StartAngle + Round(ValueToPercent(Value) * TotalAngle);
            }
            set
            {
                Value = reverseScale ? Maximum + Minimum - AngleToValue(value) : AngleToValue(value);
            }
        }

        /// <summary>
        /// Converts angle to value.
        /// </summary>
        /// <param name="angle">The angle.</param>
        /// <returns>The value.</returns>
        protected decimal AngleToValue(decimal angle)
        {
            //if angle is near "start angle", it sould represent minimum
            if (angle < StartAngle - (360 - TotalAngle) / 2)
            {
                angle += 360;
            }
            return Minimum + (Maximum - Minimum) * ((angle - StartAngle) / TotalAngle);
        }

        /// <summary>
        /// Converts value to angle.
        /// </summary>
        /// <param name="value">The percentage.</param>
        /// <returns>The angle.</returns>
        protected decimal PercentToAngle(decimal value)
        {
            return StartAngle + value * TotalAngle;
        }

        /// <summary>
        /// Converts value to angle.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>The angle.</returns>
        protected decimal ValueToAngle(decimal value)
        {
            return PercentToAngle(ValueToPercent(value));
        }

        protected override Vector ToPoint(decimal value)
        {
            // Radius 10 only serves as a direction; callers that need a real position pass their
            // own radius.
            return ToPoint(value, 10);
        }

        /// <summary>
        /// Converts value to point.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="radius">The point radius.</param>
        /// <returns>The point.</returns>
        protected Vector ToPoint(decimal value, decimal radius)
        {
            decimal angle;
            //Get the angle (0 to 360 reverse clock to standard clock)  60%
            if (reverseScale)
            {
                angle = StartAngle + TotalAngle * (1 - ValueToPercent(value));
            }
            else
            {
                angle = StartAngle + TotalAngle * ValueToPercent(value);
            }
            //Get Point
            Vector v = Vector.FromPolar(radius, (angle * 0.0174532925199433M));

            //Translate  To Control Center Coordinates, flip Y
            v.X = v.X + CenterPoint.X;
            // Screen Y grows downward while the polar angle counts counter-clockwise, so Y is
            // subtracted from the centre.
            v.Y = CenterPoint.Y - v.Y;

            return v;
        }

        protected override decimal ToValue(Vector v)
        {
            // get the angle
            decimal theta;
            // get the centered position
            decimal deltaX = v.X - CenterPoint.X;
            decimal deltaY = v.Y - CenterPoint.Y;
            if (deltaX == 0)
            {
                // A point straight above the centre has a negative screen deltaY and is 90
                // degrees.
                theta = (deltaY < 0) ? 90 : -90;
            }
            else
            {
                // deltaY is negated to undo the screen Y flip; Atan only covers -90..90, so the
                // left half-plane is corrected below.
                decimal thetaTemp = (decimal)(Math.Atan((double)(-deltaY / deltaX)) * 180 / Math.PI);
                if (deltaX > 0)
                {
                    theta = thetaTemp;
                }
                else
                {
                    theta = (deltaY > 0) ? thetaTemp - 180 : thetaTemp + 180;
                }
            }
            // Gives the angle measured from startAngle, always within 0..359, whatever sign theta
            // has.
            decimal dAng = (((theta + 360) % 360) - startAngle + 360) % 360;
            decimal perc = dAng / totalAngle;
            if (reverseScale)
            {
                perc = 1 - perc;
            }
            // A point outside the arc, or exactly on an end, is snapped to whichever end lies on
            // the same side of the line through the centre and the mid-scale point.
            if (perc <= 0 || perc >= 1)
            {
                Vector p2 = ToPoint((Maximum + Minimum) / 2);

                decimal k;
                bool minIsLeft, maxIsLeft;
                if (p2.X != CenterPoint.X)
                {
                    k = (p2.Y - CenterPoint.Y) / (p2.X - CenterPoint.X);
                    minIsLeft = (((v.X - CenterPoint.X) * k) + CenterPoint.Y) < v.Y;
                    // v is overwritten here, so the minimum's side is compared using the touched
                    // point and the maximum's side using the Minimum end point.
                    v = ToPoint(Minimum);
                    maxIsLeft = (((v.X - CenterPoint.X) * k) + CenterPoint.Y) < v.Y;
                }
                else
                {
                    minIsLeft = v.X < CenterPoint.X;
                    maxIsLeft = ToPoint(Minimum).X < CenterPoint.X;
                }

                bool a1 = minIsLeft && maxIsLeft;
                bool a2 = !minIsLeft && !maxIsLeft;
                if (a1 || a2)
                {
                    return Minimum;
                }//else
                return Maximum;
            }
            else
            {
                return PercentToValue(perc);
            }
        }
    }
}
