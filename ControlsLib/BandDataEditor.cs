/*
 * Edits a List<BandData> property in a modal list dialog. The items are placed in an ArrayList for
 * the dialog, and copies are made before the dialog opens. On OK the dialog's items are returned
 * and the copies go to GlobalFunctions.DisposeBmp. Otherwise the original and edited items have
 * their bitmaps disposed and the copies are returned instead. Either dialog result returns a new
 * list, not the one passed in.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace ControlsLib
{
	public class BandEditor : UITypeEditor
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
				System.Collections.Generic.List<BandData> list = value as System.Collections.Generic.List<BandData>;
				if (list == null)
				{
					return base.EditValue(context, provider, value);
				}
				System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
				arrayList.Clear();
				for (int i = 0; i < ((System.Collections.Generic.List<BandData>)value).Count; i++)
				{
					BandData bandData = ((System.Collections.Generic.List<BandData>)value)[i];
					// Each original BandData gets the ArrayList as its HostList before the dialog
					// opens, so the caller's objects are changed even when the dialog is
					// cancelled.
					bandData.HostList = arrayList;
					arrayList.Add(bandData);
				}
				// The limit passed to the dialog is 2 when the edited instance is a BcBase whose
				// ControlType is "Digital", and 32 otherwise.
				int paraLimitCount = ((!(context.Instance is BcBase bcBase) || !(bcBase.ControlType == "Digital")) ? 32 : 2);
				BandData bandData2 = new BandData();
				// Throws if context.Instance is not a BcBase.
				bandData2.InitBmpCtrl((BcBase)context.Instance);
				MyListEditor myListEditor = new MyListEditor("Band", "Band", arrayList, bandData2, paraLimitCount);
				System.Collections.Generic.List<BandData> list2 = new System.Collections.Generic.List<BandData>();
				// The copies are taken before ShowDialog, so they hold the pre-edit state and
				// serve as the result on any outcome other than OK.
				BandData[] array = new BandData[myListEditor.ObjList.Count];
				for (int j = 0; j < myListEditor.ObjList.Count; j++)
				{
					array[j] = new BandData((BandData)myListEditor.ObjList.ToArray()[j]);
				}
				if (myListEditor.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					for (int k = 0; k < myListEditor.ObjList.Count; k++)
					{
						list2.Add((BandData)myListEditor.ObjList.ToArray()[k]);
					}
					GlobalLib.GlobalFunctions.DisposeBmp(array);
					return list2;
				}
				if (array.Length > 0)
				{
					// Each assignment passes a property its current value, so only what those
					// setters do as a side effect on array[0] has any effect.
					array[0].BitmapFile = array[0].BitmapFile;
					array[0].Rotate = array[0].Rotate;
					array[0].Flip = array[0].Flip;
				}
				GlobalLib.GlobalFunctions.DisposeBmp(list);
				for (int l = 0; l < myListEditor.ObjList.Count; l++)
				{
					((BandData)myListEditor.ObjList.ToArray()[l]).DisposeBmp();
				}
				list2.AddRange(array);
				return list2;
			}
			return base.EditValue(context, provider, value);
		}
	}
}
