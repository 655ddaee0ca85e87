/*
 * A serializable pen that adds a data source string, empty by default, to the shared pen settings.
 */
using System;

namespace ControlsLib
{
    [Serializable()]
    public class MyHistPen : MyPenBase
    {
        private string m_DataSrc = "";

        public MyHistPen()
        {
            
        }

        /// <summary>
        /// Copies the color, width and both range ends from another pen. The tag binding and the
        /// data source keep their defaults.
        /// </summary>
        public MyHistPen(MyPenBase mpb)
        {
            Color = mpb.Color;
            Width = mpb.Width;
            RangeLo = mpb.RangeLo;
            RangeHi = mpb.RangeHi;
        }

        public string DataSource
        {
            get { return m_DataSrc; }
            set { m_DataSrc = value; } 
        }
    }
}
