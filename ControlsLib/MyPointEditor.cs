/*
 * Edits a List<MyPoint> property in a modal list dialog, seeded with a MyPoint(0, 0) template and
 * 0 as the last MyListEditor argument. Items are copied before the dialog opens. OK returns a new
 * list of the dialog's items; another result returns a new list of the pre-dialog copies.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace ControlsLib
{
	internal class MyPointEditor : UITypeEditor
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
				// value is cast directly to List<MyPoint>, so any other non-null type throws
				// InvalidCastException.
				for (int i = 0; i < ((System.Collections.Generic.List<MyPoint>)value).Count; i++)
				{
					arrayList.Add(((System.Collections.Generic.List<MyPoint>)value).ToArray()[i]);
				}
				MyListEditor myListEditor = new MyListEditor("Point", "Point", arrayList, new MyPoint(0, 0), 0);
				MyPoint[] array = new MyPoint[myListEditor.ObjList.Count];
				for (int j = 0; j < myListEditor.ObjList.Count; j++)
				{
					array[j] = new MyPoint((MyPoint)myListEditor.ObjList.ToArray()[j]);
				}
				System.Collections.Generic.List<MyPoint> list = new System.Collections.Generic.List<MyPoint>();
				if (myListEditor.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					for (int k = 0; k < myListEditor.ObjList.Count; k++)
					{
						list.Add((MyPoint)myListEditor.ObjList.ToArray()[k]);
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
