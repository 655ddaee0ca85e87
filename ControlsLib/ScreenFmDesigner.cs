/*
 * After standard control-designer setup, copies GlobalLib.GlobalVal.PropGrid into
 * GlobalFunctions.PropGrid each time a screen form designer initializes.
 */
using System.ComponentModel;


using System.Windows.Forms;

using System.ComponentModel.Design;
using DesignTimeTool;
using System.Windows.Forms.Design;

namespace ControlsLib
{
    public class ScreenFmDesigner : ControlDesigner
    {

        public override void Initialize(System.ComponentModel.IComponent component)
        {
            base.Initialize(component);

           GlobalFunctions.PropGrid=GlobalLib.GlobalVal.PropGrid;
        }
    }

}
