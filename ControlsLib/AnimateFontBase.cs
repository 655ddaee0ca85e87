/*
 * Adds a disposable text font, by default Tahoma 9 regular, to the band animation base. CreateFont
 * passes on to a TextFontChanged hook that subclasses can override.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ControlsLib
{
	public class AnimateFontBase : AnimateBase
	{
		private System.ComponentModel.IContainer components = null;
		public MyFont m_Font = new MyFont("Tahoma", 9, FontStyle.Regular);
        
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
				// The font is disposed with the control and the reference cleared.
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
			set { m_Font = value; }
		}


		public AnimateFontBase()
		{
			InitializeComponent();
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
		}
        
		/// <summary>
		/// The hook runs after the base has built its font, so overrides see the new font.
		/// </summary>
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
