using System.Collections.Generic;
using System.Drawing;

namespace ControlsLib
{
    /// <summary>
    /// Profile chart: an XYChart whose paint draws the axes and grid by ProfileCtrl and one
    /// ProfileDrawing per ProfileData; its font, colours, axes and 1 s repaint are XYChart's.
    /// </summary>
    public class ProfileView : XYChart
    {
        List<ProfileData> m_Profiles = new List<ProfileData>();

        protected override void CreateXYData(Graphics g)
        {
            ProfileCtrl pc = new ProfileCtrl(this);
            for (int i = 0; i < Profiles.Count; i++)
            {
                pc.AddProfile(new ProfileDrawing(Profiles[i], pc.m_rcBkg, this));
            }
            pc.DrawCurve(g);
        }

        public List<ProfileData> Profiles
        {
            get { return m_Profiles; }
            set { m_Profiles = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_Profiles != null)
            {
                for (int i = 0; i < m_Profiles.Count; i++)
                {
                    m_Profiles[i].Dispose();
                }
                m_Profiles.Clear();
                m_Profiles = null;
            }
            base.Dispose(disposing);
        }
    }
}
