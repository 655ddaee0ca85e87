using System.Collections;
using System.Drawing;

namespace NetToolKit
{
	/// <summary>
	/// One shape of a parsed symbol: type 1 is a polygon, 2 a polyline, 3 an ellipse. An ellipse
	/// keeps its left/top corner in points[0] and its width/height in points[1].
	/// </summary>
	public class Element
	{
		public int type;
		public Color fillColor = Color.Transparent;
		public Color stroke = Color.Transparent;
		public int strokeThickness;
		public bool IsFillColorUsed;
		public bool IsStrokeColorUsed;
		public ArrayList points = new ArrayList();

		public Element()
		{
		}
	}
}
