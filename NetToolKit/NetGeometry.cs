using System.Drawing.Drawing2D;
using System.Drawing;

namespace NetToolKit
{
	/// <summary>
	/// Contains access functions for moving points around
	/// </summary>
	public class NetGeometry
	{
		public NetGeometry()
		{
		}
		
        /// <summary>
        /// Stretches a list of points within sourceRectangle to fit within destinationRectangle.
        /// </summary>
        /// <param name="sourceRectangle">The source bounding rectangle.  Points must be inside.</param>
        /// <param name="destinationRectangle">The destination bounding rectangle.</param>
        /// <param name="points">The list of points</param>
        public void StretchPoints(System.Drawing.Rectangle sourceRectangle, System.Drawing.Rectangle destinationRectangle, ref System.Drawing.Point[] points)
        {
            if (points == null || points.Length == 0)
                return;
            int nSourceWidth = sourceRectangle.Width;
            int nSourceHeight = sourceRectangle.Height;
            int nDestWidth = destinationRectangle.Width;
            int nDestHeight = destinationRectangle.Height;
            //Need points to be laid out in terms of the source rectangle.
            for (int i = 0; i < points.Length; i++)
            {
                // Points on the left or top edge map exactly to the destination's left or top;
                // points on the right or bottom edge map to the last pixel inside it, one less
                // than Right or Bottom.
                if (points[i].X == sourceRectangle.Left)
                    points[i].X = destinationRectangle.Left;
                else if (points[i].X == sourceRectangle.Right)
                    points[i].X = destinationRectangle.Right - 1;
                else
                    points[i].X = destinationRectangle.Left + (int)((nDestWidth * (points[i].X - sourceRectangle.Left)) / nSourceWidth);
                if (points[i].Y == sourceRectangle.Top)
                    points[i].Y = destinationRectangle.Top;
                else if (points[i].Y == sourceRectangle.Bottom)
                    points[i].Y = destinationRectangle.Bottom - 1;
                else
                    points[i].Y = destinationRectangle.Top + (int)((nDestHeight * (points[i].Y - sourceRectangle.Top)) / nSourceHeight);
            }
        }
        /// <summary>
        /// Rotates given points around the given center point.
        /// </summary>
        /// <param name="angle">The angle to rotate (Matrix.Rotate: clockwise angle in degrees)</param>
        /// <param name="center">Center of rotation.</param>
        /// <param name="points">list of points to rotate</param>
        public static void RotatePoints(int angle, Point center, ref Point[] points)
        {
            Matrix m = new Matrix();
            m.RotateAt(angle, center);
            // The points are changed in the array itself.
            m.TransformPoints(points);
        }
	}
}
