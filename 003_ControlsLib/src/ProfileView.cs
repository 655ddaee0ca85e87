using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ControlsLib
{
    /// <summary>
    /// Profile chart: axes and grid drawn by ProfileCtrl, one ProfileDrawing per ProfileData,
    /// repainted every second like XYChart.
    /// </summary>
    public class ProfileView : BcFontBase
    {
        private System.ComponentModel.IContainer components;

        Color _TxtColor = System.Drawing.Color.Black;
        Color _GridColor = System.Drawing.Color.Gray;
        AxisData m_X = new AxisData();
        AxisData m_Y = new AxisData();
        List<ProfileData> m_Profiles = new List<ProfileData>();

        public ProfileView()
        {
            InitializeComponent();
            ForeColor = Color.Yellow;
        }

        public override void SetParent(ScreenFm Fm)
        {
            base.SetParent(Fm);
            Set_Timer(1000);
        }

        public override void Scan_1s()
        {
            Refresh();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            DrawProfiles(pe.Graphics);
            base.OnPaint(pe);
        }

        public override void Draw(Graphics gx)
        {
            base.Draw(gx);
            DrawProfiles(gx);
        }

        void DrawProfiles(Graphics g)
        {
            ProfileCtrl pc = new ProfileCtrl(this);
            for (int i = 0; i < Profiles.Count; i++)
            {
                pc.AddProfile(new ProfileDrawing(Profiles[i], pc.m_rcBkg, this));
            }
            pc.DrawCurve(g);
        }

        public override MyFont TextFont
        {
            get { return this.m_Font; }
            set { this.m_Font = value; }
        }

        public Color TextColor
        {
            get { return _TxtColor; }
            set
            {
                _TxtColor = value;
                this.Invalidate();
            }
        }

        public Color GridColor
        {
            get { return _GridColor; }
            set
            {
                _GridColor = value;
                this.Invalidate();
            }
        }

        public AxisData X_Axis
        {
            get { return m_X; }
            set
            {
                m_X = value;
                this.Invalidate();
            }
        }

        public AxisData Y_Axis
        {
            get { return m_Y; }
            set
            {
                m_Y = value;
                this.Invalidate();
            }
        }

        public List<ProfileData> Profiles
        {
            get { return m_Profiles; }
            set { m_Profiles = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
                if (m_Profiles != null)
                {
                    for (int i = 0; i < m_Profiles.Count; i++)
                    {
                        m_Profiles[i].Dispose();
                    }
                    m_Profiles.Clear();
                    m_Profiles = null;
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
