using System.Windows.Forms;

namespace Process
{
    /// <summary>
    /// Posts a press and a release to a control, as a touch on it would; the release of a button
    /// clicks it once the messages already queued have run.
    /// </summary>
    public class WinMsgAPI
    {
        public static void PostMouseDown(Control ctrl)
        {
            ctrl.Capture = true;
        }

        public static void PostMouseUp(Control ctrl)
        {
            ctrl.Capture = false;
            IButtonControl btn = ctrl as IButtonControl;
            if (btn != null)
            {
                ctrl.BeginInvoke(new MethodInvoker(btn.PerformClick));
            }
        }
    }
}
