/*
 * Paints a two-position toggle switch in three steps. First, the face is drawn as three colored
 * bands whose order depends on whether Checked differs from Reverse. Next comes an LED rectangle
 * colored by Checked alone. Last, unless the face style is Smooth, pairs of notch lines are drawn
 * over one half. All geometry is built from Vector and VectorRectangle values created with the
 * control's Direction, and each rectangle is normalized with PositiveRectangle and rounded before
 * filling. Each appearance property stores its value and invalidates the control only when the
 * value changes.
 */
using System;
using System.Drawing;

namespace ControlsLib
{
	public class Switch : SwitchBase
	{
        private SolidBrush LightBrush;
        private SolidBrush LightLightBrush;
        private SolidBrush DarkBrush;
        private SolidBrush MiddleBrush;
        private SolidBrush LbBrush;

        private Size ledSize = new Size(20, 10);
        private Color activeLedColor = Color.LightGreen;
        private Color inactiveLedColor = Color.Green;
        private int depth = 4;
        FaceStyle faceStyle = FaceStyle.RaisedNotch;
        private Color darkColor = Color.Gray;
        private Color middleColor = Color.DarkGray;
        private Color lightColor = Color.Silver;
        private Color lightLightColor = Color.Gainsboro;
        private Color notchLightColor = SystemColors.ControlLightLight;
        private Color notchDarkColor = SystemColors.ControlDark;
		
		protected override void DrawDynamic(Graphics g)
		{
            base.DrawDynamic(g);
            // Face layout follows Checked exclusive-or Reverse, so Reverse flips which state looks
            // pressed.
            bool IsChecked = (this.Checked && !this.Reverse) || (!this.Checked && this.Reverse);

            VectorRectangle r = (VectorRectangle)this.WorkRectangle;
            Vector org = new Vector(this.Direction, r.X, r.Y);
            Vector size = new Vector(this.Direction, r.Width, r.Height);

            // upsize is half the length, upsizeChecked is half minus Depth, and _depthSize is a
            // Depth-thick strip across the full width.
            Vector upsize = new Vector(this.Direction, size.X, size.Y / 2);
            Vector upsizeChecked = new Vector(this.Direction, size.X, (size.Y / 2 - this.Depth));
            Vector _depthSize = new Vector(this.Direction, size.X, this.Depth);
            LightBrush = GlobalFunctions.GetBrush(this.LightColor);
            LightLightBrush = GlobalFunctions.GetBrush(this.LightLightColor);
            DarkBrush = GlobalFunctions.GetBrush(this.DarkColor);
            MiddleBrush = GlobalFunctions.GetBrush(this.MiddleColor);
            // Bands in Direction's frame, from org outward: a Light half, a LightLight band of
            // half minus Depth, then a Dark strip of Depth; length 100 and Depth 4 give 0-50,
            // 50-96 and 96-100.
            if (IsChecked)
            {
                Vector _middleOrg = new Vector(this.Direction, org.X, org.Y + size.Y / 2);
                Vector _darkOrg = new Vector(this.Direction, org.X, org.Y + size.Y - this.Depth);
                VectorRectangle r1, r2, r3;
                r1 = new VectorRectangle(org, upsize).PositiveRectangle();
                r2 = new VectorRectangle(_middleOrg, upsizeChecked).PositiveRectangle();
                r3 = new VectorRectangle(_darkOrg, _depthSize).PositiveRectangle();
                g.FillRectangle(LightBrush, r1.Round());
                g.FillRectangle(LightLightBrush, r2.Round());
                g.FillRectangle(DarkBrush, r3.Round());
            }
            else
            {
                // Bands: a LightLight strip of Depth, a Middle band up to the midpoint, then a
                // Light second half; length 100 and Depth 4 give 0-4, 4-50 and 50-100.
                Vector _lightLightOrg = new Vector(this.Direction, org.X, org.Y + this.Depth);
                Vector _middleOrg = new Vector(this.Direction, org.X, org.Y + size.Y / 2);
                VectorRectangle r1, r2, r3;
                r1 = new VectorRectangle(org, _depthSize).PositiveRectangle();
                r2 = new VectorRectangle(_lightLightOrg, upsizeChecked).PositiveRectangle();
                r3 = new VectorRectangle(_middleOrg, upsize).PositiveRectangle();
                g.FillRectangle(this.LightLightBrush, r1.Round());
                g.FillRectangle(this.MiddleBrush, r2.Round());
                g.FillRectangle(this.LightBrush, r3.Round());
            }
            // LED color follows Checked alone, not the Reverse-adjusted state.
            if (this.Checked)
                this.LbBrush = GlobalFunctions.GetBrush(this.activeLedColor);
            else
                this.LbBrush = GlobalFunctions.GetBrush(this.inactiveLedColor);
            Vector _ledSize = new Vector(this.Direction, this.ledSize.Width, this.ledSize.Height);
            // upsize is reused as the LED origin: centered across the width, 3 in from the start,
            // plus Depth when unchecked.
            if (!Reverse)
            {
                if (!this.Checked)
                    upsize = new Vector(this.Direction, org.X + size.X / 2 - this.ledSize.Width / 2, org.Y + 3 + this.Depth);
                else
                    upsize = new Vector(this.Direction, org.X + size.X / 2 - this.ledSize.Width / 2, org.Y + 3);
                _ledSize = new Vector(this.Direction, this.ledSize.Width, this.ledSize.Height);
            }
            else
            {
                // When reversed, the origin is measured from the far end, 3 in from it (plus Depth
                // when unchecked), with a negative size so the LED extends back toward org;
                // PositiveRectangle turns that into a normal rectangle.
                if (!this.Checked)
                    upsize = new Vector(this.Direction, org.X + size.X - size.X / 2 + this.ledSize.Width / 2, org.Y + size.Y - 3 - this.Depth);
                else
                    upsize = new Vector(this.Direction, org.X + size.X - size.X / 2 + this.ledSize.Width / 2, org.Y + size.Y - 3);
                _ledSize = new Vector(this.Direction, -this.ledSize.Width, -this.ledSize.Height);
            }
            VectorRectangle rl = new VectorRectangle(upsize, _ledSize).PositiveRectangle();
            g.FillRectangle(this.LbBrush, rl.Round());
            decimal _Cnt = 0, _To;
            // Notch pairs are drawn every 3 units from _To while _To is at most _Cnt; Checked
            // pulls the end in by Depth, and Reverse moves both limits back by half the height,
            // then, when checked, forward by Depth.
            if (this.faceStyle != FaceStyle.Smooth)
            {
                _Cnt = size.Height;
                _To = org.Y + size.Height / 2 + 4;
                if (this.Checked)
                    _Cnt -= this.Depth;
                if (this.Reverse)
                {
                    _Cnt = _Cnt - size.Height / 2; _To -= size.Height / 2;
                    if (this.Checked)
                    {
                        _Cnt += this.Depth;
                        _To += this.Depth;
                    }
                }
                Pen penGrid = new Pen(this.notchLightColor);
                Pen penGrid2 = new Pen(this.notchDarkColor);
                // RaisedNotch puts the light line first and the dark line one unit after it; any
                // other non-Smooth style uses the opposite order.
                if (this.faceStyle == FaceStyle.RaisedNotch)
                {
                    penGrid2 = new Pen(this.notchLightColor);
                    penGrid = new Pen(this.notchDarkColor);
                }
                // With org.Y 0, size.Height 100 and Depth 4, not reversed and checked, _To runs
                // 54, 57, ... 96, giving 15 pairs; unchecked, it runs to 99, giving 16.
                while (!(_To > _Cnt))
                {
                    Vector _gs = new Vector(this.Direction, org.X + 2, _To);
                    Vector _ge = new Vector(this.Direction, org.X + size.Width - 4, _To);
                    g.DrawLine(penGrid2, (int)_gs.X, (int)_gs.Y, (int)_ge.X, (int)_ge.Y);
                    _gs = new Vector(this.Direction, org.X + 2, _To + 1);
                    _ge = new Vector(this.Direction, org.X + size.Width - 4, _To + 1);
                    g.DrawLine(penGrid, (int)_gs.X, (int)_gs.Y, (int)_ge.X, (int)_ge.Y);
                    _To += 3;
                }
            }
		}
		/// <summary>
		/// Assigning the current value causes no repaint, because Invalidate is called only on
		/// change.
		/// </summary>
		public Size LedSize {
			get{
				return ledSize;	
			}
			set{
				if (this.ledSize != value){
					this.ledSize = value;
					this.Invalidate();
				}	
			}
		}
		
