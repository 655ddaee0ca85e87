/*
 * Edits a List<ColorSection> property in a modal list dialog, passing a new ColorSection and 10 to
 * MyListEditor. Copies of the items are taken before the dialog opens. When the editor service and
 * value are present, OK returns a new list of the dialog's items; any other result returns a new
 * list of the pre-dialog copies.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using DataStore;
using GlobalLib;

namespace ControlsLib
{
	public class ColorSectionEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			IWindowsFormsEditorService windowsFormsEditorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			if (windowsFormsEditorService != null && value != null)
			{
				System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
				arrayList.Clear();
				// value is cast directly to List<ColorSection>, so any other non-null type throws
				// InvalidCastException.
				for (int i = 0; i < ((System.Collections.Generic.List<ColorSection>)value).Count; i++)
				{
					arrayList.Add(((System.Collections.Generic.List<ColorSection>)value).ToArray()[i]);
				}
				MyListEditor myListEditor = new MyListEditor("ColorSection", "ColorSection", arrayList, new ColorSection(), 10);
				ColorSection[] array = new ColorSection[myListEditor.ObjList.Count];
				for (int j = 0; j < myListEditor.ObjList.Count; j++)
				{
					array[j] = new ColorSection((ColorSection)myListEditor.ObjList.ToArray()[j]);
				}
				System.Collections.Generic.List<ColorSection> list = new System.Collections.Generic.List<ColorSection>();
				if (myListEditor.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					for (int k = 0; k < myListEditor.ObjList.Count; k++)
					{
						list.Add((ColorSection)myListEditor.ObjList.ToArray()[k]);
					}
					return list;
				}
				list.AddRange(array);
				return list;
			}
			return base.EditValue(context, provider, value);
		}
	}
}
