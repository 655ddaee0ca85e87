using System.ComponentModel;
using System.Windows.Forms;

namespace ControlsLib
{
	/// <summary>
	/// Adds nothing to PictureBox beyond the designer components container, which Dispose releases.
	/// </summary>
	public class MyPicture : PictureBox
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		public MyPicture()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
		{
			base.OnPaint (pe);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			
		}
		#endregion
	}
}
