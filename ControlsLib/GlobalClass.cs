using System;
using System.Drawing;
using System.Windows.Forms;

namespace ControlsLib
{
    #region GlobalClass
    /// <summary>
    /// Static helpers that find a control's page and its place on it.
    /// </summary>
    public class GlobalClass
    {
        /// <summary>
        /// The page (ScreenFm) the control lies on, or null when it lies on none.
        /// </summary>
        public static ScreenFm GetPageParent(Control ctrl)
        {
            Control c = ctrl;
            while (c != null)
            {
                ScreenFm fm = c.Parent as ScreenFm;
                if (fm != null)
                    return fm;
                // A control drawn by its page has no Parent: its page is its ParentFm.
                if (c.Parent == null && c is BcBase)
                    return ((BcBase)c).ParentFm;
                c = c.Parent;
            }
            return null;
        }

        /// <summary>
        /// The control's position on its page (the page's client coordinates).
        /// </summary>
        public static Point GetCtrlLocation(Control ctrl)
        {
            Point pt = ctrl.Location;
            Control p = ctrl.Parent;
            while (p != null && !(p is ScreenFm))
            {
                pt.Offset(p.Location);
                p = p.Parent;
            }
            return pt;
        }
    }
    #endregion
}
