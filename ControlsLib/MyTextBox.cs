using System;
using System.Windows.Forms;

namespace ControlsLib
{
    /// <summary>
    /// The edit box a ControlsLib.TextBox lays over itself while typing. Its MouseDown is a plain
    /// EventHandler (TextBox.TextBox1_MouseDown takes no mouse data).
    /// </summary>
    public class MyTextBox : System.Windows.Forms.TextBox
    {
        public new event EventHandler MouseDown;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (MouseDown != null)
                MouseDown(this, e);
        }
    }
}
