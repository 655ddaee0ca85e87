using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Xml;

namespace NetToolKit
{
	/// <summary>
	/// Reads the XAML subset the symbols use: a Canvas with Width and Height holding Polygon and
	/// Polyline (Points, Fill, Stroke, StrokeThickness) and Ellipse (Canvas.Left, Canvas.Top,
	/// Width, Height, Fill, Stroke, StrokeThickness) elements. Colours are names or #hex.
	/// The markup is read in order, so the elements read before a markup error are kept.
	/// </summary>
	public class NetXamlParser
	{
		private const int PolygonType = 1;
		private const int PolylineType = 2;
		private const int EllipseType = 3;

		public Size canvasSize = new Size(0, 0);
		private ArrayList elementList = new ArrayList();

		public NetXamlParser()
		{
		}

		public NetXamlParser(string xaml)
		{
			if (xaml == null)
			{
				return;
			}
			XmlReader reader = XmlReader.Create(new StringReader(xaml));
			try
			{
				while (reader.Read())
				{
					if (reader.NodeType != XmlNodeType.Element)
					{
						continue;
					}
					switch (reader.LocalName)
					{
						case "Canvas":
							canvasSize = new Size(ReadInt(reader, "Width"), ReadInt(reader, "Height"));
							break;
						case "Polygon":
							elementList.Add(ReadShape(reader, PolygonType));
							break;
						case "Polyline":
							elementList.Add(ReadShape(reader, PolylineType));
							break;
						case "Ellipse":
							elementList.Add(ReadShape(reader, EllipseType));
							break;
					}
				}
			}
			catch (XmlException)
			{
			}
			reader.Close();
		}

		public ArrayList ElementList
		{
			get
			{
				return elementList;
			}
			set
			{
				elementList = value;
			}
		}

		/// <summary>
		/// Copies the canvas size and every element with its own point list, so recolouring the
		/// copy leaves this parser's elements as they are.
		/// </summary>
		public NetXamlParser GetClone()
		{
			NetXamlParser clone = new NetXamlParser();
			clone.canvasSize = canvasSize;
			if (elementList == null)
			{
				clone.elementList = null;
				return clone;
			}
			for (int i = 0; i < elementList.Count; i++)
			{
				Element source = (Element)elementList[i];
				Element element = new Element();
				element.type = source.type;
				element.fillColor = source.fillColor;
				element.stroke = source.stroke;
				element.strokeThickness = source.strokeThickness;
				element.IsFillColorUsed = source.IsFillColorUsed;
				element.IsStrokeColorUsed = source.IsStrokeColorUsed;
				element.points = source.points == null ? null : new ArrayList(source.points);
				clone.elementList.Add(element);
			}
			return clone;
		}

		private static Element ReadShape(XmlReader reader, int type)
		{
			Element element = new Element();
			element.type = type;
			string fill = reader.GetAttribute("Fill");
			if (fill != null)
			{
				element.fillColor = ReadColor(fill);
				element.IsFillColorUsed = true;
			}
			string stroke = reader.GetAttribute("Stroke");
			if (stroke != null)
			{
				element.stroke = ReadColor(stroke);
				element.IsStrokeColorUsed = true;
			}
			element.strokeThickness = ReadInt(reader, "StrokeThickness");
			if (type == EllipseType)
			{
				element.points.Add(new Point(ReadInt(reader, "Canvas.Left"), ReadInt(reader, "Canvas.Top")));
				element.points.Add(new Point(ReadInt(reader, "Width"), ReadInt(reader, "Height")));
			}
			else
			{
				string points = reader.GetAttribute("Points");
				if (points != null)
				{
					string[] pairs = points.Split(new char[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
					for (int i = 0; i < pairs.Length; i++)
					{
						string[] xy = pairs[i].Split(',');
						if (xy.Length == 2)
						{
							element.points.Add(new Point(ToInt(xy[0]), ToInt(xy[1])));
						}
					}
				}
			}
			return element;
		}

		private static int ReadInt(XmlReader reader, string name)
		{
			string value = reader.GetAttribute(name);
			if (value == null)
			{
				return 0;
			}
			return ToInt(value);
		}

		private static int ToInt(string value)
		{
			double d;
			if (!Double.TryParse(value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out d))
			{
				return 0;
			}
			return (int)Math.Round(d);
		}

		/// <summary>
		/// "#RRGGBB", "#AARRGGBB", "#RGB" or a colour name such as "LightBlue".
		/// </summary>
		private static Color ReadColor(string value)
		{
			value = value.Trim();
			if (value.StartsWith("#"))
			{
				string hex = value.Substring(1);
				if (hex.Length == 3)
				{
					hex = new string(new char[] { hex[0], hex[0], hex[1], hex[1], hex[2], hex[2] });
				}
				int argb;
				if (!Int32.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out argb))
				{
					return Color.Transparent;
				}
				if (hex.Length == 6)
				{
					return Color.FromArgb(255, Color.FromArgb(argb));
				}
				return Color.FromArgb(argb);
			}
			Color named = Color.FromName(value);
			if (!named.IsKnownColor)
			{
				return Color.Transparent;
			}
			return Color.FromArgb(named.ToArgb());
		}
	}
}
