using System;
using System.Windows.Forms;

namespace ControlsLib
{
    /// <summary>
    /// The ListView inside MyListView. Its MouseDown is a plain EventHandler
    /// (MyListView.listview1_MouseDown takes no mouse data).
    /// </summary>
    public class MyCustomListView : ListView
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
