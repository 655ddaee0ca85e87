/*
 * Numeric readout that paints its Text as LED-style digits through a DigitsDisplay, placed inside
 * the work rectangle according to TextAlign. Tag updates arrive through UpdateBinding, which
 * formats them with the tag type, decimal count, rounding and hex setting, and keeps the raw
 * number in m_Value so a later Rounding change can reformat it. The Text setter reformats through
 * GetTrendValue and repaints immediately, but only when the incoming text differs from what is
 * stored.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DataStore;

namespace ControlsLib
{
	/// <summary>
	/// Summary description for DigitalLED.
	/// </summary>
	public class DigitalLED : Widget
	{
        private DigitsDisplay digits = new DigitsDisplay();
		/// <summary>
		/// Last numeric value shown, kept so the text can be rebuilt when Rounding changes.
		/// </summary>
		private double m_Value;

		public DigitalLED():base()
		{
			Fore_Color = SystemColors.ControlText;
			Back_Color = Color.Black;
            Text = "0.00";
		}

        protected override void OnTextChanged(System.EventArgs e)
        {
            Invalidate();
            base.OnTextChanged( e );
        }

		protected override void DrawDynamic(Graphics g)
		{
			Rectangle myRect = WorkRectangle;
			base.DrawDynamic(g);

			Point digitsPosition = GetDigitsPosition();
            digits.PaintString(g, digitsPosition, Text);
		}

		/// <summary>
		/// Centered example: work rectangle Left 0 and Width 200 with digits 80 wide gives x = 0 +
		/// 100 - 40 = 60. Left alignments use the 5-pixel margin itself, while center and right
		/// measure from the work rectangle.
		/// </summary>
		private Point GetDigitsPosition()
		{
			Rectangle r = WorkRectangle;
			int x = 0, y = 0, margin = 5;

			int digitsWidth = digits.GetDigitsWidth ( Text );


			switch (TextAlign)
			{
				case TextAlignment.TopLeft:
				case TextAlignment.MiddleLeft:
				case TextAlignment.BottomLeft:
					x = margin;
					break;

				case TextAlignment.TopCenter:
				case TextAlignment.MiddleCenter:
				case TextAlignment.BottomCenter:
					x = r.Left + r.Width/2 - digitsWidth/2;
					break;

				case TextAlignment.TopRight:
				case TextAlignment.MiddleRight:
				case TextAlignment.BottomRight:
					x = r.Right - digitsWidth - margin;
					break;
			}

			switch (TextAlign)
			{
				case TextAlignment.BottomLeft:
				case TextAlignment.BottomCenter:
				case TextAlignment.BottomRight:
                    // Bottom alignments leave the same 5-pixel margin under the digit height.
                    y = r.Bottom - digits.DigitHeight - margin;
					break;

				case TextAlignment.MiddleLeft:
				case TextAlignment.MiddleCenter:
				case TextAlignment.MiddleRight:
                    y = r.Top + r.Height / 2 - digits.DigitHeight / 2;
					break;

				case TextAlignment.TopLeft:
				case TextAlignment.TopCenter:
				case TextAlignment.TopRight:
					y = r.Top + margin;
					break;
			}

			return new Point ( x, y);
		}

        public DigitsDisplay Digits
        {
            get { return digits; }
            set 
            { 
                digits = value;

                //always want to make InactiveColor match BackColor, if it has not been changed from Transparent
                if ( digits.InactiveColor == System.Drawing.Color.Transparent)
                    digits.InactiveColor = BackColor; 
                
                InvalidateStatic(); 
            }
        }
          
        protected override System.Drawing.Size DefaultControlSize
        {
            get { return new Size(200,40); }
        }

		public override bool Rounding
		{
			get { return base.Rounding; }
			set 
			{ 
				base.Rounding = value;
				// Reformats the stored number, not the current text, so the new rounding applies
				// to the full-precision value.
				Text = GlobalFunctions.GetTrendValue(m_Value, Decimal, Rounding); 
			}
		}
		public override void UpdateBinding(object value)
		{
			// value must be a boxed double, as both casts here throw otherwise; the error marker
			// is shown as ten nines (10^10 - 1).
			if ((double)value == GlobalFunctions.ERROR_DATA)
			{
				this.Text = (Math.Pow(10,10) - 1).ToString();
			}
			else
			{
					Text = GlobalFunctions.GetTagValue(_TagBinding.TagType, Decimal, value, Rounding, DisplayHex);
			}
			
			// Stored even for the error marker, so a Rounding change afterwards formats that
			// marker.
			m_Value = (double)value;
		}

		public string Value
		{ 
			get{return Text;}
			set
			{
				Text = value;
				// Text that is a number keeps m_Value in step, so a later Rounding change
				// reformats it; other text leaves m_Value as it is.
				if(GlobalFunctions.IsNumber(value))
					m_Value = double.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
			}
		}

		public override string Text	
		{
			get{return base.Text;}
			set 
			{
				// Compares the raw incoming text with the stored, already formatted text; when
				// equal nothing is formatted or repainted.
				if(base.Text!=value)
				{
					base.Text = GlobalFunctions.GetTrendValue(value, Decimal, Rounding);

					// Refresh paints at once, on top of the Invalidate queued by OnTextChanged.
					this.Refresh();
				}
			}
		}
	}
}
