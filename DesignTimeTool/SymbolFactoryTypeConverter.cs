/*
 * Derives the dropdown converter and only sets the SymbolFactory flag to true.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using LanguageTool;


namespace DesignTimeTool
{
	public class SymbolFactoryTypeConverter : MyBaseConverter
	{
		public SymbolFactoryTypeConverter()
		{
			SymbolFactory = true;
		}
	}
	
}
