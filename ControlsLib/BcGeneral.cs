using System.ComponentModel;
using System.Drawing;

namespace ControlsLib
{
    /// <summary>
    /// Base of the input controls (TextBox, ComboBox, NumericUpDown) and MyButton. Like
    /// AnimateFontBase it holds a TextFont and tells subclasses through TextFontChanged after
    /// CreateFont.
    /// </summary>
    public class BcGeneral : AlphaControl
    {
        private System.ComponentModel.IContainer components = null;
        public MyFont m_Font = new MyFont("Tahoma", 9, FontStyle.Regular);

        public BcGeneral()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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

        [Category("Text Properties"), System.ComponentModel.DescriptionAttribute("Select Font.")]
        public MyFont TextFont
        {
            get { return m_Font; }
            // CreateFont builds Font from FontName, FontSize and FontStyle, so they follow TextFont.
            set
            {
                m_Font = value;
                FontName = value.Name;
                FontSize = value.Size;
                FontStyle = value.Style;
            }
        }

        public override void CreateFont()
        {
            base.CreateFont();
            TextFontChanged();
        }

        public virtual void TextFontChanged()
        {
        }
    }
}
