/*
 * A slider-style indicator built on LinearControl. The static layer draws the full bar in
 * InactiveBarColor under the scale. The dynamic layer draws the active bar from StartPoint to the
 * current value, then the thumb centred on the value's point, and finally the base class's value
 * text. The thumb is either SliderImage with a colour key or a filled rectangle with an inset LED.
 * UpdateBinding feeds bound readings into Value and substitutes an error marker for out-of-range
 * data.
 */
#region System References
using System;
using System.Windows.Forms;
using System.Drawing;
#endregion
#region Users References
#endregion

namespace ControlsLib
{
    public class Slider : LinearControl
    {
        #region Properties

        private Size sliderSize = new Size(10, 20);
        public Size SliderSize
        {
            get
            {
                return sliderSize;
            }
            set
            {
                if (sliderSize != value)
                {
                    sliderSize = value;
                    this.InvalidateStatic();
                }
            }
        }
        private Color sliderBarColor = Color.Gray;
        public Color SliderBarColor
        {
            get
            {
                return sliderBarColor;
            }
            set
            {
                if (value != sliderBarColor)
                {
                    sliderBarColor = value;
                    this.InvalidateStatic();
                }
            }
        }
        private Color activeBarColor = Color.Red;
        public Color ActiveBarColor
        {
            get
            {
                return activeBarColor;
            }
            set
            {
                if (value != activeBarColor)
                {
                    activeBarColor = value;
                    this.InvalidateStatic();
                }
            }
        }
        private Color inactiveBarColor = Color.DarkBlue;
        public Color InactiveBarColor
        {
            get
            {
                return inactiveBarColor;
            }
            set
            {
                if (value != inactiveBarColor)
                {
                    inactiveBarColor = value;
                    this.InvalidateStatic();
                }
            }
        }
        private Image sliderImage;
        public Image SliderImage
        {
            get
            {
                return sliderImage;
            }
            set
            {
                if (value != this.sliderImage)
                {
                    this.sliderImage = value;
                    base.Invalidate();
                }
            }
        }

        private Color imageTransparentColor = Color.Transparent;
        /// <summary>
        /// 设置看图片时候的透明颜色
        /// </summary>
        public Color ImageTransparentColor
        {
            get
            {
                return imageTransparentColor;
            }
            set
            {
                if (imageTransparentColor != value)
                {
                    imageTransparentColor = value;
                    this.InvalidateStatic();
                }
            }
        }
        private Color ledColor = Color.LightGreen;
        public Color LedColor
        {
            get
            {
                return ledColor;
            }
            set
            {
                if (value != ledColor)
                {
                    ledColor = value;
                    this.Refresh();
                }
            }
        }


        protected override Size DefaultControlSize
        {
            get
            {
                return new Size(200, 100);
            }
        }

        #endregion

        private SolidBrush ActiveBarBrush;
        private SolidBrush InactiveBarBrush;
        private SolidBrush SliderBarBrush;
        private SolidBrush LedBrush;

        #region Methods
        protected override void DrawStatic(Graphics g)
        {
            this.DrawInactiveBar(g);

            // The scale is drawn after the bar, so ticks and labels lie on top of it.
            base.DrawStatic(g);
        }

        /// <summary>
        /// The bar is BarWidth thick and centred on CenterLine. Its length along Direction is the
        /// value point minus StartPoint, which is negative when ReverseScale puts StartPoint at the
        /// far end; the rectangle goes through PositiveRectangle before Round.
        /// </summary>
        protected virtual void DrawActiveBar(Graphics g)
        {
            Vector startPoint = new Vector(this.Direction, this.StartPoint[this.Direction], this.CenterLine - this.BarWidth / 2);
            Vector wSize = new Vector(this.Direction, this.ToPoint(this.Value)[this.Direction] - this.StartPoint[this.Direction], this.BarWidth);
            VectorRectangle vr = new VectorRectangle(startPoint, wSize);
            ActiveBarBrush = GlobalFunctions.GetBrush(this.ActiveBarColor);
            if (ActiveBarBrush.Color != Color.Transparent)
                g.FillRectangle(ActiveBarBrush, vr.PositiveRectangle().Round());
        }

