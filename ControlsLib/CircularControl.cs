/*
 * Draws a circular gauge on top of the angle mapping in CircularControlBase. DrawStatic renders
 * the scale (major ticks, subdivisions and labels), and DrawDynamic renders the pointer at Value.
 * Positions come from ToPoint(value, radius). Colours come from GetColor, which maps a 0–100
 * percentage to the first matching ColorSection. Setters that change the scale call
 * InvalidateStatic, while pointer setters call Refresh. When an element's colour is
 * Color.Transparent, that element is skipped.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ControlsLib
{
    /// <summary>
    /// Represents <see cref="CircularControl"/> control.
    /// </summary>
    public abstract class CircularControl : CircularControlBase
    {
        /// <summary>
        /// Pens and brushes are fetched from GlobalFunctions on each draw; these fields only hold
        /// them for the current drawing step.
        /// </summary>
        Pen m_TickPen1;
        Pen m_TickPen2;
        SolidBrush m_FontBr;
        SolidBrush PtrBrush;
        Pen PtrPen;

        //Private Methods
        /// <summary>
        /// Draws the control scale.
        /// </summary>
        /// <param name="g">The graphic device.</param>
        protected void DrawScale(Graphics g)
        {
            //ticks
            if (ticksVisible)
            {
                // ticksCount + 1 major ticks cover both ends of the scale; for example, ticksCount
                // 10 gives ticks at 0%, 10%, up to 100%.
                for (int i = 0; i <= ticksCount; i++)
                {
                    // TicksCount rejects values of 0 or below, so this division is never by zero.
                    decimal perc = (decimal)i / ticksCount;
                    decimal val = PercentToValue(perc);

                    // A major tick runs outward from TicksRadius for ticksLength.
                    Vector r1 = ToPoint(val, TicksRadius);
                    Vector r2 = ToPoint(val, TicksRadius + ticksLength);
                    
                    m_TickPen1 = GlobalFunctions.GetPen(GetColor(perc * 100), 1.0f);
                    // When GetColor yields Transparent for this percentage, the tick is skipped
                    // but the spacing stays the same.
                    if (m_TickPen1.Color != Color.Transparent)
                    {
                        g.DrawLine(m_TickPen1, Round(r1.X), Round(r1.Y), Round(r2.X), Round(r2.Y));
                    }
                    //subdivisions
                    if (i != ticksCount)
                    {
                        // Subdivisions are drawn only between majors, so none follow the last
                        // major. A count of n needs n-1 minor ticks, and a count of 1 or less
                        // draws none without ever dividing by it.
                        for (int j = 1; j < ticksSubDivisionsCount; j++)
                        {
                            // This is the offset within the gap. For example, i = 2 of 10 with 5
                            // subdivisions and j = 3 gives 0.2 + 3/5/10 = 0.26.
                            decimal percj = perc + (decimal)j / ticksSubDivisionsCount / ticksCount;
                            decimal valj = PercentToValue(percj);

                            Vector rj1 = ToPoint(valj, TicksRadius);
                            // Minor ticks are half the major tick length.
                            Vector rj2 = ToPoint(valj, (ticksLength / 2) + TicksRadius);
                            
                            m_TickPen2 = GlobalFunctions.GetPen(GetColor(percj * 100), 1.0f);
                            if (m_TickPen2.Color != Color.Transparent)
                            {
                                g.DrawLine(m_TickPen2, Round(rj1.X), Round(rj1.Y), Round(rj2.X), Round(rj2.Y));
                            }
                        }
                    }
                }
            }

            //labels
            if (labelVisible)
            {
                // Custom labels are used only if at least one entry is non-empty; an array of
                // empty strings falls back to numeric labels.
                bool labelsSet = false;
                if (labels != null)
                {
                    for (int i = 0; i < labels.Length; i++)
                    {
                        if (labels[i] != String.Empty && labels[i] != null)
                        {
                            labelsSet = true;
                            break;
                        }
                    }
                }
                // With custom labels each entry gets one position, so cnt is the last index.
                // Otherwise labelsCount gaps give labelsCount + 1 labels, and a negative
                // labelsCount draws none.
                int cnt = labelsSet ? labels.Length - 1 : labelsCount;
                //Draw Complet Circle label value
                string valueText = "";
                for (int i = 0; i <= cnt; i++)
                {
                    string l;
                    // A single position (cnt 0) is placed at the middle of the scale instead of
                    // dividing by zero.
                    decimal perc = cnt != 0 ? (decimal)i / cnt : 0.5M;
                    decimal value = PercentToValue(perc);
                    l = FormatValue(value);
                    // Custom text replaces the formatted value, but the position still comes from
                    // the same percentage, so labels are spread evenly by index.
                    if (labelsSet)
                    {
                        l = labels[i];
                    }

                    // The text is measured so the label can be centred on its point at
                    // labelsRadius.
                    Vector textSize = new Vector(g.MeasureString(l, Font).ToSize());

                    Vector v = ToPoint(value, labelsRadius);

                    // On a full 360° scale the first and last positions coincide. So the first
                    // label is blanked, and its text is appended in parentheses to the last one;
                    // labels 0 and 100 produce a single 100(0).
                    if (TotalAngle == 360)
                    {
                        if (i == 0)
                        {
                            valueText = l;
                            l = "";
                        }
                        if (i == cnt)
                        {
                            l += "(" + valueText + ")";
                        }
                    }

                    // Each label takes the colour of the section its percentage falls in.
                    m_FontBr = GlobalFunctions.GetBrush(GetColor(perc * 100));
                    if (m_FontBr.Color != Color.Transparent)
                    {
                        g.DrawString(
                            l,
                            Font,
                            m_FontBr,
                            (float)(v.X - textSize.Width / 2),
                            (float)(v.Y - textSize.Height / 2));
                    }
                }
            }
        }

        /// <summary>
        /// Draws the control pointer.
        /// </summary>
        /// <param name="g">The graphic device.</param>
        protected void DrawPointer(Graphics g)
        {
            // Any PointerType other than these three draws no pointer.
            switch (pointerType)
            {
                case PointerType.Circle:
                    DrawCirclePointer(g);
                    break;
                case PointerType.Line:
                    DrawLinePointer(g);
                    break;
                case PointerType.Triangle:
                    DrawTrianglePointer(g);
                    break;
            }
        }

        private void DrawCirclePointer(Graphics g)
        {
            // The point at externalPointerRadius is moved up and left by pointerSize to get the
            // bounding-box corner. This centres a circle of diameter 2 × pointerSize on that
            // point.
            Vector v = ToPoint(Value, externalPointerRadius) - new Vector(pointerSize, pointerSize);
            PtrBrush = GlobalFunctions.GetBrush(pointerColor);
            if (pointerColor != Color.Transparent)
            {
                g.FillEllipse(PtrBrush, Round(v.X), Round(v.Y), Round(2 * pointerSize), Round(2 * pointerSize));
            }
        }

        private void DrawLinePointer(Graphics g)
        {
            // The line spans from internalPointerRadius to externalPointerRadius along the value's
            // angle.
            Vector v1 = ToPoint(Value, internalPointerRadius);
            Vector v2 = ToPoint(Value, externalPointerRadius);
            PtrPen = GlobalFunctions.GetPen(pointerColor, 1.0f);
            if (pointerColor != Color.Transparent)
            {
                g.DrawLine(PtrPen, Round(v1.X), Round(v1.Y), Round(v2.X), Round(v2.Y));
            }
        }

        private void DrawTrianglePointer(Graphics g)
        {
            // The tip sits at externalPointerRadius. v2 is the base midpoint at
            // internalPointerRadius, taken relative to the centre so that other offsets can be
            // added to it.
            Vector v1 = ToPoint(Value, externalPointerRadius);
            Vector v2 = ToPoint(Value, internalPointerRadius) - CenterPoint;
            // v3 starts as a vector pointerSize long along the pointer direction, relative to the
            // centre.
            Vector v3 = ToPoint(Value, pointerSize) - CenterPoint;
            Vector v4 = v3;

            // This is π/2. Turning v3 and v4 a quarter turn in opposite directions makes them
            // perpendicular to the pointer, giving two base corners pointerSize either side of v2.
            decimal theta = 1.570796326794897M;

            v3.Rotation += theta;
            v4.Rotation += -theta;

            // The offsets are moved back to control coordinates by adding CenterPoint before being
            // truncated to whole pixels.
            Point[] p = new Point[] { v1.Truncate(), (v2 + v3 + CenterPoint).Truncate(), (v2 + v4 + CenterPoint).Truncate() };
            PtrBrush = GlobalFunctions.GetBrush(pointerColor);
            if (pointerColor != Color.Transparent)
            {
                g.FillPolygon(PtrBrush, p);
            }
        }

        /// <summary>
        /// Draws the control.
        /// </summary>
        /// <param name="g">The graphic device.</param>
        protected override void DrawStatic(Graphics g)
        {
            // Derived controls can paint a background first and then call this to add the scale,
            // as Meter does.
            DrawScale(g);
        }

        /// <summary>
        /// Draws the control.
        /// </summary>
        /// <param name="g">The graphic device.</param>
        protected override void DrawDynamic(Graphics g)
        {
            DrawPointer(g);
        }

        /// <summary>
        /// Gets the color that corresponds to <paramref name="curentValue"/>
        /// </summary>
        /// <param name="curentValue">The current value.</param>
        /// <returns>The color that corresponds to <paramref name="curentValue"/></returns>
        protected Color GetColor(decimal curentValue)
        {
            // Sections are checked in list order, and the first whose MaximumPercent is at least
            // the value wins, so they must be in ascending order. For example, (Green, 60) then
            // (Red, 100) gives Green for 45 and Red for 80.
            foreach (ColorSection section in SectionsColors)
            {
                if (section.MaximumPercent >= curentValue)
                {
                    return section.Color;
                }
            }
            // Values above every section, or an empty section list, fall back to black.
            return Color.Black;
        }

        /// <summary>
        /// An empty array means numeric labels built from labelsCount.
        /// </summary>
        private string[] labels = new string[0];
        private Color pointerColor = Color.Red;
        private PointerType pointerType = PointerType.Triangle;
        private decimal pointerSize = 7;
        private int internalPointerRadius = 25;
        private int externalPointerRadius = 45;
        private int ticksCount = 10;
        private int ticksSubDivisionsCount = 5;
        private int ticksLength = 8;
        private bool ticksVisible = true;
        private bool labelVisible = true;
        private int labelsCount = 5;
        private int labelsRadius = 72;
        /// <summary>
        /// This list starts empty, so until SectionsColors is set every GetColor call returns
        /// black.
        /// </summary>
        private List<ColorSection> sectionsColors = new List<ColorSection>();
        private int radiusTicks = 50;

        /// <summary>
        /// Gets or sets the labels collection.
        /// </summary>
        public string[] Labels
        {
            get
            {
                return labels;
            }
            set
            {
                // Null becomes an empty array, so DrawScale can read Length without a null check
                // and falls back to numeric labels.
                if (value == null)
                {
                    value = new string[0];
                }
                labels = value;
                InvalidateStatic();
            }
        }

        /// <summary>
        /// Gets or sets the pointer color.
        /// </summary>
        public Color PointerColor
        {
            get
            {
                return pointerColor;
            }
            set
            {
                if (value != pointerColor)
                {
                    pointerColor = value;
                    // Pointer properties call Refresh rather than InvalidateStatic, since the
                    // pointer is drawn in DrawDynamic.
                    Refresh();
                }
            }
        }

        /// <summary>
        /// Gets or sets the control pointer type.
        /// </summary>
        public PointerType PointerType
        {
            get
            {
                return pointerType;
            }
            set
            {
                if (pointerType != value)
                {
                    pointerType = value;
                    Refresh();
                }
            }
        }

        /// <summary>
        /// Gets or sets the pointer size.
        /// </summary>
        public decimal PointerSize
        {
            get
            {
                return pointerSize;
            }
            set
            {
                if (value != pointerSize)
                {
                    pointerSize = value;
                    Refresh();
                }
            }
        }

        /// <summary>
        /// Gets or sets the internal pointer radius.
        /// </summary>
        public int InternalPointerRadius
        {
            get
            {
                return internalPointerRadius;
            }
            set
            {
                if (internalPointerRadius != value)
                {
                    internalPointerRadius = value;
                    Refresh();
                }
            }
        }

        /// <summary>
        /// Gets or sets the external pointer radius.
        /// </summary>
        public int ExternalPointerRadius
        {
            get
            {
                return externalPointerRadius;
            }
            set
            {
                if (externalPointerRadius != value)
                {
                    externalPointerRadius = value;
                    Refresh();
                }
            }
        }

        /// <summary>
        /// Gets or sets the ticks count.
        /// </summary>
        public int TicksCount
        {
            get
            {
                return ticksCount;
            }
            set
            {
                // Values of 0 or less are ignored, which keeps the tick percentage division in
                // DrawScale defined.
                if (ticksCount != value && value > 0)
                {
                    ticksCount = value;
                    InvalidateStatic();
                }
            }
        }

        /// <summary>
        /// Gets the ticks subdivisions count.
        /// </summary>
        public int TicksSubDivisionsCount
        {
            get { return ticksSubDivisionsCount; }
            set
            {
                if (value != ticksSubDivisionsCount)
                {
                    ticksSubDivisionsCount = value;
                    InvalidateStatic();
                }
            }
        }

        /// <summary>
        /// Gets or sets the ticks length.
        /// </summary>
        public int TicksLength
        {
            get { return ticksLength; }
            set
            {
                if (value != ticksLength)
                {
                    ticksLength = value;
                    InvalidateStatic();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the control ticks are visible.
        /// </summary>
        public bool TicksVisible
        {
            get { return ticksVisible; }
            set
            {
                if (value != ticksVisible)
                {
                    ticksVisible = value;
                    InvalidateStatic();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the control labels are visible.
        /// </summary>
        public bool LabelsVisible
        {
            get { return labelVisible; }
            set
            {
                if (value != labelVisible)
                {
                    labelVisible = value;
                    InvalidateStatic();
                }
            }
        }

        /// <summary>
        /// Gets or sets the control labels count.
        /// </summary>
        public int LabelsCount
        {
            get
            {
                return labelsCount;
            }
            set
            {
                if (value != labelsCount)
                {
                    labelsCount = value;
                    InvalidateStatic();
                }
            }
        }

        /// <summary>
        /// Gets or sets the labels radius.
        /// </summary>
        public int LabelsRadius
        {
            get
            {
                return labelsRadius;
            }
            set
            {
                if (labelsRadius != value)
                {
                    labelsRadius = value;
                    InvalidateStatic();
                }
            }
        }

        /// <summary>
        /// Gets the <see cref="Color"/> collection wich represents different colors for different sections.
        /// </summary>
        public List<ColorSection> SectionsColors
        {
            get
            {
                return sectionsColors;
            }
            set
            {
                // Null or empty lists are replaced by one black section reaching 100%, so GetColor
                // finds a section for every percentage from 0 to 100.
                if (value == null || value.Count == 0)
                {
                    //default, black
                    value = new List<ColorSection>(new ColorSection[] { new ColorSection(Color.Black, 100) });
                }
                sectionsColors = value;
                InvalidateStatic();
            }
        }

        /// <summary>
        /// Gets or sets the tick line radius.
        /// </summary>
        public int TicksRadius
        {
            // This is the inner end of every tick line; labels are placed by LabelsRadius
            // separately.
            get { return radiusTicks; }
            set
            {
                if (value != radiusTicks)
                {
                    radiusTicks = value;
                    InvalidateStatic();
                }
            }
        }
    }
}
