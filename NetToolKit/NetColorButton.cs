using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace NetToolKit
{
	/// <summary>
	/// Create a button that lets the user pick a new color every time it is clicked.
	/// Your code must subscribe to the ColorChanged event. The code for the event
	/// only needs to do something with the new color.
	/// </summary>
	public class NetColorButton
	{
		/// <summary>
		/// The size is captured only when a colour is set, so the paint handler keeps using the
		/// last captured size after a resize.
		/// </summary>
		Size _sizeIcon;
		Control _navButton;
		Color _currentColor;
		NetColorButton.ColorChangedDelegate ColorChangedDelegateEvent;
                
                public delegate void ColorChangedDelegate(object Sender, Color newColor);
                public NetColorButton(Control control)
                {
                    _navButton = control;
                    // The wrapped control starts hidden; callers must make it visible themselves.
                    _navButton.Visible = false;
                    control.Paint += new PaintEventHandler(OnPaint);
                    control.Click += new EventHandler(OnClick);
                }
		
		public event NetColorButton.ColorChangedDelegate ColorChangedEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { ColorChangedDelegateEvent += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { ColorChangedDelegateEvent -= value; }
		}

		public bool Enabled
		{
			get { return _navButton.Enabled; }
			set { _navButton.Enabled = value; }
		}

		public Color ButtonColor
		{
			get { return _currentColor; }
			set
			{
				_currentColor = value;
				if (_navButton != null) OnPaint(_currentColor);
			}
		}

		/// <summary>
		/// Store the new color and the button's size, then have the button repaint itself.
		/// Nothing happens if the button is smaller than 8 pixels in either direction.
		/// </summary>
		/// <param name="color"></param>
		void OnPaint(Color color)
		{
			if (_navButton == null) return;

			_sizeIcon = _navButton.Size;

			// Below 8 pixels the 4-pixel margin on each side would leave no interior, so the
			// colour is not stored and no repaint is requested.
			if (_sizeIcon.Width < 8 || _sizeIcon.Height < 8) return;

			_currentColor = color;
			_navButton.Invalidate();
		}

		void OnPaint(object Sender, PaintEventArgs e)
		{
			// Fills the control minus a 4-pixel border on every side, e.g. a 40x24 control gets a
			// 32x16 rectangle at (4,4).
			Rectangle rectInterior = new Rectangle(new Point(4, 4),
				new Size(_sizeIcon.Width - 8, _sizeIcon.Height - 8));
			SolidBrush solid = new SolidBrush(_currentColor);
			if (solid == null) return;
			e.Graphics.FillRectangle(solid, rectInterior);

			solid.Dispose();
		}

		void OnClick(object Sender, EventArgs e)
		{
			if (!_navButton.Enabled) return;
			ColorDialog dlg = new ColorDialog();            
			dlg.AllowFullOpen = true;
			dlg.ShowHelp = true;
			dlg.Color = _currentColor;
			GetDefaultColors(dlg);
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				_currentColor = dlg.Color;
			}

			// Runs on Cancel too, so subscribers get the event even when the colour did not
			// change.
			OnPaint(_currentColor);
			if (ColorChangedDelegateEvent != null)
			{
                ColorChangedDelegateEvent(this, _currentColor);
			}
		}

		private void GetDefaultColors(ColorDialog dlg)
		{
			int[] df = new int[16];
			int index = 0;
			//Generate shades of grey as the dialog's custom colors
			for (int val = 240; index < 16; val -= 15, ++index)
			{
				Color cr = Color.FromArgb(val, val, val);
				// Custom colours are packed as R + G*256 + B*65536, so the red byte is lowest,
				// e.g. 240 grey becomes 0xF0F0F0.
				df[index] = (cr.R + cr.G * 256 + cr.B * 256 * 256);
			}
			dlg.CustomColors = df;
		}
	}
}
