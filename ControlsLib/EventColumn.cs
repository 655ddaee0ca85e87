namespace ControlsLib
{
    /// <summary>
    /// One column of an alarm box (RealtimeAlarmBox.Columns): shown when Visible, Width pixels wide.
    /// </summary>
    public class EventColumn
    {
        private bool m_Visible = true;
        private int m_Width;

        public EventColumn(int width)
        {
            m_Width = width;
        }

        public EventColumn(EventColumn col)
        {
            m_Visible = col.Visible;
            m_Width = col.Width;
        }

        public bool Visible
        {
            get { return m_Visible; }
            set { m_Visible = value; }
        }

        public int Width
        {
            get { return m_Width; }
            set { m_Width = value; }
        }
    }
}
