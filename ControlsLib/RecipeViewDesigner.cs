/*
 * Design-time setup for RecipeView: it hands the control the global recipe data set list and
 * recipe node. It also copies listView1's two column widths into ElementWidth and ValueWidth
 * whenever a column is resized.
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
	public class RecipeViewDesigner : BcBaseDesigner
	{

		private RecipeView rv;
		private IComponentChangeService CmpChgService;

		public override void Initialize(IComponent component)
		{
			CmpChgService = GetService(typeof(IComponentChangeService)) as IComponentChangeService;
			rv = component as RecipeView;
			// This setup is skipped when the component is not a RecipeView; m_Type and base
			// initialization still run.
			if (rv != null) {
				rv.DesignTimeDataSetLst = GlobalLib.GlobalVal.RecipeDataSetList;
				rv.RecipeNode = GlobalLib.GlobalVal.RecipeNode;
				rv.listView1.ColumnWidthChanged += listView1_ColumnWidthChanged;
			}
			m_Type = typeof(RecipeView);
			base.Initialize(component);
		}

		private void listView1_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
		{
			// Widths are copied only when the list has exactly two columns.
			if (rv.listView1.Columns.Count == 2) {
				rv.ElementWidth = rv.listView1.Columns[0].Width;
				rv.ValueWidth = rv.listView1.Columns[1].Width;
			}
		}
	}

}
