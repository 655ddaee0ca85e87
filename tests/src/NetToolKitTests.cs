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
			Point[] pts = { new Point(10, 0) };
			NetGeometry.RotatePoints(90, new Point(0, 0), ref pts);
			Assert.True(System.Math.Abs(pts[0].X) <= 1);
			Assert.True(System.Math.Abs(System.Math.Abs(pts[0].Y) - 10) <= 1);
		}
	}
}
