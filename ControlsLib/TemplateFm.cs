using System.ComponentModel;

namespace ControlsLib
{
	/// <summary>
	/// Template screen; it only changes auto-scaling to DPI compared with ScreenFm.
	/// </summary>
	public class TemplateFm : ScreenFm
	{
		#region Constructors

		private System.ComponentModel.IContainer components = null;
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        }
#endregion
        public TemplateFm()
		{			
			
			InitializeComponent();
		}

		#endregion
	}
}
