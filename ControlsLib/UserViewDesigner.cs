/*
 * Keeps UserView's UserIdWidth and SecurityLevelWidth in step with the widths of listView1's two
 * columns at design time. Each update is reported to the component change service so the designer
 * records the change.
 */
using System.Windows.Forms;

using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.ComponentModel;

using DesignTimeTool;
using DataStore;
using GlobalLib;

namespace ControlsLib
{
	public class UserViewDesigner : BcBaseDesigner
	{

		private UserView uv;
		private IComponentChangeService CmpChgService;

		public override void Initialize(IComponent component)
		{
			m_Type = typeof(UserView);
			base.Initialize(component);

			CmpChgService = GetService(typeof(IComponentChangeService)) as IComponentChangeService;
			uv = component as UserView;
			uv.listView1.ColumnWidthChanged += listView1_ColumnWidthChanged;
		}

		private void listView1_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
		{
			// Widths are copied only when there are exactly two columns: the first goes to
			// UserIdWidth and the second to SecurityLevelWidth.
			if (uv.listView1.Columns.Count == 2) {
				uv.UserIdWidth = uv.listView1.Columns[0].Width;
				uv.SecurityLevelWidth = uv.listView1.Columns[1].Width;
				CmpChgService.OnComponentChanged(uv, null, null, null);
			}
		}
	}

}
