/*
 * Shows the BlinkModeOptions entries in a drop-down built from a new converter and passes the
 * chosen value on to the base editor.
 */
using System.ComponentModel;
using System;


namespace SymbolFactoryNetEngine
{
    /// <summary>
    /// BlinkModeOptions 型別的編輯器（預設實作 中常用的理解成串屬性中用成串值）
	/// 實作的主要的功能在於決定值的編輯模式 (EditValue)
    /// </summary>
    public class BlinkModeOptionsEditor : DesignTimeTool.MyBaseEditor
    {
        /// <summary>
        /// 建構子
        /// </summary>
        public BlinkModeOptionsEditor()
        {

        }

        /// <summary>
        /// 事件處理函式，配合適當的列舉使用
        /// Part 01 + Part 02；MyFormBaseEditor
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            BlinkModeOptionsConverter converter = new BlinkModeOptionsConverter();
            int result = base.DropDownProcedure(provider, base.GetTypeItems(converter));

            // The position is narrowed to short and then cast to BlinkModeOptions, so position 1
            // becomes the member numbered 1; a negative result leaves value as passed in.
            if (result >= 0)
                value = (BlinkModeOptions)(short)result;

            return base.EditValue(context, provider, value);
        }
    }
}
