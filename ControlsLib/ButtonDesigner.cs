using System.ComponentModel;

namespace ControlsLib
{
	/// <summary>
	/// Designer for the MyButton family (SecurityControl).
	/// </summary>
	public class ButtonDesigner : BcBaseDesigner
	{
		public override void Initialize(IComponent component)
		{
			m_Type = typeof(MyButton);
			base.Initialize(component);
		}
	}
}
