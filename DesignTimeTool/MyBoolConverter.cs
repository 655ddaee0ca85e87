/*
 * Offers true and false in a dropdown with translated labels, and turns a bool into its label
 * through the base lookup.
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
	// 트루/펄스 값을 드랍다운에서 보여준다.
	//
	public class MyBoolConverter : MyBaseConverter
	{
		public MyBoolConverter()
		{
			items = new object[] {true,false};
		    GetStrItems();
		}
		public object ConvertFromString(string value)
		{
			// Any string other than the label of the first item, true, gives false.
			return itemStrs[0] == value ? true : false;
		}
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture,object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value != null && value is bool)
			{
				return ValueToString((bool)value);
			}
			return base.ConvertTo(context,culture,value,destinationType);
		}
	}
}
