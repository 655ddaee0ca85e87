using System;
using System.Windows.Forms.Design;

namespace ControlsLib
{
	/// <summary>
	/// Base of the ControlsLib designers: m_Type names the type of control each one designs.
	/// </summary>
	public class BcBaseDesigner : ControlDesigner
	{
		protected Type m_Type;
	}
}
