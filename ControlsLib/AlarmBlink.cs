/*
 * Shows a 32x32 alarm indicator that stays hidden while its bound value is zero and, once visible,
 * switches between two embedded bitmaps each time DoBlink is called. The two bitmaps are static
 * and shared by all instances. A static user count loads them on the first construction and
 * disposes them when the last instance is disposed.
 */
using System.Drawing;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;
namespace ControlsLib
{
	/// <summary>
	/// Summary description for AlarmBlink.
	/// </summary>
	public class AlarmBlink : AlphaControl
	{
		private System.ComponentModel.IContainer components;
		static Bitmap[] Bmps = new Bitmap[2];
		/// <summary>
		/// Number of live instances using Bmps; the bitmaps are freed when it drops to zero.
		/// </summary>
		static int BmpUsers;
		private	int ImgIdx;
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components field is cleared on the first disposal, so a second Dispose call
			// cannot decrement BmpUsers again.
			if( disposing && components != null )
			{
				components.Dispose();
				components = null;
				if(--BmpUsers == 0 && Bmps != null)
				{
					Bmps[0].Dispose();
					Bmps[0] = null;
					Bmps[1].Dispose();
					Bmps[1] = null;
					Bmps = null;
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

		public AlarmBlink()
		{
			InitializeComponent();
			BmpUsers++;

			// After the last user disposes, Bmps is null, so a later instance rebuilds the array
			// and reloads both resources.
			if(Bmps == null)
				Bmps = new Bitmap[2];
			if(Bmps[0] == null)
				Bmps[0] = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("ControlsLib.Alm1.bmp"));
			if(Bmps[1] == null)
				Bmps[1] = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("ControlsLib.Alm2.bmp"));
			Width  = 32;
			Height = 32;
			Visible = false;
			TagBinding = "NumberofRealtimeAlarm";
		}


		protected override  void  OnPaint(PaintEventArgs pe)
		{
			Draw(pe.Graphics);
			base.OnPaint(pe);
		}
								
		public override void Draw(Graphics gx)
		{
			gx.DrawImage(Bmps[ImgIdx],CtrlRect,new Rectangle(0,0,Bmps[ImgIdx].Width,Bmps[ImgIdx].Height),GraphicsUnit.Pixel);
		}
		
		public override void UpdateBinding(object value)
		{
			// The value must be a boxed double, or the cast throws; for example 0.0 hides the
			// control and 3.0 shows it.
			Visible = ((double)value == 0)?false:true;
		}
		
		public void DoBlink()
		{
			// The caller sets the blink rate; a hidden control keeps its current frame.
			if(Visible == true)
				Blink();
		}
		
		private void Blink()
		{
			if(ImgIdx == 0)
				ImgIdx = 1;
			else
				ImgIdx = 0;

			Refresh();
		}
	}
}
