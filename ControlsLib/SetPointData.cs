/*
 * Pairs a set point value with the color it is shown in. The default constructor leaves the value
 * at 0 and the color yellow.
 */
using System.Drawing;

namespace ControlsLib
{
    public class SetPointData
    {
        private double m_Sp;
        private Color m_Color = Color.Yellow;
        public SetPointData()
        {
        }

        public SetPointData(double sp, Color cl)
        {
            m_Sp = sp;
            m_Color = cl;
        }

        /// <summary>
        /// SetPoint
        /// </summary>
        public double SetPoint
        {
            get { return m_Sp; }
            set { m_Sp = value; }
        }

        public Color Color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }
    }
}
