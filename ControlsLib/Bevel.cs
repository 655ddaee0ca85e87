/*
 * Describes and paints the frame a control draws around itself. Its TypeConverter makes it show as
 * an expandable object in the property grid. Draw lays the lines from the outside in: the outer
 * border, then one or two lines of Style, then the inner border, shrinking the rectangle as it
 * goes. GetMargin adds up the same widths, so content can start just inside the last line.
 * DrawEdge paints one lit and one shaded line pair, and the double and frame styles call it twice
 * on nested rectangles.
 */
using System.ComponentModel;
using System.Drawing;

namespace ControlsLib
{
    /// <summary>
    /// The edge a Widget draws around itself: an optional black outer line, the 3D lines of Style,
    /// and an optional black inner line. GetMargin is the width they take on each side.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Bevel
    {
        private BevelStyle m_Style;
        private bool m_OutterBorder;
        private bool m_InnerBorder;

        public Bevel(BevelStyle style, bool outterBorder, bool innerBorder)
        {
            m_Style = style;
            m_OutterBorder = outterBorder;
            m_InnerBorder = innerBorder;
        }

        public BevelStyle Style
        {
            get { return m_Style; }
            set { m_Style = value; }
        }

        public bool OutterBorder
        {
            get { return m_OutterBorder; }
            set { m_OutterBorder = value; }
        }

        public bool InnerBorder
        {
            get { return m_InnerBorder; }
            set { m_InnerBorder = value; }
        }

        /// <summary>
        /// Flat, Single, Raised and Lowered are one line wide, the double and frame styles two; each
        /// border line adds one. Example: DoubleRaised with both borders gives 4.
        /// </summary>
        public int GetMargin()
        {
            int margin = StyleWidth();
            if (m_OutterBorder)
                margin++;
            if (m_InnerBorder)
                margin++;
            return margin;
        }

        /// <summary>
        /// None takes no line. Any style not listed here counts as two; that covers the double and
        /// frame styles, which Draw paints twice.
        /// </summary>
        private int StyleWidth()
        {
            switch (m_Style)
            {
                case BevelStyle.None:
                    return 0;
                case BevelStyle.Flat:
                case BevelStyle.Single:
                case BevelStyle.Raised:
                case BevelStyle.Lowered:
                    return 1;
                default:
                    return 2;
            }
        }

        public void Draw(Graphics g, Rectangle rect)
        {
            // The outer line sits on the rectangle's own edge, so everything after it works one
            // pixel in.
            if (m_OutterBorder)
            {
                g.DrawRectangle(GlobalFunctions.GetPen(Color.Black, 1f), rect);
                rect.Inflate(-1, -1);
            }
            // inner is where the inner border goes, just inside the style lines. Example: rect
            // 0,0,100,50 with an outer border and DoubleRaised becomes 1,1,98,48, second becomes
            // 2,2,96,46 and inner becomes 3,3,94,44, so the content starts at 4, as GetMargin
            // says.
            Rectangle inner = rect;
            inner.Inflate(-StyleWidth(), -StyleWidth());
            Rectangle second = rect;
            second.Inflate(-1, -1);
            // None matches no case and draws no style line. Double and DoubleRaised paint alike,
            // and the frame styles give their two nested lines opposite lighting.
            switch (m_Style)
            {
                case BevelStyle.Flat:
                    g.DrawRectangle(GlobalFunctions.GetPen(SystemColors.ControlDark, 1f), rect);
                    break;
                case BevelStyle.Single:
                case BevelStyle.Raised:
                    DrawEdge(g, rect, SystemColors.ControlLightLight, SystemColors.ControlDark);
                    break;
                case BevelStyle.Lowered:
                    DrawEdge(g, rect, SystemColors.ControlDark, SystemColors.ControlLightLight);
                    break;
                case BevelStyle.Double:
                case BevelStyle.DoubleRaised:
                    DrawEdge(g, rect, SystemColors.ControlLight, SystemColors.ControlDarkDark);
                    DrawEdge(g, second, SystemColors.ControlLightLight, SystemColors.ControlDark);
                    break;
                case BevelStyle.DoubleLowered:
                    DrawEdge(g, rect, SystemColors.ControlDark, SystemColors.ControlLightLight);
                    DrawEdge(g, second, SystemColors.ControlDarkDark, SystemColors.ControlLight);
                    break;
                case BevelStyle.FrameRaised:
                    DrawEdge(g, rect, SystemColors.ControlLightLight, SystemColors.ControlDark);
                    DrawEdge(g, second, SystemColors.ControlDark, SystemColors.ControlLightLight);
                    break;
                case BevelStyle.FrameLowered:
                    DrawEdge(g, rect, SystemColors.ControlDark, SystemColors.ControlLightLight);
                    DrawEdge(g, second, SystemColors.ControlLightLight, SystemColors.ControlDark);
                    break;
            }
            // It is drawn after the style lines, in the space StyleWidth leaves, so with style
            // None it lies directly inside the outer border.
            if (m_InnerBorder)
            {
                g.DrawRectangle(GlobalFunctions.GetPen(Color.Black, 1f), inner);
            }
        }

        /// <summary>
        /// Top and left lines in topLeft, bottom and right lines in bottomRight.
        /// </summary>
        private void DrawEdge(Graphics g, Rectangle rect, Color topLeft, Color bottomRight)
        {
            // These pens come from the shared cache and are not disposed here.
            Pen tl = GlobalFunctions.GetPen(topLeft, 1f);
            Pen br = GlobalFunctions.GetPen(bottomRight, 1f);
            g.DrawLine(tl, rect.Left, rect.Top, rect.Right, rect.Top);
            g.DrawLine(tl, rect.Left, rect.Top, rect.Left, rect.Bottom);
            // The right and bottom lines lie on rect.Right and rect.Bottom, the same pixels
            // DrawRectangle covers for the same rectangle.
            g.DrawLine(br, rect.Right, rect.Top, rect.Right, rect.Bottom);
            g.DrawLine(br, rect.Left, rect.Bottom, rect.Right, rect.Bottom);
        }
    }
}
