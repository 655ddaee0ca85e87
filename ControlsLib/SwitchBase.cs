/*
 * Base for two-state switch widgets whose state follows where the user presses. A left click that
 * passes CheckSecurity sets Checked from the pressed half of the control and writes the tag
 * through WriteTag. Dragging with the mouse captured keeps updating Checked but writes nothing.
 * Checked repaints and raises CheckedChanged only on an actual change, and fValue exposes it as a
 * number for the binding.
 */
using System;
using System.Windows.Forms;


namespace ControlsLib
{
    public abstract class SwitchBase : Widget
    {
        public bool Checked
        {
            get
            {
                return this._checked;
            }
            set
            {
                if (this._checked != value)
                {
                    this._checked = value;
                    base.Invalidate();
                    this.OnCheckedChanged(new EventArgs());
                }
            }
        }

        public double fValue
        {
            get
            {
                // Checked is returned as a numeric bit through the binding's SetBitValue, the pair
                // of the GetBitValue that UpdateBinding reads with.
                return _TagBinding.SetBitValue(Checked);
            }
            set
            {
                // Any nonzero number, negative included, means checked.
                Checked = !(value == 0);
            }
        }

        private Orientation orientation = Orientation.Vertical;
        public Orientation Orientation
        {
            get
            {
                return this.orientation;
            }
            set
            {
                if (value != this.orientation)
                {
                    this.orientation = value;
                    this.InvalidateStatic();
                }
            }
        }
        /// <summary>
        /// IsCheckedPoint reads the secondary coordinate, so a vertical switch splits into top and
        /// bottom halves and a horizontal one into left and right.
        /// </summary>
        protected Direction Direction
        {
            get
            {
                if (this.Orientation == Orientation.Horizontal)
                {
                    return Direction.Y;
                }
                else
                {
                    return Direction.X;
                }
            }
        }

        private bool reverse;
        public bool Reverse
        {
            get
            {
                return this.reverse;
            }
            set
            {
                if (value != this.reverse)
                {
                    this.reverse = value;
                    this.InvalidateStatic();
                }
            }
        }


        public event EventHandler CheckedChanged;
        /// <summary>
        /// Called by the Checked setter after the new value is stored, so handlers see the updated
        /// state.
        /// </summary>
        protected virtual void OnCheckedChanged(EventArgs e)
        {
            if (this.CheckedChanged != null)
                this.CheckedChanged(this, e);
        }

        protected virtual bool IsCheckedPoint(int x, int y)
        {
            // The first half along the secondary axis means checked. Reverse swaps the halves by
            // flipping the comparison. A control drawn by its page gets the page's coordinates.
            if (IsAlpha)
            {
                x -= CtrlPos.X;
                y -= CtrlPos.Y;
            }
            // A vertical switch whose WorkRectangle is 40 high checks at y 10 (10 < 20) and
            // unchecks at y 30; Reverse inverts both results.
            if (new Vector(x, y).GetSecondaryValue(this.Direction) < new Vector(this.WorkRectangle.Width, this.WorkRectangle.Height).GetSecondaryValue(this.Direction) / 2 != this.Reverse)
                return true;
            else
                return false;
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            if (mevent.Button == MouseButtons.Left && CheckSecurity())
            {
                this.Checked = IsCheckedPoint(mevent.X, mevent.Y);
                // The tag is written once, on the press; the drag in OnMouseMove only changes
                // Checked.
                WriteTag();
            }
            base.OnMouseDown(mevent);
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (this.Capture && CheckSecurity())
            {
                this.Checked = IsCheckedPoint(e.X, e.Y);
            }
            base.OnMouseMove(e);
        }

        protected SwitchBase()
            : base()
        {
        }

        private bool _checked;
        /// <summary>
        /// The state a new switch starts in (Toggle sets false).
        /// </summary>
        public bool V_Def = false;
    }
}
