/*
 * Checks that NetGeometry.RotatePoints turns a point 90 degrees about a centre, allowing one pixel
 * for rounding.
 */
using System.Drawing;
using NetToolKit;
using Xunit;

namespace HMIPanel.Tests
{
	public class NetToolKitTests
	{
		[Fact]
		public void GeometryRotatesAPointAboutTheCentre()
		{
			Point[] pts = { new Point(110, 100) };
			NetGeometry.RotatePoints(90, new Point(100, 100), ref pts);
			Assert.True(System.Math.Abs(pts[0].X - 100) <= 1);
			Assert.True(System.Math.Abs(pts[0].Y - 110) <= 1);
		}
	}
}
