using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Reflection;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Text;
using System.Drawing.Text;

namespace SymbolFactoryNetEngine
{
    /// <summary>
    /// 自訂義 Band 類別 TypeConverter。 
    /// </summary>
    public class BandConverter : TypeConverter
    {
        /// <summary>
        /// Converts a Band to a grid label, or to an InstanceDescriptor so designer code can call
        /// the six-argument constructor.
        /// </summary>
        public BandConverter()
        { }


        /// <summary>
        /// 以下 2 個多載設置類別名稱在 PropertyGrid 中的顯示值。
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Answering true for InstanceDescriptor lets designer serialization emit a constructor
            // call for a Band.
            if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
                return true;
            if (destinationType == typeof(string))
                return true;
            return base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// 以下 2 個多載設置類別名稱在 PropertyGrid 中的顯示值。
        /// 在屬性表格中，除了轉換為實例化時可呼叫new,
        /// 還能轉成常用串，,在.net中有開發
        /// 此案例要求在圖形中能呼叫 LanguageTool 進行縮碼自動翻譯，故不可呼叫 Lang001("001-147")，
        /// 優點不用為每個類別維護1個索引資料庫，
        /// ConvertTo 預設實作，顯示轉換類
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) && value is Band)
            {
                Band bs = value as Band;
                Type t = typeof(Band);

                // The type order must match Band's constructor exactly. If it does not, ci is null
                // and the code falls through to the base converter.
                ConstructorInfo ci = t.GetConstructor(new Type[] { typeof(double), typeof(int), typeof(bool), 
                    typeof(BandStyleOptions), typeof(Color), typeof(string) });
                if (ci != null)
                {
                    // Argument order must follow the constructor signature above: break point, int
                    // break point, discrete value, style, colour, caption.
                    InstanceDescriptor id = new InstanceDescriptor(ci, new object[] { bs.BandBreakPoint, bs.BandIntBreakPoint, bs.DiscreteValue, 
                        bs.BandStyle, bs.BandColor, bs.BandCaption });
                    return id;
                }
            }
            else if ((destinationType == typeof(string)) && (value is Band))
                return ConvertToStringOfBand(context, culture, value, destinationType);

            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// 內部輔助呼叫 1。
        /// 設置 Band 的具體型別，進行多語言支援與語系切換
        /// </summary>
        private object ConvertToStringOfBand(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            StringBuilder sb = new StringBuilder();
            if (destinationType == typeof(string) && value is Band)
            {
                Band b = value as Band;
                if (b != null)
                {
                    string s = (value as Band).BandCaption;
                    // The caption is split into a four-character key prefix and the rest for
                    // translation, e.g. "ABCDxyz" gives "ABCD" and "xyz". A caption shorter than
                    // four characters is shown as it is, and a null caption shows as empty.
                    if (s != null && s.Length >= 4)
                        sb.Append(LanguageTool.LangFuncs.GetString(s.Substring(0, 4), s.Substring(4, s.Length - 4)));
                    else
                        sb.Append(s);
                }
            }
            // Returns an empty string when value is not a Band.
            return sb.ToString();
        }
    }
}
