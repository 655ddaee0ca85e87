/*
 * Provides a converter for int values offering the choices 0 to 32, where entry 32 shows the
 * localized "Disable" text. The constructor fills the values before building their strings, and
 * conversions to and from string go through the base's ValueToString and StringToValue.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Globalization;
using LanguageTool;
using System.Windows.Forms;
using System.Windows.Forms.Design;
namespace DesignTimeTool
{
    /// <summary>
    /// Int类型的转换器
    /// </summary>
    public class MyIntConverter: MyBaseConverter
    {

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public MyIntConverter()
            : base()
        {
            // Each slot holds its own index, so items[32] is 32.
            items = new Object[33];
            for (int i = 0; i < items.Length; i++)
            {
                items[i] = i;
            }

            GetStrItems();
        }
        #endregion

        #region 取得所有选项的字符串

        /// <summary>
        /// 取得所有选项的字符串
        /// </summary>
        public override void GetStrItems()
        {
            base.GetStrItems();
            // Overwrites only entry 32 after the base fills the rest.
            itemStrs[32] = LangFuncs.GetString("Disable");
        }
        #endregion

        #region ConvertFromString
        /// <summary>
        /// 转换
        /// </summary>
        public object ConvertFromString(string value)
        {
            return StringToValue(value);
        }
        #endregion

        #region ConvertTo
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Null or non-int values, or other target types, fall through to the base converter.
            if ((destinationType == typeof(string)) && (value != null && value is int))
            {
                return this.ValueToString((int)value);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
        #endregion

    }
}
