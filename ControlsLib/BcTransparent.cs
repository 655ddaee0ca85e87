using System.Windows.Forms;

namespace ControlsLib
{
    /// <summary>
    /// Base of the animated and drawing controls: an alpha control whose BackColor may be
    /// Color.Transparent (AnimateBase.PropertiesInited sets it when band 0 is transparent).
    /// </summary>
    public class BcTransparent : AlphaControl
    {
        private System.ComponentModel.IContainer components = null;

        public BcTransparent()
        {
            InitializeComponent();
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
