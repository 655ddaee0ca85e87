/*
 * Base for converters that offer a fixed list of values in a dropdown. Each object in items is
 * paired with a translated label at the same index in itemStrs. A subclass sets items and then
 * calls GetStrItems. After that, the standard values come from itemStrs, and ConvertFrom maps a
 * string back to its item. ValueToString maps an item to its label, or to its plain ToString while
 * XML is being saved.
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
	//
	public class MyBaseConverter : TypeConverter
	{
		//
		// 언어팩에 있는 문자열 배열 유니코드..
		//
		public object[] items;
		public string[] itemStrs;
		public bool SymbolFactory;

		public MyBaseConverter()
		{
			   
		}

		public virtual void GetStrItems()
		{
			// Labels are built by index, so itemStrs[i] is the translation of items[i]; items must
			// be set before this runs.
			itemStrs = new string[items.Length];
			string tempStr = "";
			for(int i=0;i<itemStrs.Length; i++)
			{	
				tempStr = items[i].ToString();
				itemStrs[i] = LanguageTool.LangFuncs.GetString(tempStr);
			}
			
		}

		public object StringToValue(string value)
		{
			for(int i=0;i<itemStrs.Length; i++)
			{	
				// Matches the translated label from the dropdown or the untranslated ToString
				// written while saving.
				if(itemStrs[i]==value || items[i].ToString()==value)
					return items[i];
			}
			// Null is returned when the string matches no label and no item's ToString.
			return null;
		}
		public object IndexToValue(int index)
		{
			return items[index];
		}
		public string ValueToString(object value)
		{
			for(int i=0;i<items.Length; i++)
			{	
				// Equals compares each item by value, so a boxed BorderStyle.None passed in
				// matches the stored BorderStyle.None.
				if(value.Equals(items[i]))
				{
					if(LanguageTool.LangFuncs.SavingXml)return items[i].ToString();
					return itemStrs[i];
				}
			}
			return null;

		}

		public override bool CanConvertFrom(ITypeDescriptorContext context ,Type sourceType)
		{
			if (sourceType == typeof (string))
				return true;
			
			return base.CanConvertFrom(context,sourceType);
		}

		public override bool CanConvertTo(ITypeDescriptorContext context ,Type destinationType)
		{
			if (destinationType == typeof(string)) 
				return true;
			
			return base.CanConvertTo(context,destinationType);
		}

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;				//+버튼이 없다.
		}

		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			return new StandardValuesCollection(itemStrs);
		}

		public override object ConvertFrom(ITypeDescriptorContext context , CultureInfo culture , object value)
		{
			// Coonvert from string values
			string str = value as string;
			if (str != null)
			  { 
  				return StringToValue(str);
			  }

			return base.ConvertFrom(context,culture,value);
		}
	}
}
