using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ControlsLib
{
	/// <summary>
	/// A toggle button. Each click flips Pushed and then raises SwitchClicked.
	/// </summary>
	public class BitButton : ButtonBase
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public delegate void MyClickDelegate( Control sender);
		private MyClickDelegate myClick;
		public event MyClickDelegate SwitchClicked
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				myClick += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				myClick -= value;
			}
		}

		public BitButton()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
		{
			base.OnPaint (pe);
		}
		/// <summary>
		/// The base hooks run in this order: on or off, then change, then SwitchClicked
		/// subscribers, and only after those the standard Click event, so Click handlers see the
		/// new Pushed state.
		/// </summary>
		protected override void OnClick(System.EventArgs e)
		{
			Pushed = !Pushed;
			if ( Pushed )
			{
				OnSwitchOn_Base();
			}
			if ( !Pushed )
			{
				OnSwitchOff_Base();
			}
			OnChange_Base();
			if ( myClick != null )
				myClick( this );
			base.OnClick (e);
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
