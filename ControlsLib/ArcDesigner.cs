/*
 * Designer for the Arc drawing. It records the drawn type and adds FillColor to the base drawing
 * designer's properties before that designer initializes.
 */
using System.ComponentModel;
using System.Windows.Forms.Design;

namespace ControlsLib
{
	public class ArcDesigner : DrawingDesigner
	{
		public override void Initialize(IComponent component)
		{
			m_Type = typeof(Arc);
			AddProperties(new string[1] { "FillColor" });
			base.Initialize(component);
		}

		public override SelectionRules SelectionRules
		{
			get
			{
				return base.SelectionRules;
			}
		}
	}
}