		public Color ActiveLedColor {
			get{
				return activeLedColor;	
			}
			set{
				if (this.activeLedColor != value){
					this.activeLedColor = value;
					this.Invalidate();					
				}	
			}
		}

		public Color InactiveLedColor {
			get{
				return inactiveLedColor;	
			}
			set{
				if (this.inactiveLedColor != value){
					this.inactiveLedColor = value;
					this.Invalidate();					
				}	
			}
		}
		
		public int Depth {
			get{
				return depth;	
			}
			set{
				if (this.depth != value){
					this.depth = value;
					this.Invalidate();					
				}	
			}
		}
		
		public FaceStyle FaceStyle {
			get{
				return faceStyle;	
			}
			set{
				if (this.faceStyle != value){
					this.faceStyle = value;
					this.Invalidate();					
				}	
			}
		}
		
		public Color DarkColor {
			get{
				return darkColor;	
			}
			set{
				if (this.darkColor != value){
					this.darkColor = value;
					this.Invalidate();					
				}	
			}
		}
		
		public Color MiddleColor {
			get{
				return middleColor;	
			}
			set{
				if (this.middleColor != value){
					this.middleColor = value;
					this.Invalidate();					
				}	
			}
		}
		
		public Color LightColor {
			get{
				return lightColor;	
			}
			set{
				if (this.lightColor != value){
					this.lightColor = value;
					this.Invalidate();					
				}	
			}
		}

		public Color LightLightColor {
			get{
				return lightLightColor;	
			}
			set{
				if (this.lightLightColor != value){
					this.lightLightColor = value;
					this.Invalidate();					
				}	
			}
		}
		public Color NotchLightColor {
			get{
				return notchLightColor;	
			}
			set{
				if (this.notchLightColor != value){
					this.notchLightColor = value;
					this.Invalidate();					
				}	
			}
		}
		public Color NotchDarkColor {
			get{
				return notchDarkColor;	
			}
			set{
				if (this.notchDarkColor != value){
					this.notchDarkColor = value;
					this.Invalidate();					
				}	
			}
		}
		
		/// <summary>
		/// A 40 by 100 default makes the switch taller than wide.
		/// </summary>
		protected override Size DefaultControlSize 
		{
			get 
			{
				return new System.Drawing.Size(40, 100);
			}
		}
		
		public override void InitialControl()
		{
			_WriteDesignTimeValue();
		}
		
		public override void UpdateBinding(object value)
        {
            // The cast unboxes, so value must be a boxed double; any other boxed type throws
            // InvalidCastException. The bit that GetBitValue extracts becomes fValue.
            this.fValue = _TagBinding.GetBitValue((double)value);
        }
	}
}
