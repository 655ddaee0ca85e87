/*
 * Lays out and paints a straight value scale, horizontal or vertical, for controls derived from
 * ValuePresenter. Values map linearly onto the segment between StartPoint and EndPoint, which sit
 * Indent pixels in from each end and lie on the cross coordinate CenterLine; ToPoint, ToValue and
 * FromPoint all go through that segment and the base's ValueToPercent and PercentToValue.
 * DrawStatic paints ticks and labels through DrawScale, and DrawDynamic paints the current value
 * through DrawCurrentValue. Both use DrawText and the GetColor lookup over SectionsColors. Most
 * layout setters call InvalidateStatic only when the stored value actually changes.
 */
#region System References
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
#endregion

namespace ControlsLib
{
    public abstract class LinearControl : ValuePresenter
    {
        #region Properties
        public Color ValueBackgroundColor
        {
            get
            {
                return valueBackgroundColor;
            }
            set
            {
                if (valueBackgroundColor != value)
                {
                    valueBackgroundColor = value;
                    this.InvalidateStatic();
                }
            }
        }
        public SliderElementsPosition ValuePosition
        {
            get
            {
                return valuePosition;
            }
            set
            {
                if (valuePosition != value)
                {
                    valuePosition = value;
                    this.InvalidateStatic();
                }
            }
        }
        public int BarWidth
        {
            get
            {
                return barWidth;
            }
            set
            {
                if (barWidth != value)
                {
                    barWidth = value;
                    this.InvalidateStatic();
                }
            }
        }
        /// <summary>
        /// Cross-axis position of the bar and scale. By default it is the middle of WorkRectangle's
        /// cross extent, so Y 0 and height 100 give 50. When labels sit on one side and the value
        /// text is on that same side, hidden or internal, the line moves toward the other edge to
        /// leave room. For example, labels BottomRight with BarWidth 8 give 4 + 4 + start, plus
        /// TicksLength + 4 (12 more for length 8) when ticks are drawn on the TopLeft side.
        /// </summary>
        protected int CenterLine
        {
            get
            {
                Vector PositionV1 = new Vector(this.WorkRectangle.X, this.WorkRectangle.Y), PositionV2 = new Vector(this.WorkRectangle.Width, this.WorkRectangle.Height);
                decimal result = PositionV1.GetSecondaryValue(this.Direction) + PositionV2.GetSecondaryValue(this.Direction) / 2;
                bool checkLabels2, checkLabels;
                checkLabels2 = (this.LabelsPosition == SliderElementsPosition.BottomRight && ((this.ValuePosition == SliderElementsPosition.BottomRight) || (this.ValuePosition == SliderElementsPosition.None) || (this.ValuePosition == SliderElementsPosition.Internal)));
                checkLabels = (this.LabelsPosition == SliderElementsPosition.TopLeft && ((this.ValuePosition == SliderElementsPosition.TopLeft) || (this.ValuePosition == SliderElementsPosition.None) || (this.ValuePosition == SliderElementsPosition.Internal)));
                if (checkLabels2)
                {
                    result = 4 + this.BarWidth / 2 + PositionV1.GetSecondaryValue(this.Direction);
                    if (this.TicksPosition == SliderElementsPosition.TopLeft || this.TicksPosition == SliderElementsPosition.Both)
                        result += TicksLength + 4;
                }
                else if (checkLabels)
                {
                    // Mirror case for labels on TopLeft, measured back from the far edge: height
                    // 100, BarWidth 8 and BottomRight ticks of length 8 give 100 - 4 - 4 - 12 =
                    // 80.
                    result = PositionV2.GetSecondaryValue(this.Direction) - this.BarWidth / 2 - 4 + PositionV1.GetSecondaryValue(this.Direction);
                    if (this.TicksPosition == SliderElementsPosition.BottomRight || this.TicksPosition == SliderElementsPosition.Both)
                        result -= TicksLength + 4;
                }
                return Round(result);
            }
        }
        /// <summary>
        /// Scale origin: Indent in from the near edge along Direction, on CenterLine. With width
        /// 200, indent 16 and X 0 it is 16 and EndPoint is 184; ReverseScale swaps the two, so the
        /// scale starts at 184. The far end is measured from the control's Size, not
        /// WorkRectangle's size.
        /// </summary>
        protected Vector StartPoint
        {
            get
            {
                Vector PositionV1 = new Vector(this.WorkRectangle.X, this.WorkRectangle.Y);
                if (this.ReverseScale)
                    return new Vector(this.Direction, new Vector(this.Size)[this.Direction] - this.indent - PositionV1[this.Direction], this.CenterLine);
                return new Vector(this.Direction, indent + PositionV1[this.Direction], this.CenterLine);
            }
        }
        protected Vector EndPoint
        {
            get
            {
                Vector PositionV1 = new Vector(this.WorkRectangle.X, this.WorkRectangle.Y);
                if (this.ReverseScale)
                    return new Vector(this.Direction, indent + PositionV1[this.Direction], this.CenterLine);
                return new Vector(this.Direction, new Vector(this.Size)[this.Direction] - this.indent - PositionV1[this.Direction], this.CenterLine);
            }
        }
        public int ScaleWidth
        {
            get
            {
                return scaleWidth;
            }
            set
            {
                if (scaleWidth != value)
                {
                    scaleWidth = value;
                    this.InvalidateStatic();
                }
            }
        }
        public int Indent
        {
            get
            {
                return indent;
            }
            set
            {
                if (value != indent)
                {
                    indent = value;
                    this.InvalidateStatic();
                }
            }
        }
        /// <summary>
        /// Null is replaced by an empty array, which makes DrawScale fall back to numeric labels.
        /// Unlike the other setters, this one invalidates on every assignment.
        /// </summary>
        public string[] Labels
        {
            get
            {
                return labels;
            }
            set
            {
                if (value == null)
                {
                    value = new string[0];
                }
                labels = value;
                this.InvalidateStatic();
            }
        }
        public SliderElementsPosition TicksPosition
        {
            get
            {
                return ticksPosition;
            }
            set
            {
                // Internal is stored as Both, so ticks are drawn on both sides rather than inside
                // the bar.
                if (value == SliderElementsPosition.Internal)
                {
                    value = SliderElementsPosition.Both;
                }
                if (ticksPosition != value)
                {
                    ticksPosition = value;
                    this.InvalidateStatic();
                }
            }
        }
        public SliderElementsPosition LabelsPosition
        {
            get
            {
                return labelsPosition;
            }
            set
            {
                // Same mapping for labels. ValuePosition keeps Internal, which DrawText centres on
                // the scale point.
                if (value == SliderElementsPosition.Internal)
                {
                    value = SliderElementsPosition.Both;
                }
                if (labelsPosition != value)
                {
                    labelsPosition = value;
                    this.InvalidateStatic();
                }
            }
        }
        /// <summary>
        /// Zero or negative values are ignored, which keeps the divisor in DrawScale's tick
        /// fractions positive.
        /// </summary>
        public int ScaleDivisions
        {
            get
            {
                return scaleDivisions;
            }
            set
            {
                if (scaleDivisions != value)
                {
                    if (value > 0)
                    {
                        scaleDivisions = value;
                        this.InvalidateStatic();
                    }
                }
            }
        }
        /// <summary>
        /// Not range-checked: DrawScale draws ScaleSubDivisions - 1 minor ticks per division, so 0
        /// or 1 gives none and 5 gives 4.
        /// </summary>
        public int ScaleSubDivisions
        {
            get
            {
                return scaleSubDivisions;
            }
            set
            {
                if (value != scaleSubDivisions)
                {
                    scaleSubDivisions = value;
                    this.InvalidateStatic();
                }
            }
        }
        public int TicksLength
        {
            get
            {
                return ticksLength;
            }
            set
            {
                if (value != ticksLength)
                {
                    ticksLength = value;
                    this.InvalidateStatic();
                }
            }
        }
        /// <summary>
        /// Also ignores values below 1. It sets how many numeric label intervals DrawScale uses
        /// when no real Labels are given, so 4 gives 5 labels.
        /// </summary>
        public int ScaleLabelDivisions
        {
            get
            {
                return scaleLabelDivisions;
            }
            set
            {
                if (value != scaleLabelDivisions)
                {
                    if (value > 0)
                    {
                        scaleLabelDivisions = value;
                        this.InvalidateStatic();
                    }
                }
            }
        }
        private Orientation orientation;
        public Orientation Orientation
        {
            get
            {
                return orientation;
            }
            set
            {
                if (value != orientation)
                {
                    orientation = value;
                    this.InvalidateStatic();
                }
            }
        }
        /// <summary>
        /// Main axis of the scale. Indexing a Vector with it reads the coordinate along the scale,
        /// and GetSecondaryValue reads the one across it.
        /// </summary>
        protected Direction Direction
        {
            get
            {
                if (this.Orientation == Orientation.Horizontal)
                {
                    return Direction.X;
                }
                else
                {
                    return Direction.Y;
                }
            }
        }
        private List<ColorSection> sectionColors = new List<ColorSection>();
        public List<ColorSection> SectionsColors
        {
            get { return this.sectionColors; }
            set
            {
                // Null or an empty list becomes one black section up to 100 percent, so GetColor
                // has at least one band.
                if ((value == null) || (value.Count == 0))
                    value = new List<ColorSection>(new ColorSection[] { new ColorSection(Color.Black, 100) });
                this.sectionColors = value;
                this.InvalidateStatic();
            }
        }
        private bool reverseScale = false;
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
                    this.InvalidateStatic();
                }
            }
        }
        #endregion

        #region Variables
        private Color valueBackgroundColor = Color.Transparent;
        private SliderElementsPosition valuePosition = SliderElementsPosition.BottomRight;
        private int barWidth = 8;
        private int scaleWidth = 20;
        private int indent = 16;
        private string[] labels = new string[0];
        /// <summary>
        /// These drawing objects are fetched from GlobalFunctions and overwritten on each draw
        /// call.
        /// </summary>
        Pen LinePen;//线条的画笔对象
        SolidBrush TextBrush;//文本的画笔对象
        SolidBrush BkgBrush;//背景的画笔对象
        private SliderElementsPosition ticksPosition = SliderElementsPosition.Both;
        private SliderElementsPosition labelsPosition = SliderElementsPosition.TopLeft;
        private int scaleDivisions = 10;
        private int scaleSubDivisions = 5;
        private int ticksLength = 8;
        private int scaleLabelDivisions = 4;
        #endregion

        #region Methods
        protected override void DrawStatic(Graphics g)
        {
            this.DrawScale(g);
        }

        /// <summary>
        /// Draws one tick as up to two segments: v1 to v2 on the TopLeft side and v4 to v3 on the
        /// BottomRight side, each only if TicksPosition includes that side. The gap between v2 and
        /// v3 is the scale body and stays undrawn. Coordinates are rounded to whole pixels, and a
        /// Transparent colour draws nothing.
        /// </summary>
        private void DrawLine(Graphics g, Color c, Vector v1, Vector v2, Vector v3, Vector v4)
        {
            if (c == Color.Transparent) return;
            LinePen = GlobalFunctions.GetPen(c, 1f);
            if (this.ticksPosition == SliderElementsPosition.TopLeft || this.ticksPosition == SliderElementsPosition.Both)
            {
                g.DrawLine(LinePen, (int)Math.Round(v1.X, 0), (int)Math.Round(v1.Y, 0), (int)Math.Round(v2.X, 0), (int)Math.Round(v2.Y, 0));
            }
            if (this.ticksPosition == SliderElementsPosition.BottomRight || this.ticksPosition == SliderElementsPosition.Both)
            {
                g.DrawLine(LinePen, (int)Math.Round(v4.X, 0), (int)Math.Round(v4.Y, 0), (int)Math.Round(v3.X, 0), (int)Math.Round(v3.Y, 0));
            }
        }

        /// <summary>
        /// Places text at fraction k of the scale, centred along the axis, in the colour of the
        /// section covering k * 100 percent; color is the box background, and Transparent means
        /// none. Above the scale the box ends 2 pixels past the ticks and half of ScaleWidth. With
        /// cross position 50, ticks of 8 on both sides, ScaleWidth 20 and text 13 high, it starts
        /// at 50 - 8 - 10 - 2 - 13 = 17; below the scale it starts at 50 + 8 + 10 + 2 = 70.
        /// </summary>
        private void DrawText(Graphics g, decimal k, string text, SliderElementsPosition position, Color color)
        {
            Color textColor = this.GetColor(k * 100);

            #region GDI+ Version
            BkgBrush = GlobalFunctions.GetBrush(color);
            TextBrush = GlobalFunctions.GetBrush(textColor);

            Vector textSize = new Vector(g.MeasureString(text, this.Font).ToSize());
            Vector scalePoint = FromPoint(k);
            Vector point1 = new Vector(this.Direction, scalePoint.X - textSize[this.Direction] / 2, scalePoint.Y - (decimal)(this.TicksPosition == SliderElementsPosition.Both || this.TicksPosition == SliderElementsPosition.TopLeft ? this.TicksLength : 0) - (decimal)(this.ScaleWidth / 2) - 2 - textSize.GetSecondaryValue(this.Direction));
            Vector point2 = new Vector(this.Direction, scalePoint.X - (textSize[this.Direction] / 2), scalePoint.Y + (decimal)(this.TicksPosition == SliderElementsPosition.Both || this.TicksPosition == SliderElementsPosition.BottomRight ? this.TicksLength : 0) + (decimal)(this.ScaleWidth / 2) + 2);
            // Both draws the text twice, once on each side.
            if (position == SliderElementsPosition.TopLeft || position == SliderElementsPosition.Both)
            {
                if (color != Color.Transparent)
                    g.FillRectangle(BkgBrush, Round(point1.X), Round(point1.Y), Round(textSize.Width), Round(textSize.Height));
                if (TextBrush.Color != Color.Transparent)
                    g.DrawString(text, this.Font, TextBrush, (float)Round(point1.X), (float)Round(point1.Y));
            }
            if (position == SliderElementsPosition.BottomRight || position == SliderElementsPosition.Both)
            {
                if (color != Color.Transparent)
                    g.FillRectangle(BkgBrush, Round(point2.X), Round(point2.Y), Round(textSize.Width), Round(textSize.Height));
                if (TextBrush.Color != Color.Transparent)
                    g.DrawString(text, this.Font, TextBrush, (float)Round(point2.X), (float)Round(point2.Y));
            }
            // Internal centres the box on the scale point itself, over the bar.
            if (position == SliderElementsPosition.Internal)
            {
                point1 = new Vector(scalePoint[this.Direction] - (textSize.Width / 2), scalePoint.GetSecondaryValue(this.Direction) - (textSize.Height / 2));
                if (color != Color.Transparent)
                    g.FillRectangle(BkgBrush, Round(point1.X), Round(point1.Y), Round(textSize.Width), Round(textSize.Height));
                if (TextBrush.Color != Color.Transparent)
                    g.DrawString(text, this.Font, TextBrush, (float)Round(point1.X), (float)Round(point1.Y));
            }
            #endregion
        }

        /// <summary>
        /// Draws ScaleDivisions + 1 major ticks at fractions i / ScaleDivisions, with
        /// ScaleSubDivisions - 1 half-length minor ticks between each pair, then the labels. Ticks
        /// start half of ScaleWidth off the centre line on each side, so the bar area stays clear.
        /// </summary>
        protected virtual void DrawScale(Graphics g)
        {
            #region Scale Lines
            if (this.ticksPosition != SliderElementsPosition.None)
            {
                for (int i = 0; i <= this.ScaleDivisions; i++)
                {
                    Vector scalePoint = this.FromPoint((decimal)i / (decimal)this.ScaleDivisions);
                    Vector point1 = new Vector(this.Direction, scalePoint.X, scalePoint.Y - this.TicksLength - (decimal)(ScaleWidth / 2)),
                        point2 = new Vector(this.Direction, scalePoint.X, scalePoint.Y - (decimal)(ScaleWidth / 2)),
                        point3 = new Vector(this.Direction, scalePoint.X, scalePoint.Y + (decimal)(ScaleWidth / 2)),
                        point4 = new Vector(this.Direction, scalePoint.X, scalePoint.Y + this.TicksLength + (decimal)(ScaleWidth / 2));
                    // The colour percentage uses integer division, so with 3 divisions tick 1
                    // looks up 33, not 33.33.
                    DrawLine(g, this.GetColor((i * 100) / this.ScaleDivisions), point1, point2, point3, point4);
                    // No minor ticks follow the last major tick, which sits at the end of the
                    // scale.
                    if (i != this.ScaleDivisions)
                    {
                        for (int k = 1; k < this.ScaleSubDivisions; k++)
                        {
                            // Fraction of minor tick k in division i: with 10 divisions and 5
                            // subdivisions, i 2 and k 1 give 0.2 + 0.02 = 0.22.
                            decimal percent = (decimal)i / (decimal)this.ScaleDivisions + (decimal)k / (decimal)this.ScaleSubDivisions / (decimal)this.ScaleDivisions;
                            scalePoint = this.FromPoint(percent);
                            point1 = new Vector(this.Direction, scalePoint.X, scalePoint.Y - this.TicksLength / 2 - this.ScaleWidth / 2);
                            point2 = new Vector(this.Direction, scalePoint.X, scalePoint.Y - this.ScaleWidth / 2);
                            point3 = new Vector(this.Direction, scalePoint.X, scalePoint.Y + this.ScaleWidth / 2);
                            point4 = new Vector(this.Direction, scalePoint.X, scalePoint.Y + this.TicksLength / 2 + this.ScaleWidth / 2);
                            DrawLine(g, this.GetColor(percent * 100), point1, point2, point3, point4);
                        }
                    }
                }
            }
            #endregion
            #region Scale Fonts
            if (this.labelsPosition != SliderElementsPosition.None)
            {
                // Real labels are used when at least one entry is non-empty; an array of only null
                // or empty strings falls back to formatted values.
                bool useRealLabels = false;
                if (this.labels != null)
                {
                    foreach (string item in this.labels)
                    {
                        if (item != string.Empty && item != null)
                        {
                            useRealLabels = true;
                            break;
                        }
                    }
                }
                // With real labels, n entries are spread over n - 1 intervals, and each entry
                // replaces the formatted text; a single entry gives 0 intervals and is drawn once
                // at the midpoint 0.5. Otherwise ScaleLabelDivisions + 1 numeric labels are drawn,
                // so 4 gives fractions 0, 0.25, 0.5, 0.75 and 1.
                int divisions = useRealLabels ? this.labels.Length - 1 : this.ScaleLabelDivisions;
                for (int i = 0; i <= divisions; i++)
                {
                    string text = this.FormatValue(this.PercentToValue(divisions != 0 ? (decimal)i / (decimal)divisions : (decimal)0.5));
                    if (useRealLabels)
                    {
                        text = this.labels[i];
                    }
                    // Scale labels get no background box.
                    this.DrawText(g, divisions != 0 ? (decimal)i / (decimal)divisions : (decimal)0.5, text, this.LabelsPosition, Color.Transparent);
                }
            }
            #endregion
        }

        protected override void DrawDynamic(Graphics g)
        {
            this.DrawCurrentValue(g);
        }

        /// <summary>
        /// Draws the current value at its position on the scale, on ValueBackgroundColor. None
        /// hides it.
        /// </summary>
        protected virtual void DrawCurrentValue(Graphics g)
        {
            if (this.ValuePosition != SliderElementsPosition.None)
            {
                string text = GlobalFunctions.GetTrendValue(this.Value.ToString(), this.Decimal, this.Rounding);
                // The text is placed through ValueToPercent, the same mapping ToPoint uses, so it
                // follows the value along the scale.
                this.DrawText(g, this.ValueToPercent(this.Value), text, this.ValuePosition, this.ValueBackgroundColor);
            }
        }

        /// <summary>
        /// Takes a scale fraction, not a value. It turns the fraction into a value and back into a
        /// point, then returns the pair in axis order: the coordinate along Direction first, the
        /// cross coordinate second. DrawScale and DrawText rebuild screen points from that pair
        /// with the Direction constructor, which is why they treat X as along the axis and Y as
        /// across it.
        /// </summary>
        protected Vector FromPoint(decimal value)
        {
            Vector V1 = ToPoint(this.PercentToValue(value));
            return new Vector(V1[this.Direction], ToPoint(this.PercentToValue(value)).GetSecondaryValue(this.Direction));
        }

        /// <summary>
        /// Linear interpolation between StartPoint and EndPoint: with them at 16 and 184, a value
        /// halfway through the range lands at 100.
        /// </summary>
        protected override Vector ToPoint(decimal value)
        {
            return this.StartPoint + (this.EndPoint - this.StartPoint) * this.ValueToPercent(value);
        }

        /// <summary>
        /// Inverse of ToPoint using only the coordinate along Direction; the cross coordinate of v
        /// is ignored. Points outside the segment give fractions below 0 or above 1 before
        /// PercentToValue.
        /// </summary>
        protected override decimal ToValue(Vector v)
        {
            return this.PercentToValue((v[this.Direction] - this.StartPoint[this.Direction]) / (this.EndPoint[this.Direction] - this.StartPoint[this.Direction]));
        }

        /// <summary>
        /// Returns the colour of the first section, in list order, whose MaximumPercent reaches the
        /// given percentage; with sections Green 60 and Red 100, 45 gives Green and 80 gives Red. A
        /// percentage above every maximum gives black. The list is not sorted here, so an early
        /// section with a high maximum hides the ones after it.
        /// </summary>
        protected virtual Color GetColor(decimal curentValue)
        {
            foreach (ColorSection item in this.SectionsColors)
            {
                if (item.MaximumPercent >= curentValue)
                    return item.Color;
            }
            return Color.Black;
        }
        #endregion
    }
}
