using System.ComponentModel;
using System.Windows.Forms;
using DataStore;
using GlobalLib;

namespace ControlsLib
{
	/// <summary>
	/// Designer for TestCtrl (TCtrl).
	/// </summary>
	public class TestCtrlDesigner : BcBaseDesigner
	{
		/// <summary>
		/// Designer for TCtrl. It sets m_Type only after base.Initialize returns, so m_Type does
		/// not yet name TCtrl while that call runs.
		/// </summary>
		public override void Initialize(IComponent component)
		{
			base.Initialize(component);
			m_Type = typeof(TCtrl);
		}
	}
}
