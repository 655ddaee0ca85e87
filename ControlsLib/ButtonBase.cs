/*
 * Adds an optional selection highlight to a lamp-style button. When ShowSelect is set, both the
 * window paint and the page-drawn path draw a selection rectangle. The focused look applies when
 * the shared FocusedBtn is this button. Clicking focuses the button, and gaining or losing focus
 * triggers a repaint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ControlsLib
{
	public class ButtonBase : LampBase
	{
		private System.ComponentModel.IContainer components = null;
		Rectangle rcSelect = Rectangle.Empty;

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

		public ButtonBase()
		{
			InitializeComponent();
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
			if (ShowSelect)
			{
				// The rectangle is inset 4 px on the left and top and 5 px on the right and
				// bottom. For example, Width 100 gives a width of 91, ending at X+95.
				rcSelect = new Rectangle(CtrlRect.X + 4, CtrlRect.Y + 4, Width - 9, Height - 9);
				GlobalFunctions.DrawSelection(pe.Graphics, rcSelect, BackColor, GlobalFunctions.FocusedBtn == this);
			}
		}

		public override void Draw(Graphics gx)
		{
			base.Draw(gx);
			if (ShowSelect)
			{
				rcSelect = new Rectangle(CtrlRect.X + 4, CtrlRect.Y + 4, Width - 9, Height - 9);
				GlobalFunctions.DrawSelection(gx, rcSelect, BackColor, GlobalFunctions.FocusedBtn == this);
			}
		}

		private bool m_ShowSelect = false;

		[DefaultValue(false)]
		[Category("Behavior Properties"),
		DescriptionAttribute("Highlight the button when selected/focused. It also applies when the button is touched. See example tutorial for more information.")]
		public bool ShowSelect
		{
			get { return m_ShowSelect; }
			set
			{
				m_ShowSelect = value;
				Invalidate();
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Takes focus on click so that OnGotFocus repaints the highlight.
			if (ShowSelect)
				Focus();

			base.OnMouseDown(e);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			// The focused look depends on focus, so both focus changes repaint the button.
			Invalidate();

			base.OnGotFocus(e);
		}

		protected override void OnLostFocus(EventArgs e)
		{
			Invalidate();

			base.OnLostFocus(e);
		}
	}
}
