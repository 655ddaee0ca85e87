/*
 * Mutable holder for one Color, transparent unless a color is given.
 */
using System.Drawing;


namespace ControlsLib
{
	public class MyColor
	{
		private Color m_Color = Color.Transparent ;
		public MyColor()
		{

		}

		public MyColor(Color color)
		{
			m_Color = color ; 
		}
		public Color TransColor
		{
			get { return m_Color ;}
			set { m_Color = value ;}
		}
	}
}
