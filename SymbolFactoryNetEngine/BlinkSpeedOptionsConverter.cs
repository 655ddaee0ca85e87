/*
 * Lists the three BlinkSpeedOptions values for the property grid and converts such a value to its
 * display string, passing any other request to the shared base converter.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Drawing.Text;

namespace SymbolFactoryNetEngine
{
    /// <summary>
    /// BlinkSpeedOptionsConverter，BlinkSpeed 的類型轉換
    /// （預設實作 中常用的理解成串屬性中用成串值）
    /// 
    /// 
    /// 
    /// 
    /// 標準用法
    /// 1.	函數中宣告結構；
    /// 2.	在下拉表格中加入第一欄
    /// 3.	在下拉表格中加入第二欄，
    /// </summary>
    public class BlinkSpeedOptionsConverter : DesignTimeTool.SymbolFactoryTypeConverter
    {
        /// <summary>
        /// 建構子
        /// </summary>
        public BlinkSpeedOptionsConverter()
        {
            //初始化列舉類型
            items = new object[]{ BlinkSpeedOptions.Fast_400,
            BlinkSpeedOptions.Medium_800,
            BlinkSpeedOptions.Slow_1200};
            // GetStrItems is called only after items is filled, so anything it builds sees these
            // three entries in this order.
            base.GetStrItems();

        }

        /// <summary>
        /// 將傳入之類別轉變成想要的
        /// 預設實作 中實作，GetConvertedStr
        /// Note in 20060912
        /// </summary>        
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // A string target with a boxed BlinkSpeedOptions takes this path; a null value or a
            // plain number fails the tests and goes to the base.
            if (destinationType == typeof(string) && value != null && value is BlinkSpeedOptions)
            {
                return ValueToString((BlinkSpeedOptions)value);
            }
            //如無法作適當轉換，則調用父類別的實作
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
