/*
 * Offers the BlinkSpeedOptions entries in a drop-down built from a new converter and passes the
 * picked value on to the base editor.
 */
using System.ComponentModel;
using System;


namespace SymbolFactoryNetEngine
{
    /// <summary>
    /// BlinkSpeedOptions 型別的編輯器（預設實作 中常用的理解成串屬性中用成串值）
	/// 實作的主要的功能在於決定值的編輯模式 (EditValue)
    /// </summary>
    public class BlinkSpeedOptionsEditor : DesignTimeTool.MyBaseEditor
    {
        /// <summary>
        /// 建構子
        /// </summary>
        public BlinkSpeedOptionsEditor()
        {

        }

        /// <summary>
        /// 事件處理函式，配合適當的列舉使用
        /// Part 01 + Part 02；MyFormBaseEditor
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            BlinkSpeedOptionsConverter converter = new BlinkSpeedOptionsConverter();
            int result = base.DropDownProcedure(provider, base.GetTypeItems(converter));

            // The position is mapped back through the same converter's IndexToValue rather than
            // cast, so the stored value need not equal the position number; a negative result
            // leaves value unchanged.
            if (result >= 0)
                value = converter.IndexToValue(result);

            return base.EditValue(context, provider, value);
        }
    }
}
