/*
 * Supplies the BorderStyle choices for a property-grid dropdown, leaving out Fixed3D when the
 * control is round. Init fills the inherited items array and builds the translated labels.
 * ConvertTo turns a BorderStyle into its label, and every other request goes to the base
 * converter.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;

using LanguageTool;

namespace DesignTimeTool
{
	//
	// 시스템에서 제공되는 객체 타입에 대한 TypeConvert 확장
	// 보더 스타일(System.Windows.Forms.BorderStyle)의 value를 원형 여부에 따라 다르게 드랍다운에서 보여준다.
	//
	public class BorderStyleConverter : MyBaseConverter
	{
		public BorderStyleConverter()
		{
			Init(false);
		}
		public BorderStyleConverter(bool IsCircle)
		{
			Init(IsCircle);
		}
		public void Init(bool IsCircle)
		{
			//
			// 원형 여부에 따라 다르게 나타나도록...
			//
			if(IsCircle)
			{
			   items = new object[] { BorderStyle.None, BorderStyle.FixedSingle };
			}
			else
			{
			   items = new object[] { BorderStyle.None, BorderStyle.FixedSingle, BorderStyle.Fixed3D };
			}
		   
			// GetStrItems has to run after items is set, because it sizes itemStrs from items.
			GetStrItems();
		}
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture,object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value != null && value is BorderStyle)
			{
				return ValueToString((BorderStyle)value);
			}
			else
			{
				return base.ConvertTo(context,culture,value,destinationType);
			}
		}
	}
}
