/*
 * A mutable integer point with settable X and Y. It can be built at the origin, from two
 * coordinates, from a System.Drawing.Point, or as a copy of another MyPoint.
 */
using System.Drawing;

namespace ControlsLib
{
    public class MyPoint
    {
        #region Private Data

        private int m_X;
        private int m_Y;

        #endregion

        #region Constructors

        public MyPoint()
        {
            m_X = 0;
            m_Y = 0;
        }

        public MyPoint(int x, int y)
        {
            m_X = x;
            m_Y = y;
        }

        public MyPoint(Point Pt)
        {
            m_X = Pt.X;
            m_Y = Pt.Y;
        }

        /// <summary>
        /// Copies the coordinates, so later changes to one point do not affect the other. A null
        /// argument throws NullReferenceException.
        /// </summary>
        public MyPoint(MyPoint Pt)
        {
            m_X = Pt.X;
            m_Y = Pt.Y;
        }

        #endregion

        #region Public properties

        public int X
        {
            get { return m_X; }
            set { m_X = value; }
        }

        public int Y
        {
            get { return m_Y; }
            set { m_Y = value; }
        }
        #endregion

    }
}
