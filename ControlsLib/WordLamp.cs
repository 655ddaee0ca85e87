/*
 * A lamp that differs from LampBase only by starting with a FixedSingle border, drawn as a
 * one-pixel black outline.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace ControlsLib
{
	public class WordLamp : LampBase
	{
		private System.ComponentModel.IContainer components = null;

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
		#region Component Designer generated code
		#endregion

		public WordLamp()
		{
			InitializeComponent();
            // Set after InitializeComponent; the BorderStyle setter also calls UpdateControl.
            BorderStyle = BorderStyle.FixedSingle;
        }

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
		}
	}
}
