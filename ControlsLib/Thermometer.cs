/*
 * Linear gauge drawn as a thermometer: a tank bar with a round bulb at the start and a rounded cap
 * at the end, plus a liquid column whose length follows Value. The tank, bulb and cap are drawn on
 * the static layer and the liquid column on the dynamic layer. Bound values arrive through
 * UpdateBinding, which flags error values and either shows the value at once or hands it to the
 * base wait check.
 */
using System;
using System.Drawing;

using System.Windows.Forms;
using DataStore;

namespace ControlsLib
{
	public class Thermometer : LinearControl
	{
		SolidBrush LiquidBrush;
		SolidBrush TankBrush;

		Color tankColor = Color.Gray;
		Color liquidColor = Color.Red;

    /// <summary>
    /// Vertical with a reversed scale by default; ReverseScale also decides how far before the
    /// start point the bulb is placed.
    /// </summary>
    public Thermometer()
		{			
			Orientation = Orientation.Vertical;
			ReverseScale = true;
		}

		#region Drawing Methods

		protected override void DrawDynamic(Graphics g)
		{
			DrawActiveBar(g);

			base.DrawDynamic(g);
		}

		private void DrawActiveBar(Graphics g)
		{
			// The column starts at the scale start, is centered across the bar on CenterLine, and
			// runs to the point of the current Value; that length, ToPoint(Value) minus
			// StartPoint, can be negative, and the rectangle goes through PositiveRectangle before
			// filling.
			Vector v1 = new Vector(Direction, StartPoint[Direction], CenterLine - BarWidth / 2);
			Vector v2 = new Vector(Direction, ToPoint(Value)[Direction] - StartPoint[Direction], BarWidth);
			VectorRectangle rectangle = new VectorRectangle(v1, v2);
			LiquidBrush =  GlobalFunctions.GetBrush(LiquidColor);
			if (LiquidBrush.Color != Color.Transparent)
				g.FillRectangle(LiquidBrush, rectangle.PositiveRectangle().Round());
		}

		private void DrawInactiveBar(Graphics g)
		{
			Vector v1 = new Vector(Direction, StartPoint[Direction], CenterLine - BarWidth / 2);
			Vector v2 = new Vector(Direction, EndPoint[Direction] - StartPoint[Direction], BarWidth);
			VectorRectangle rectangle = new VectorRectangle(v1, v2);
			TankBrush = GlobalFunctions.GetBrush(TankColor);
			if (TankBrush.Color != Color.Transparent)
				g.FillRectangle(TankBrush, rectangle.PositiveRectangle().Round());

			// k is plus or minus √3/2, and the ++ below turns it into 1 ± 0.866: about 0.134 with
			// ReverseScale and about 1.866 without. The bulb's corner therefore sits 0.134 or
			// 1.866 bar widths before the start point, which for BarWidth 10 is about 1.3 or 18.7
			// pixels.
			decimal k;
			if (ReverseScale)
				k = -(decimal)(Math.Sqrt(3) / 2);
			else
				k = (decimal)(Math.Sqrt(3) / 2);
			// The bulb is a circle twice the bar width across, with its cross-axis corner one bar
			// width below the start point, so when the start point lies on the center line the
			// bulb is centered on the bar.
			Vector v3 = new Vector(Direction, StartPoint[Direction] - BarWidth * (++k), StartPoint.GetSecondaryValue(Direction) - BarWidth);
			// A tank-colored circle one pixel narrower than the bar, placed half a bar width
			// before the end point, rounds off the far end.
			Vector v4 = new Vector(Direction, EndPoint[Direction] - BarWidth / 2, CenterLine - BarWidth / 2);
			LiquidBrush =  GlobalFunctions.GetBrush(LiquidColor);
			if (LiquidBrush.Color != Color.Transparent)
				g.FillEllipse(LiquidBrush, new VectorRectangle(v3, new Size(Round(2 * BarWidth), Round(2 * BarWidth))).PositiveRectangle().Round());
			if (TankBrush.Color != Color.Transparent)
				g.FillEllipse(TankBrush, new VectorRectangle(v4, new Size(BarWidth - 1, BarWidth - 1)).PositiveRectangle().Round());
		}

		protected override void DrawStatic(Graphics g)
		{
			DrawInactiveBar(g);

			base.DrawStatic(g);
		}
		#endregion

		#region Properties

		/// <summary>
		/// Both colors are used on the static layer for the tank, bulb and cap, so changing either
		/// one redraws that layer.
		/// </summary>
		public Color TankColor
		{
			get { return tankColor; }
			set
			{
				if (tankColor != value)
				{
					tankColor = value;
					InvalidateStatic();
				}
			}
		}

		public Color LiquidColor
		{
			get { return liquidColor; }
			set
			{
				if (liquidColor != value)
				{
					liquidColor = value;
					InvalidateStatic();
				}
			}
		}

		protected override Size DefaultControlSize
		{
			get { return new Size(224, 112); }
		}

		#endregion

		#region Base View Methods
		public override void InitialControl()
		{
			_WriteDesignTimeValue();
		}
		public override void UpdateBinding(object value)
		{
			// value must be a boxed double, because the casts throw for other types; anything at
			// or above DEC_ERROR_DATA counts as an error and is shown as that constant.
			IsError = ((double)value >= (double)GlobalFunctions.DEC_ERROR_DATA);
			// The value shows at once when updates are allowed, the control only indicates, or the
			// value is an error; otherwise it is not shown yet, and the base wait check is told
			// whether it already equals Value under the control's Decimal setting.
			if (CanUpdate || IsIndicatorOnly || IsError)
			{
				if (IsError)
					this.Value = GlobalFunctions.DEC_ERROR_DATA;
				else
					this.Value = (Decimal)(double)value;
			}
			else
				CheckStartWait(IsEqual(Value, (Decimal)(double)value, Decimal));
			base.UpdateBinding(value);
		}
		#endregion

	}
}
