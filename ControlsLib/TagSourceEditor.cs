/*
 * Lets a property editor pick a tag name from the shared tag list, then hands the chosen name, or
 * the value it was given, on to the base editor.
 */
using System;
using System.ComponentModel;
using DesignTimeTool;

namespace ControlsLib
{
    /// <summary>
    /// Drop-down editor that picks a tag name from GlobalFunctions.TagList.
    /// </summary>
    public class TagSourceEditor : MyBaseEditor
    {

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            int index = this.DropDownProcedure(provider, GlobalFunctions.TagList.ToArray());
            // A negative index means nothing was picked, so the value stays as it came in.
            if (index >= 0)
            {
                value = GlobalFunctions.TagList[index];
            }
            return base.EditValue(context, provider, value);
        }
    }
}
