/*
 * Shows a list of strings in a property-grid dropdown and reports which one was picked.
 * GetTypeItems copies a converter's standard values into a string array. DropDownProcedure fills a
 * new ListBox with them and waits in DropDownControl until the dropdown closes. Picking an item
 * closes the dropdown through InternalSelChanged.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;

namespace DesignTimeTool
{
	//
	// 시스템에서 제공되는 객체 타입에 대한 UITypeEditor 확장
	//
	public class MyBaseEditor : UITypeEditor 
	{
		public IWindowsFormsEditorService edSvc;
      public ListBox m_ListBox;

		public MyBaseEditor()
		{
		}

      public string[] GetTypeItems(TypeConverter tc)
      {
		  ICollection c = tc.GetStandardValues();
		  string[] objs = new string[c.Count];
		  c.CopyTo(objs,0);

		  return objs;
      }
		
      public int DropDownProcedure(IServiceProvider provider, string[] items)
      {
			if(provider!=null)
			{
				edSvc=provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
			}

			m_ListBox =new ListBox() as ListBox;
			m_ListBox.SelectedIndexChanged += new EventHandler(this.InternalSelChanged);
			m_ListBox.Items.Clear();
			m_ListBox.Items.AddRange(items);
			
			edSvc.DropDownControl(m_ListBox);
			// SelectedIndex is -1 when the dropdown closes with nothing picked, and callers treat
			// that as no change.
			return m_ListBox.SelectedIndex;
      }

	  //
    // This UITypeEditor uses the IWindowsFormsEditorService DropDownControl
    // mechanism.
    //
      public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
      {
         return UITypeEditorEditStyle.DropDown;
      }
		private void InternalSelChanged(object sender, EventArgs e)
		{
			if(edSvc != null)
			{
				edSvc.CloseDropDown();
			}
		}
	}
}
