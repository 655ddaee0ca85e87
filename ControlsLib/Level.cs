using System;
using System.Drawing;
using System.Windows.Forms;

namespace ControlsLib
{
    /// <summary>
    /// A level bar on a linear scale: the bar is filled in ForeColor from the scale start up to
    /// Value, rising from the bottom like Thermometer, and bound to a tag the same way.
    /// </summary>
    public class Level : LinearControl
    {
        SolidBrush LevelBrush;

        public Level()
        {
            Orientation = Orientation.Vertical;
            ReverseScale = true;
        }

        protected override void DrawDynamic(Graphics g)
        {
            Vector v1 = new Vector(Direction, StartPoint[Direction], CenterLine - BarWidth / 2);
            Vector v2 = new Vector(Direction, ToPoint(Value)[Direction] - StartPoint[Direction], BarWidth);
            LevelBrush = GlobalFunctions.GetBrush(ForeColor);
            if (LevelBrush.Color != Color.Transparent)
                g.FillRectangle(LevelBrush, new VectorRectangle(v1, v2).PositiveRectangle().Round());
            base.DrawDynamic(g);
        }
    }
}
