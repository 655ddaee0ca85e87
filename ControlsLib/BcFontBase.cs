/*
 * Gives alpha-drawn controls a shared text font, which defaults to Tahoma 9 regular, and a
 * component container. Subclasses expose the font through TextFont.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using NetToolKit;

namespace ControlsLib
{
    public abstract class BcFontBase : AlphaControl
    {
        private System.ComponentModel.IContainer components;
        internal MyFont m_Font = new MyFont("Tahoma", 9, System.Drawing.FontStyle.Regular);
        public BcFontBase():base()
        {
            InitializeComponent();
        }       
       

        public abstract MyFont TextFont
        {
            get;
            set;
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
          

            base.OnPaint(pe);
        }

        protected override void Dispose(bool disposing)
        {
            
            if (disposing && (components != null))
            {
                components.Dispose();
                // The font is disposed only on the disposing path. Setting the field to null keeps
                // a second Dispose call from disposing it again.
                if (m_Font != null)
                {
                    m_Font.Dispose();
                    m_Font = null;
                }

            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
