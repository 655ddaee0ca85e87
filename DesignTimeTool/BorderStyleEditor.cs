using System;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;

namespace DesignTimeTool
{
	//
	// 시스템에서 제공되는 객체 타입에 대한 UITypeEditor 확장
	//
	public class BorderStyleEditor : MyBaseEditor
	{
		public BorderStyleEditor()
		{
		}

		 public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		 {
			
			 // 이프 컨텍스트에 대한 Instance를 디내믹 레퍼런스를 이용하여 검사한다.

			 Type IC = context.Instance.GetType();
			// The instance is probed by name, so any component with a bool Circle property (the lamps) gets
			// the round choices.
			PropertyInfo PT = IC.GetProperty("Circle");
			bool IsCircle=false;
			if(PT!=null)
			{
				object PV=PT.GetValue(context.Instance,null);
				if(PV is bool)
				{
					IsCircle=(bool)PV;
				}
			}
			
            // BorderStyleConverter Object를 생성하고 Items.
			BorderStyleConverter bsc = new BorderStyleConverter(IsCircle);

			// A negative index means the list closed without a pick, leaving the value unchanged.
			int result = DropDownProcedure(provider,GetTypeItems(bsc));
			if(result >= 0)	// 선택이 될 경우
			{
				// The index is cast straight to BorderStyle, which relies on the list order
				// matching the enum's numeric values.
				value = (BorderStyle)result;
			}
			return base.EditValue(context,provider,value);
		 }
	       
	}
}
