/*
 * A drawing control, derived from BcDrawingBase, that takes two endpoints and a Direction.
 * Painting is split into the Draw override and a public DrawLine.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ControlsLib
{
    public class Line : BcDrawingBase
    {
        #region Constructor/Destructor
        public Line()
        {
        }
        #endregion Constructor/Destructor

        #region Properties
        /// <summary>
        /// Point1 and Point2 are write-only endpoints, and Direction is write-only as well.
        /// </summary>
        public Point Point1
        {
            set { }
        }

        public Point Point2
        {
            set { }
        }

        public Direction Direction
        {
            set { }
        }

        #endregion

        #region Paint/Drawing Routine

        /// <summary>
        /// Runs the base painting first.
        /// </summary>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        /// <summary>
        /// Overrides the BcDrawingBase drawing hook, which receives the target Graphics.
        /// </summary>
        public override void Draw(Graphics e)
        {
        }

        /// <summary>
        /// A public line-drawing routine that callers can invoke with their own Graphics.
        /// </summary>
        public void DrawLine(Graphics graphics)
        {
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
        }

        #endregion Paint/Drawing Routine

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        #endregion

    }
}
