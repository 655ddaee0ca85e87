/*
 * Draws a control onto its page (a ScreenFm) instead of as a window of its own, and handles its
 * mouse input from the page's events. The page or parent passes its Click, DoubleClick and mouse
 * events to handlers here. Each handler checks for a hit against CtrlRect, the control's rectangle
 * in page coordinates, and then calls a virtual Alpha* method that raises the control's own event.
 * Moving, resizing or changing a drawn property invalidates the old area of the page and calls
 * Refresh. Refresh either draws at once on the page or invalidates CtrlRect so the page redraws it
 * through DrawInternal and Draw.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Xml.Serialization;
using System.Runtime.InteropServices;  // DllImport etc

namespace ControlsLib
{
    public class AlphaControl : BcBase
    {
        /// <summary>
        /// Shared by every AlphaControl. A click, and a mouse down on a page, are passed on only to
        /// the instance held here. It is assigned outside this class.
        /// </summary>
        public static Control HitControl = null;

        private Rectangle OldBounds = new Rectangle();
        private Size OldSize = new Size();
        /// <summary>
        /// Result of the last HitTest. Click events carry no coordinates, so Parent_Click decides
        /// from the hit made by the mouse events before it.
        /// </summary>
        private bool CtrlHit = false;

        internal ScreenFm PageFm = null;
		/// <summary>
		/// The Graphics last passed to DrawInternal. It is kept after the call but not disposed
		/// here; the caller owns it.
		/// </summary>
		public Graphics alpha_gx = null;
		internal bool _visible = true;
        private bool _isalpha = true;

		/// <summary>
		/// Visibility is tracked in _visible rather than by the window. When the control is hidden,
		/// Refresh takes its invalidate branch because Visible is false, so the page repaints over
		/// the old area.
		/// </summary>
		public override bool Visible
		{
			get { return _visible; }
			set
			{
				if (_visible == value)
					return;

				_visible = value;
				Refresh();
			}
		}

		/// <summary>
		/// Left, Top, Width and Height go through the new Location and Size below. Without that,
		/// the old area would not be invalidated and CtrlRect would not follow.
		/// </summary>
		public int Left
		{
			get { return base.Left; }
			set { Location = new Point(value, Location.Y); }
		}

		public int Top
		{
			get { return base.Top; }
			set { Location = new Point(Location.X, value); }
		}

		public int Width
		{
			get { return base.Width; }
			set { Size = new Size(value, Height); }
		}

		public int Height
		{
			get { return base.Height; }
			set { Size = new Size(Width, value); }
		}

		public new Point Location
		{
			get { return base.Location; }
			set
			{
				// The page repaints the area the control is leaving. Without this, its old image
				// would stay on the page.
				OldBounds = GetBounds();
				if (ParentFm != null)
					ParentFm.Invalidate(OldBounds);

				base.Location = new Point(value.X, value.Y);
				// Its place on the page moves with it, as OnResize takes it, so it is drawn and
				// hit where it now lies.
				if (ParentFm != null)
				{
					CtrlPos = GlobalClass.GetCtrlLocation(this);
					CtrlRect = new Rectangle(CtrlPos.X, CtrlPos.Y, Width, Height);
				}
			}
		}

        public new Size Size
        {
			get { return base.Size; }
            set
            {
				// base.Size raises Resize when the size actually changes, and OnResize then
				// updates the position and refreshes. This setter only clears the old area.
				OldBounds = GetBounds();
				if (ParentFm != null)
					ParentFm.Invalidate(OldBounds);

				base.Size = new Size(value.Width, value.Height);
			}
        }

        /// <summary>
        /// Returns a new Rectangle with the same position and size as Bounds.
        /// </summary>
        public Rectangle GetBounds()
        {
            Rectangle rc = Bounds;

            return new Rectangle(rc.X, Bounds.Y, Bounds.Width, Bounds.Height);
        }

		public override string Text
		{
			get { return base.Text; }
			set
			{
				if (base.Text == value)
					return;

				// Only changes made after the properties are initialised mark the layout as
				// changed. Text set while the control is loading does not count.
				if (!IsLayoutChanged && m_PropInited)
					IsLayoutChanged = true;

				base.Text = value;
				Refresh();
			}
		}

		public override Color BackColor
		{
			get { return base.BackColor; }
			set
			{
				// SystemColors.Control is replaced with a fixed RGB before the comparison. A
				// control that already has that RGB therefore gets no Refresh when it is set to
				// SystemColors.Control.
				if (value == SystemColors.Control)
					value = Color.FromArgb(236, 233, 216);
				if (base.BackColor != value)
				{
					base.BackColor = value;
					Refresh();
				}
			}
		}

		/// <summary>
		/// Marks the instance as page-drawn. Setting IsAlpha here also sets ControlVisible to
		/// false.
		/// </summary>
		public AlphaControl()
		{
			_IsAlphaControl = true;
			IsAlpha = true;
		}

		/// <summary>
		/// ControlVisible is always kept as the opposite of IsAlpha.
		/// </summary>
		public override bool IsAlpha
		{
			get { return _isalpha; }
			set
			{
				_isalpha = value;
				ControlVisible = !_isalpha;
			}
		}

        /// <summary>
        /// With no page, nothing happens. Immediate drawing needs m_DirectDraw, a non-transparent
        /// BackColor and Visible, and is not used for MyPicture. Every other case invalidates
        /// CtrlRect for a later page paint.
        /// </summary>
        public override void Refresh()
        {
            if (ParentFm != null)
            {
                if ((m_DirectDraw) && (BackColor != Color.Transparent) && Visible && !(this is MyPicture))
                {
                    Graphics gx = ParentFm.CreateGraphics();
                    // An empty CtrlRect means no place on the page has been taken yet, so nothing
                    // is drawn.
                    if (!CtrlRect.IsEmpty)
                        Draw(gx);

                    gx.Dispose();
                }
                else
                {
					ParentFm.Invalidate(CtrlRect);
                }
            }
        }

        /// <summary>
        /// CtrlRect.Contains excludes the right and bottom edges. For CtrlRect (10,20,50,30), the
        /// point (30,25) hits, while (60,25) misses because 10+50 is outside.
        /// </summary>
        public override bool HitTest(int x, int y)
        {
            CtrlHit = CtrlRect.Contains(x, y);
            // The shared flag is only set true here, never cleared.
            if(CtrlHit)
                GlobalFunctions.HitTest = true;
            return CtrlHit;
        }

        /// <summary>
        /// The page is looked up only while ParentFm is unset. Each new Parent has its mouse and
        /// click events hooked so it can forward them.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);

			if (ParentFm == null)
			{
				ParentFm = GlobalClass.GetPageParent(this);
				if (ParentFm != null)
					ParentFm.OnActivated += new ScreenFm.ActivateDelegate(ParentFm_OnActivated);
			}

			if (Parent == null)
				return;

			Parent.Click += new EventHandler(Parent_Click);
			Parent.DoubleClick += new EventHandler(Parent_DoubleClick);
			Parent.MouseDown += new MouseEventHandler(Parent_MouseDown);
			Parent.MouseUp += new MouseEventHandler(Parent_MouseUp);
			Parent.MouseMove += new MouseEventHandler(Parent_MouseMove);
        }

        /// <summary>
        /// For controls placed straight on a page. The event subscriptions below use ParentFm
        /// without a null check, so it must be set by then.
        /// </summary>
        public override void SetParent(ScreenFm Fm)
        {
            if(ParentFm == null)
            {
                ParentFm = Fm;
				if (ParentFm != null)
					ParentFm.OnActivated += new ScreenFm.ActivateDelegate(ParentFm_OnActivated);
            }

            // A control drawn by its page has no Parent, so OnResize found no page before now:
            // its place on the page is taken here.
            CtrlPos = GlobalClass.GetCtrlLocation(this);
            CtrlRect = new Rectangle(CtrlPos.X, CtrlPos.Y, Width, Height);

            // Initialize runs only after CtrlPos and CtrlRect are set, so it sees the control's
            // place on the page.
            Initialize();

            ParentFm.Click += new EventHandler(Parent_Click);
            ParentFm.DoubleClick += new EventHandler(Parent_DoubleClick);
            ParentFm.MouseDown += new MouseEventHandler(Parent_MouseDown);
            ParentFm.MouseUp += new MouseEventHandler(Parent_MouseUp);
            ParentFm.MouseMove += new MouseEventHandler(Parent_MouseMove);
        }

		/// <summary>
		/// Lets the control update again once its page is active.
		/// </summary>
		private void ParentFm_OnActivated()
		{
			CanUpdate = true;
		}

        private void Parent_Click(object sender, EventArgs e)
        {
            // Needs CtrlHit from the preceding mouse event and needs this control to be the shared
            // HitControl.
            if (GlobalFunctions.ShutDownFlag || !Visible || !Enabled || !CtrlHit)
                return;

            if(HitControl == this)
                AlphaClick(this, e);
        }

        /// <summary>
        /// A double click is handled exactly as a single click.
        /// </summary>
        private void Parent_DoubleClick(object sender, EventArgs e)
        {
            Parent_Click(sender, e);
        }

        /// <summary>
        /// Unlike the other handlers, this one does not check ShutDownFlag. Its HitTest call also
        /// refreshes CtrlHit, which the next click relies on.
        /// </summary>
        private void Parent_MouseMove(object sender, MouseEventArgs e)
        {
            if (!Visible || !Enabled || !HitTest(e.X, e.Y))
                return;
            AlphaMouseMove(this, e);
        }

        private void Parent_MouseUp(object sender, MouseEventArgs e)
        {
            if (GlobalFunctions.ShutDownFlag || !Visible || !Enabled || !HitTest(e.X, e.Y))
                return;
            AlphaMouseUp(this, e);
        }

        private void Parent_MouseDown(object sender, MouseEventArgs e)
        {
            if (GlobalFunctions.ShutDownFlag || !Visible || !Enabled || !HitTest(e.X, e.Y))
                return;

            // On a page, only HitControl gets the mouse down, so overlapping controls do not all
            // react. Under another parent, any control that is hit gets it.
            if (ParentIsFm() &&(this != HitControl))
                return;

            AlphaMouseDown(this, e);
        }

        /// <summary>
        /// The Alpha* methods are virtual entry points that raise the control's standard event.
        /// Subclasses can override them to intercept page input.
        /// </summary>
        internal virtual void AlphaClick(object sender, EventArgs e)
        {
            OnClick(e);
        }

        internal virtual void AlphaMouseDown(object sender, MouseEventArgs e)
        {
            OnMouseDown(e);
        }

        internal virtual void AlphaMouseUp(object sender, MouseEventArgs e)
        {
            OnMouseUp(e);
        }

        internal virtual void AlphaMouseMove(object sender, MouseEventArgs e)
        {
            OnMouseMove(e);
        }

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);

			// The position is updated before Refresh so the redraw uses the new CtrlRect.
			UpdatePosition();
			Refresh();
		}

		/// <summary>
		/// Called when the page paints. Drawing is skipped while hidden, but gx is still stored.
		/// </summary>
		public override void DrawInternal(Graphics gx)
		{
			if (_visible)
				Draw(gx);

			alpha_gx = gx;

			// When bound, which means ValueTagIdx is zero or more, the current tag value is copied
			// into OldValue after drawing.
			if (ValueTagIdx >= 0)
				OldValue = GlobalFunctions.Tags[ValueTagIdx].ValueDouble;
		}

		/// <summary>
		/// Empty here. Subclasses paint into gx at CtrlRect, which is in page coordinates, not
		/// client coordinates.
		/// </summary>
		public virtual void Draw(Graphics gx)
		{
		}
    }
}
