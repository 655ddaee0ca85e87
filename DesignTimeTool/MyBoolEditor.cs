/*
 * Drops down the translated true/false labels and sets the value from the picked row, leaving it
 * unchanged when nothing is picked.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;

namespace DesignTimeTool
{
	//
	// 시스템에서 제공되는 객체 타입에 대한 UITypeEditor 확장
	//
	public class MyBoolEditor : MyBaseEditor
	{
		public MyBoolEditor()
		{
		}

		 public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		 {
			MyBoolConverter bsc = new MyBoolConverter();
			
			int result = DropDownProcedure(provider,GetTypeItems(bsc));
			if(result >= 0)	// 선택이 될 경우
			{
				// Row 0 is true and row 1 is false, the same order as the converter's items.
				value = (result==0?true:false);
			}
			return base.EditValue(context,provider,value);
		 }
	}
}
