using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;




namespace ControlsLib
{
	/// <summary>
	/// Picture control that fills its rectangle with BackColor unless the colour is transparent or
	/// a GIF is being drawn.
	/// </summary>
	public class PictureBox : AnimateBase
	{
        #region Variables
		private Bitmap MyBitmap;
		private Rectangle DestRect;
		private string m_BmpFile = "";

		private bool InitOnce = true;
		private System.ComponentModel.IContainer components;
        #endregion

        public PictureBox()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			_IsPictureBox = true;
		}

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
		{
			base.OnPaint (pe);
		}

		#region Overrides
		public override void Draw(Graphics gx)
		{
			if(BackColor != Color.Transparent && ! IsDrawingGif)
			{
				m_BackBrush = GlobalFunctions.GetBrush(BackColor);
				gx.FillRectangle(m_BackBrush , CtrlRect);
			}


			base.Draw (gx);

		}

		#endregion

		#region Properties

		public string BitmapFile
		{
			get {return this.m_BmpFile;}
			set {this.m_BmpFile = value;}
		}
		#endregion

		#region Component Designer generated code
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
					// The bitmap is disposed only when components is non-null.
					if(MyBitmap != null)
					{
						MyBitmap.Dispose();
						MyBitmap = null;
					}

				}
			}

			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components	= new System.ComponentModel.Container();
		}
		#endregion

		#region Enum
		public enum ImageLayouts 
		{
			None	,
			Center	,
			Stretch ,
		}

		#endregion

    }




}