        protected virtual void DrawInactiveBar(Graphics g)
        {
            Vector startPoint = new Vector(this.Direction, this.StartPoint[this.Direction], this.CenterLine - this.BarWidth / 2);
            Vector wSize = new Vector(this.Direction, this.EndPoint[this.Direction] - this.StartPoint[this.Direction], this.BarWidth);
            VectorRectangle vr = new VectorRectangle(startPoint, wSize);
            InactiveBarBrush = GlobalFunctions.GetBrush(this.InactiveBarColor);
            if (InactiveBarBrush.Color != Color.Transparent)
                g.FillRectangle(InactiveBarBrush, vr.PositiveRectangle().Round());
        }

        /// <summary>
        /// An image is drawn at its own size, centred on SliderRectangle, with
        /// ImageTransparentColor keyed out; SliderSize then only fixes that centre, not the image
        /// bounds.
        /// </summary>
        protected virtual void DrawSlider(Graphics g)
        {
            if (this.SliderImage != null)
            {
                System.Drawing.Imaging.ImageAttributes ia = new System.Drawing.Imaging.ImageAttributes();
                ia.SetColorKey(this.imageTransparentColor, this.imageTransparentColor);

                g.DrawImage(
                    this.SliderImage,
                    new Rectangle((int)(SliderRectangle.X + SliderRectangle.Width / 2 - this.SliderImage.Size.Width / 2),  //Destination left
                    (int)(SliderRectangle.Y + SliderRectangle.Height / 2 - this.SliderImage.Size.Height / 2),
                    this.SliderImage.Width,
                    this.SliderImage.Height),
                    0,
                    0,
                    this.SliderImage.Width,
                    this.SliderImage.Height,
                    GraphicsUnit.Pixel,
                    ia
                    );
            }
            else
            {
                VectorRectangle r = SliderRectangle;
                // The thumb rectangle is truncated to whole pixels.
                Rectangle rect = new Rectangle((int)r.X-0,(int) SliderRectangle.Y-0, (int)SliderRectangle.Width+0, (int)SliderRectangle.Height+0);


                SliderBarBrush = GlobalFunctions.GetBrush(this.SliderBarColor);
                if (SliderBarBrush.Color != Color.Transparent)
                    g.FillRectangle(SliderBarBrush, rect);
                // 劃LED燈泡
                rect.Inflate(-3, -3);
                LedBrush = GlobalFunctions.GetBrush(this.LedColor);
                if (LedBrush.Color != Color.Transparent)
                    g.FillRectangle(LedBrush, rect);
            }
        }

        protected override void DrawDynamic(Graphics g)
        {
           
            this.DrawActiveBar(g);
            this.DrawSlider(g);
            // The base draws the value text last, over the thumb.
            base.DrawDynamic(g);
        }

        /// <summary>
        /// Thumb bounds are SliderSize centred on ToPoint(Value): with the default 10 by 20 size
        /// and the value point at (100, 50), they span X 95 to 105 and Y 40 to 60.
        /// </summary>
        private VectorRectangle SliderRectangle
        {
            get
            {
                Vector v = ToPoint(Value);

                return new VectorRectangle(
                   v.X - SliderSize.Width / 2,
                   v.Y - SliderSize.Height / 2,
                   SliderSize.Width,
                    SliderSize.Height
                   );
            }
        }



        #endregion

        #region Transfer


        public override void InitialControl()
        {
            _WriteDesignTimeValue();
        }


        public override void UpdateBinding(object value)
        {
            // value is unboxed as double, so the binding must pass a boxed double. Readings at or
            // above DEC_ERROR_DATA put the control in error.
            IsError = ((double)value >= (double)(double)GlobalFunctions.DEC_ERROR_DATA);

           
            // The reading is taken when the control may update, is display-only, or is in error;
            // an error always shows as DEC_ERROR_DATA.
            if (CanUpdate || IsIndicatorOnly || IsError == true)
            {
                if (IsError == false)
                    Value = (decimal)(double)(double)value;
                else
                    Value = GlobalFunctions.DEC_ERROR_DATA;
            }
            else
            {
                // Otherwise Value is left alone, and CheckStartWait learns whether the incoming
                // reading equals it at Decimal precision.
                CheckStartWait(IsEqual(Value,(decimal)(double)(double)value,Decimal));
            }

            base.UpdateBinding(value);
        }

        #endregion
    }
}
