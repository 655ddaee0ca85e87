/*
 * Holds two independent double values, rX and rY, with plain get and set and no validation.
 */
namespace ControlsLib
{
    public class XYRatio
    {
        double m_rx;
        public double rX
        {
            get { return m_rx; }
            set { m_rx = value; }
        }

        double m_ry;
        public double rY
        {
            get { return m_ry; }
            set { m_ry = value; }
        }

    }
}
