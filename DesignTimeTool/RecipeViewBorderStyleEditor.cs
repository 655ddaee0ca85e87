/*
 * Edits a border style property by showing a drop-down list built from a BorderStyleConverter,
 * casting the chosen index to BorderStyle, and then handing the value to the base editor.
 */
namespace DesignTimeTool
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms.Design;
    using System.Windows.Forms;
    /// <summary>
    /// 边框风格编辑器
    /// </summary>
    public class RecipeViewBorderStyleEditor : MyBaseEditor
    {
        /// <summary>
        /// 显示
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            BorderStyleConverter converter = new BorderStyleConverter(true); 

            int value1 = this.DropDownProcedure(provider, GetTypeItems(converter));
            // A negative result leaves the incoming value unchanged.
            if (value1 >= 0)
            {
                value = (BorderStyle)value1;
            }

            return base.EditValue(context, provider, value);
        }

    }
}
