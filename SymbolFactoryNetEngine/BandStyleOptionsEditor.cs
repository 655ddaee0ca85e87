/*
 * Opens a drop-down of BandStyleOptions entries built from a new BandStyleOptionsConverter and
 * hands the picked value on to the base editor.
 */
using System.ComponentModel;
using System;


namespace SymbolFactoryNetEngine
{
    /// <summary>
    /// BandStyleOptions 型別的編輯器（預設實作 中常用的理解成串屬性中用成串值）
	/// 實作的主要的功能在於決定值的編輯模式 (EditValue)
    /// </summary>
    public class BandStyleOptionsEditor : DesignTimeTool.MyBaseEditor
    {
        /// <summary>
        /// 建構子
        /// </summary>
        public BandStyleOptionsEditor()
        {

        }

        /// <summary>
        /// 事件處理函式，配合適當的列舉使用
        /// Part 01 + Part 02；MyFormBaseEditor
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            BandStyleOptionsConverter  converter = new BandStyleOptionsConverter();
            int result = base.DropDownProcedure(provider, base.GetTypeItems(converter));

            // The returned position is cast straight to BandStyleOptions, so position 3 becomes
            // the member whose number is 3; a negative result keeps the incoming value.
            if (result >= 0)
                value = (BandStyleOptions)result;

            return base.EditValue(context, provider, value);
        }
    }
}
