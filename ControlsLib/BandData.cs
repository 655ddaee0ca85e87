/*
 * Holds one band of a control: the display settings (colors, text, visibility, blink, bitmap) that
 * are applied when this band is shown. UpdateBand pushes those settings onto a control, and
 * DoBlink toggles the control's color on each call. The bitmap side lives in a BitmapCtrl that
 * InitBmpCtrl creates once from the band's current bitmap settings. UpdateBand and Pause use it,
 * so InitBmpCtrl must run before them, and Dispose releases it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NetToolKit;
namespace ControlsLib
{
    /// <summary>
    /// Define Represent Band
    /// </summary>
    public class BandData : IDisposable
    {
        /// <summary>
        /// Both equals Horizontal plus Vertical numerically (1 + 2).
        /// </summary>
        public enum Flips 
        {
            None = 0,
            Horizontal = 1,
            Vertical = 2,
            Both = 3
        }
        public BcBase Ctrl;
        public BitmapCtrl BmpCtrl;
        /// <summary>
        /// The list the band editor holds this band in while it edits it.
        /// </summary>
        public System.Collections.ArrayList HostList;

        private int _frameCnt;
        private int m_No;
        private double m_Value;
        /// <summary>
        /// The default back color matches the RGB that the BackColor setter substitutes for
        /// SystemColors.Control.
        /// </summary>
        private Color m_BackColor = Color.FromArgb(236,233,216);
        private Color m_ForeColor = Color.Black;
        private Color m_FillColor = Color.Black;
        private string m_Text = "";
        private bool m_Visible = true;
        private bool m_Blink;
        private Color m_BlinkColor = Color.Pink;
        private string m_BmpFile;
        private bool m_Transparent;
        private MyColor m_TransColor = new MyColor(Color.Transparent);
        private PictureBox.ImageLayouts m_ImgLayout;
        private Flips m_Flip;
        private int m_Rotate;
        private string _sourceFile = "";
        private string m_CeBmpFile = "";
        private MemoryStream Stm;
        public BandData()
        {
            // A new band starts with an empty bitmap path, value 0, visible, and no BitmapCtrl.
            m_BmpFile = "";
        }

        public BandData(double value)
            : this()
        {
            m_Value = value;
        }

        /// <summary>
        /// Copies the band's settings; the copy gets its own BitmapCtrl from InitBmpCtrl.
        /// </summary>
        public BandData(BandData bd)
        {
            // Ctrl, BmpCtrl and the stream are not copied, so the copy needs its own InitBmpCtrl
            // call; HostList is the same list reference as the source's.
            _frameCnt = bd._frameCnt;
            m_No = bd.m_No;
            m_Value = bd.m_Value;
            m_BackColor = bd.m_BackColor;
            m_ForeColor = bd.m_ForeColor;
            m_FillColor = bd.m_FillColor;
            m_Text = bd.m_Text;
            m_Visible = bd.m_Visible;
            m_Blink = bd.m_Blink;
            m_BlinkColor = bd.m_BlinkColor;
            m_BmpFile = bd.m_BmpFile;
            m_Transparent = bd.m_Transparent;
            m_TransColor = bd.m_TransColor;
            m_ImgLayout = bd.m_ImgLayout;
            m_Flip = bd.m_Flip;
            m_Rotate = bd.m_Rotate;
            _sourceFile = bd._sourceFile;
            m_CeBmpFile = bd.m_CeBmpFile;
            HostList = bd.HostList;
        }

        public void InitBmpCtrl(BcBase Ctrl)
        {
            // Only the first call does anything; later calls keep the existing BitmapCtrl and its
            // control even when passed a different one.
            if (BmpCtrl == null)
            {
                this.Ctrl = Ctrl;
                BmpCtrl = new BitmapCtrl(Ctrl);
                BmpCtrl.HostBand = this;
                // Settings are copied once here; changing BitmapFile, Transparent or the other
                // band properties afterwards does not reach the BitmapCtrl.
                BmpCtrl.BitmapFile = this.BitmapFile;
                BmpCtrl.FrameCnt = this.FrameCnt;
                BmpCtrl.Transparent = this.Transparent;
                BmpCtrl.TransparentColor = this.TransparentColor;
                BmpCtrl.ImageLayout = this.ImageLayout;
                BmpCtrl.CeBitmapFile = this.CeBitmapFile;
                // GIF playback starts paused; UpdateBand resumes it.
                BmpCtrl.PauseGif();
            }
        }
        public int FrameCnt
        {
            set
            {
                _frameCnt = value;
            }
            get{
                return _frameCnt;
            }
        }
        public int No
        {
            get
            {
                return m_No;
            }
            set
            {
                m_No = value;
            }
        }
        public double Value
        {
            get
            {
                return m_Value;
            }
            set
            {
                m_Value = value;
            }
        }
        public Color BackColor
        {
            get
            {
                return m_BackColor;
            }
            set
            {
                // Only the SystemColors.Control color itself is replaced: Color equality also
                // compares the known-color identity, so an ARGB-equal color made with FromArgb is
                // stored as given.
                if (value == SystemColors.Control)
                {
                    value = Color.FromArgb(236, 233, 216);
                }
                m_BackColor = value;
            }
        }
        public Color ForeColor
        {
            get
            {
                return m_ForeColor;
            }
            set
            {
                m_ForeColor = value;
            }
        }
        public Color FillColor
        {
            get
            {
                return m_FillColor;
            }
            set { m_FillColor = value; }
        }
        public string Text
        {
            get
            {
                return m_Text;
            }
            set
            {
                m_Text = value;
            }
        }
        public bool Visible
        {
            get
            {
                return m_Visible;
            }
            set
            {
                m_Visible = value;
            }
        }
        public bool Blink
        {
            get
            {
                return m_Blink;
            }
            set
            {
                m_Blink = value;
            }
        }
        public Color BlinkColor
        {
            get
            {
                return m_BlinkColor;
            }
            set
            {
                m_BlinkColor = value;
            }
        }
        public string BitmapFile
        {
            get
            {
                return m_BmpFile;
            }
            set
            {
                if (m_BmpFile != value)
                {
                    m_BmpFile = value;
                }
            }
        }
        public string SourceFile
        {
            get { return _sourceFile; }
            set { _sourceFile = value; }
        }
        public bool Transparent
        {
            get
            {
                return m_Transparent;
            }
            set
            {
                m_Transparent = value;
            }
        }
        public MyColor TransparentColor
        {
            get
            {
                return m_TransColor;
            }
            set { m_TransColor = value; }
        }
        public PictureBox.ImageLayouts ImageLayout
        {
            get
            {
                return m_ImgLayout;
            }
            set
            {
                m_ImgLayout = value;
            }
        }
        public Flips Flip
        {
            get
            {
                return m_Flip;
            }
            set
            {
                if (m_Flip != value)
                {
                    m_Flip = value;
                }
            }
        }
        public int Rotate
        {
            get
            {
                return m_Rotate;
            }
            set
            {
                if (m_Rotate != value)
                {
                    m_Rotate = value;
                }
            }
        }
        public string CeBitmapFile
        {
            get { return m_CeBmpFile; }
            set { m_CeBmpFile = value; }
        }
        public string GetCeBmpFileName()
        {
            // The name is built only when a bitmap path is set, using the Ctrl stored by
            // InitBmpCtrl. Example: a control named Lamp3 on page Screen1 with No 2 yields
            // Screen1Lamp3_2; with no page parent the prefix is empty and the result is _2.
            if (m_BmpFile != "")
            {
                string ScrName = GetResourceName(Ctrl);
                return ScrName + "_" + No.ToString();
            }
            return "";
        }
        private string GetResourceName(Control Ctrl)
        {
            // The parameter shadows the Ctrl field; an empty string comes back when GetPageParent
            // finds no ScreenFm.
            ScreenFm ParentFm = GlobalClass.GetPageParent(Ctrl);
            if (ParentFm == null)
            {
                return "";
            }
            return ParentFm.Name + Ctrl.Name;
        }
        public void UpdateBand(AlphaControl Ctrl)
        {
            // Drawing-base controls take the band's FillColor and other controls its BackColor;
            // ForeColor and Text apply to both.
            if (Ctrl._IsDrawingBase)
            {
                (Ctrl as BcDrawingBase).FillColor = FillColor;
            }
            else
            {
                Ctrl.BackColor = BackColor;
            }
            Ctrl.ForeColor = ForeColor;
            // The comparison must come before the assignment so that IsLayoutChanged is set only
            // when the text actually changes.
            if (Ctrl.Text != Text)
            {
                Ctrl.IsLayoutChanged = true;
            }
            Ctrl.Text = Text;
            // Needs the BmpCtrl made by InitBmpCtrl. Refresh runs before Visible is applied, so a
            // band with Visible false repaints the control and then hides it.
            BmpCtrl.ResumeGif();
            Ctrl.Refresh();
            Ctrl.Visible = Visible;
        }
        public void Pause()
        {
            // Like UpdateBand, this needs BmpCtrl from InitBmpCtrl.
            BmpCtrl.PauseGif();
        }
        public void UpdateRegion()
        {
            if (BmpCtrl != null)
            {
                BmpCtrl.UpdateRegion();
            }
        }
        public void DrawBmp(Graphics g)
        {
            if (BmpCtrl != null)
            {
                BmpCtrl.DrawBmp(g);
            }
        }
        public void DoBlink(BcBase Ctrl)
        {
            // Each call flips the control's color between the band color and BlinkColor. A control
            // already at the band color gets BlinkColor; any other color, BlinkColor included,
            // gets the band color back. If BlinkColor equals the band color, nothing visibly
            // changes.
            if (Blink)
            {
                if (Ctrl as BcDrawingBase != null)
                {
                    if ((Ctrl as BcDrawingBase).FillColor == FillColor)
                    {
                        (Ctrl as BcDrawingBase).FillColor = BlinkColor;
                    }
                    else
                    {
                        (Ctrl as BcDrawingBase).FillColor = FillColor;
                    }
                }
                else
                {
                    if (Ctrl.BackColor == BackColor)
                    {
                        Ctrl.BackColor = BlinkColor;
                    }
                    else
                    {
                        Ctrl.BackColor = BackColor;
                    }
                    // Bar boxes also blink their fore color in step with the back color.
                    if(Ctrl._IsBarBox)
                    {
                        if (Ctrl.ForeColor == ForeColor)
                        {
                            Ctrl.ForeColor = BlinkColor;
                        }
                        else
                        {
                            Ctrl.ForeColor = ForeColor;
                        }
                    }
                }
                // Cleared after every toggle while Blink is on; a band with Blink off leaves the
                // control untouched.
                Ctrl.m_DirectDraw = false;
            }

        }
        /// <summary>
        /// Releases the band's picture (its BitmapCtrl).
        /// </summary>
        public void DisposeBmp()
        {
            Dispose();
        }

        public void Dispose()
        {
            // Nulling BmpCtrl makes a second call do nothing and lets InitBmpCtrl build a new
            // BitmapCtrl later.
            if (BmpCtrl != null)
            {
                BmpCtrl.Dispose();
                BmpCtrl = null;
            }
        }
    }
}
