/*
 * Designer for the Ellipse drawing. It sets m_Type to Ellipse before the base drawing designer
 * initializes.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using DataStore;
using GlobalLib;

namespace ControlsLib
{
	public class EllipseDesigner : DrawingDesigner
	{
		public override void Initialize(System.ComponentModel.IComponent component)
		{
			m_Type = typeof(Ellipse);
			base.Initialize(component);
		}
	}
}
