/*
 * Holds the serializable settings every pen shares: color, line width, a value range and a tag
 * binding string. The defaults are cyan, width 1, a range of -100 to 100 and an empty binding.
 */
using System.Drawing;

namespace ControlsLib
{
    [System.Serializable()]
    public class MyPenBase
    {
        private Color m_Color;
        private int m_Width;
        private double m_RangeHi;
        private double m_RangeLo;
        private string m_TagSrc = "";

        public MyPenBase()
        {
            m_Color = Color.Cyan;
            m_Width = 1;
            m_RangeHi = 100;
            m_RangeLo = -100;
        }

        public Color Color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        /// <summary>
        /// Setting 0 stores 1, so a width of zero never reaches drawing code. Negative values are
        /// kept as given.
        /// </summary>
        public int Width
        {
            get { return m_Width; }
            set 
            {
                m_Width = value;
                if (m_Width == 0) m_Width = 1;
            }
        }

        public double RangeHi
        {
            get { return m_RangeHi; }
            set { m_RangeHi = value; }
        }

        /// <summary>
        /// RangeLow and RangeLo read and write the same field, so setting one changes both.
        /// </summary>
        public double RangeLow
        {
            get { return m_RangeLo; }
            set { m_RangeLo = value; }
        }

        public double RangeLo
        {
            get { return m_RangeLo; }
            set { m_RangeLo = value; }
        }

        public string TagBinding
        {
            get { return m_TagSrc; }
            set { m_TagSrc = value; }
        }
    }
}
