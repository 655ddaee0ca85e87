/*
 * Base control for shapes drawn on a screen form, built on AnimateBase. It keeps a line width, a
 * dash style and a fill color. Whenever the line width or the control's size changes, it
 * recomputes m_DrawRect, a rectangle inset by half the line width. Shapes flagged as circle or
 * square are held at equal width and height during resize. OnPaint draws the cached bitmap m_Bmp
 * before base painting, but only when the shape is scaled and not animated.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Imaging ;
using System.ComponentModel;
using ControlsLib;

namespace ControlsLib
{
	public class BcDrawingBase : AnimateBase
	{
		#region variable
		/// <summary>
		///  Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Read by the LineStyle property; setting it invalidates the control so the new dash style
        /// is painted.
        /// </summary>
        private MyDashStyle m_LineStyle = MyDashStyle.Solid;

		/// <summary>
		/// Upper clamp applied by the LineWidth setter; values above it are cut down to it.
		/// </summary>
		public float MaxLineWidth = 20;
		public float m_LineWidth	= 1 ;


        private Color m_FillColor = Color.Transparent;
		public bool InitPosRatio = true;

		internal bool m_Circle		= false;
		internal bool m_Square		= false;
		private XYRatio[] m_PRs;
		/// <summary>
		/// Inset drawing area kept in step with LineWidth and size by GetDrawRect; built from
		/// Location, so it is in the parent's coordinates.
		/// </summary>
		internal Rectangle m_DrawRect = new Rectangle();
        private String m_ResourceName = "";

		/// <summary>
		/// Size seen at the end of the previous resize, used to tell which dimension the user
		/// changed.
		/// </summary>
		private int OldW, OldH;
		internal Bitmap m_Bmp;
		#endregion
		public BcDrawingBase()
		{
			InitializeComponent();
            _IsDrawingBase = true;
            this.Visible = true;

		}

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
			components = new System.ComponentModel.Container();
		}
		#endregion

		#region Properties

		public float LineWidth 
		{
			get {return m_LineWidth;}
			// Zero or negative widths are ignored and larger ones are clamped, e.g. 25 becomes 20
			// with the default maximum; the draw rectangle and parent form refresh only once a
			// parent form exists.
			set 
			{
				if(value <= 0)
				{
					return ;
				}
				if (value > MaxLineWidth)
				{
					value = MaxLineWidth ;
				}

              

				m_LineWidth = value ;
				if(ParentFm != null)
				{
					m_DrawRect = GetDrawRect();
					ParentFm.Refresh();
				}
            }

		}

        public MyDashStyle LineStyle
        {
            get { return m_LineStyle; }
            set
            {
                m_LineStyle = value;
                Invalidate();
            }

        }

        public Color FillColor
        {
            get { return m_FillColor; }
            set
            {
                // Only a real change triggers Animation.OnResize and a repaint, so repeated
                // assignments of the same color cost nothing.
                if (m_FillColor != value)
                {
                    m_FillColor = value;
                    Animation.OnResize(this);
                    Refresh();
                }
            }
        }



		protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
		{
			// The cached bitmap is drawn only for a scaled, static shape: no fill or size
			// animation, at most one band, and that band not blinking. Bands[0] is read only
			// when a band exists.
			if(m_Bmp != null && _IsScale && !Animation.EnableFill && ! Animation.EnableSize && Bands.Count <= 1 && (Bands.Count == 0 || ! Bands[0].Blink))
			{
				pe.Graphics.DrawImage(m_Bmp, 0, 0);
			}
			base.OnPaint (pe);
		}

        public XYRatio[] PRs
        {
            get { return m_PRs; }
            set
            {
                m_PRs = value;
            }
        }


        protected override void OnResize(EventArgs e)
        {
            m_DrawRect = GetDrawRect();
            // A changed width drags the height along; otherwise a changed height drags the width,
            // so width wins when both change at once.
            if (m_Circle || m_Square)
            {
                if (OldW != this.Width)
                {
                    Height = Width;
                }
                else if (OldH != this.Height)
                {
                    Width = Height;
                }
            }
            OldW = this.Width;
            OldH = this.Height;

            base.OnResize(e);
        }

        private Rectangle GetDrawRect()
        {
            // The cast applies before the division, so it is integer halving: width 3.5 gives 3 /
            // 2 = 1, and a 100×60 control gets a 97×57 rectangle offset by 1.
            int w = (int)LineWidth / 2;
            int sw = Width - 1 - 2 * w;
            int sh = Height - 1 - 2 * w;

            Point pt = Location;
            return new Rectangle(pt.X + w, Location.Y + w, sw, sh);
        }

        public String ResourceName
        {
            get { return m_ResourceName; }
            set { m_ResourceName = value; }
        }
		#endregion

		#region MyDashStyle Enum
		public enum MyDashStyle
		{
			Solid,
			Dash,
		}
		#endregion


	}
}
