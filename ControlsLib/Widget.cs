using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using ControlsLib;
using System.Collections.Generic;
using DataStore;

namespace ControlsLib
{
	// The abstract base class for all widgets that use the static/dynamic/buffer redraw algorithm.
	public abstract class Widget : AlphaControl
	{
        private IContainer components;
		/// <summary>
		/// staticLayer holds the background, static drawing and bevel, which are redrawn only after
		/// InvalidateStatic. buffer combines it with the dynamic overlay on every draw.
		/// </summary>
		private Bitmap staticLayer;
		private Bitmap buffer;
        private System.Drawing.SolidBrush BackBrush;

		// Constructor
		protected Widget()
		{
			InitializeComponent();
		}

		#region Dispose
		// Overridden Dispose method
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();

			// Free the bitmaps.
			if (buffer != null)
			{
				buffer.Dispose();
				buffer = null;
			}

			if (staticLayer != null)
			{
				staticLayer.Dispose();
				staticLayer = null;
			}

			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code
		// Required method for Designer support - do not modify
		// the contents of this method with the code editor.
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

		#region Bevel code
		private bool updateStatic = true;
		
		// The default bevel style is "none".

		private Bevel bevel = new Bevel(BevelStyle.None, false, false);

		// Bevel design-time property
		public Bevel Bevel
		{
			get
			{
				return bevel;
			}
			set
			{
				bevel = value;
				InvalidateStatic();
			}
		}
		protected virtual Rectangle WorkRectangle
		{
			get
			{
				// Client area minus the beveled edge. (get it, Bevel...edge?)
				Rectangle rect = new Rectangle(0, 0, Size.Width, Size.Height);
				// The work area shrinks by the bevel margin on every side, e.g. a 100x100 control
				// with margin 3 gives (3,3,94,94).
				int margin = bevel.GetMargin();
				rect.Inflate(-margin, -margin);
				return rect;
			}
		}
		// The default size of this widget
		protected virtual System.Drawing.Size DefaultControlSize
		{
			get
			{
				return new System.Drawing.Size(100, 100);
			}
		}

		// Widgets override DrawStatic and DrawDynamic.
		protected virtual void DrawStatic(Graphics g)
		{
		}

		protected virtual void DrawDynamic(Graphics g)
		{
		}

		/// <summary>
		/// These lists are checked against the exact runtime type, so a subclass of Dial or Switch
		/// matches neither list and writes no tag value.
		/// </summary>
		private List<Type> ValueTypes = new List<Type>(new Type[] { typeof(Dial), typeof(Level), typeof(Meter), typeof(Slider), typeof(Dial), typeof(Thermometer) });
		private List<Type> CheckTypes = new List<Type>(new Type[] { typeof(Switch), typeof(Toggle) });

		// Marks the static layer for redrawing.
		protected void InvalidateStatic()
		{
			updateStatic = true;
			UpdateControl();
		}

		// Called automatically to draw the bevel.
		protected virtual void DrawBevel(Graphics g)
		{
			bevel.Draw(g, new Rectangle(0, 0, Size.Width - 1, Size.Height - 1));
		}
		#endregion

		#region Event handlers
		// Draw the bitmap.
		protected override void OnPaint(PaintEventArgs pe)
		{
			DrawAll(pe.Graphics);
			base.OnPaint(pe);
		}

		public override void Draw(Graphics gx)
		{
			// When a host draws the control, the static layer is always rebuilt, whatever
			// updateStatic says.
			updateStatic = true;
			DrawAll(gx);
		}

		/// <summary>
		/// The bitmaps are created on first use and recreated whenever the control size no longer
		/// matches theirs.
		/// </summary>
		public void DrawAll(Graphics g)
		{   
			// Create bitmaps if they don't exist yet or the size has changed.
			if (buffer == null || buffer.Width != Width || buffer.Height != Height)
			{
				if (buffer != null)
					buffer.Dispose();
				buffer = new Bitmap(Width, Height);
			}

			if (staticLayer == null || staticLayer.Width != Width || staticLayer.Height != Height)
			{
				if (staticLayer != null)
					staticLayer.Dispose();
				staticLayer = new Bitmap(Width, Height);
				updateStatic = true;
			}

			if (updateStatic)
			{
				Graphics tmpGraphics = Graphics.FromImage(staticLayer);
				BackBrush = GlobalFunctions.GetBrush(this.BackColor);
				tmpGraphics.FillRectangle(BackBrush, 0, 0, Width, Height);
				DrawStatic(tmpGraphics);
				DrawBevel(tmpGraphics);
				tmpGraphics.Dispose();

				updateStatic = false;
			}


            Graphics tmpStaticGraphics = Graphics.FromImage(buffer);
            tmpStaticGraphics.DrawImage(staticLayer, 0, 0);
            DrawDynamic(tmpStaticGraphics);
            tmpStaticGraphics.Dispose();

            // A null Graphics only refreshes the off-screen bitmaps; PropertiesInited uses this to
            // prepare them before the first paint.
            if(g != null)
                g.DrawImage(buffer, this.CtrlPos.X, this.CtrlPos.Y);
        }
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // skip actual background filling, since this is off-screen bitmap
        }

		// Intercept the resize event and invalidate the static image.
		protected override void OnResize(EventArgs e)
		{
			InvalidateStatic();
			base.OnResize(e);
        }
        protected int Round(decimal value)
        {
            return (int)Math.Round(value, 0);
        }
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                if (base.BackColor != value)
                {
                    base.BackColor = value;
                    InvalidateStatic();
                }
            }
        }
        private MyFont m_Font;
        public MyFont TextFont
        {
            get { return m_Font; }
            set { m_Font = value; }
        }
        public override void CreateFont()
        {
            base.CreateFont();
            InvalidateStatic();
        }
        public override void PropertiesInited()
        {
            base.PropertiesInited();
            DrawAll(null);

        }
        /// <summary>
        /// While the pointer is held down, CanUpdate is false, presumably so bound-tag updates do
        /// not overwrite the value being set; release starts the wait again.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            UpdateCnt = 0;
            CanUpdate = false;
            StartWait = false;            
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            UpdateCnt = 0;
            StartWait = true;
           
        }
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
        }
        /// <summary>
        /// With a tag binding the current value goes to the tag. Without one, the change
        /// notification is raised once, then m_bChanged is cleared.
        /// </summary>
        public override void WriteTag()
        {
            if (_TagBinding.TagBinding != "")
            {
                if (ValueTypes.Contains(this.GetType()))
                {
                    GlobalFunctions.CallSysFunc(this, "WriteTag", _TagBinding.TagBinding, (double)((ValuePresenter)(object)this).Value);

                }
                else if (CheckTypes.Contains(this.GetType()))
                {
                    GlobalFunctions.CallSysFunc(this, "WriteTag", _TagBinding.TagBinding, ((SwitchBase)(object)this).fValue);

                }
            }

            if (_TagBinding.TagBinding == "" && m_bChanged)
            {

                m_bChanged = false;
                OnChange_Base();
            }


        }

        #endregion
    }
}
