using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace GlobalLib
{
	/// <summary>
	/// Values the design-time tool shares with the controls' designers and the config dialog.
	/// </summary>
	public static class GlobalVal
	{
		// The tool's property grid; ScreenFmDesigner hands it on to ControlsLib.GlobalFunctions.
		public static PropertyGrid PropGrid;
		// The project's recipes, shown by RecipeView at design time.
		public static List<DataSet> RecipeDataSetList = new List<DataSet>();
		public static TreeNode RecipeNode;
		// Characters a control's Name may not hold (TextBoxCtrl).
		public static char[] NotUsedForName = new char[] { ' ', '.', '\\', '/', ':', '*', '?', '"', '<', '>', '|' };
		// Font of the tool's dialogs (ConfigDlg).
		public static Font EnviromentFont = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
	}
}
