/*
 * Reads and changes a ListView's native state by sending list-view messages and window style calls
 * to the control's handle. Every method is static and takes the control, so its handle must
 * already exist. The header rectangle is read into one static RECT.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace ControlsLib
{
    /// <summary>
    /// Matches the native RECT layout that GetWindowRect fills. Right and Bottom are the far edges,
    /// so the width is Right - Left.
    /// </summary>
    public struct RECT
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }

    public class MyListViewAPI
    {
        /// <summary>
        /// The index passed to Get/SetWindowLong to reach the window style bits.
        /// </summary>
        const int GWL_STYLE = (-16);

        const int WS_VSCROLL = 0x200000;
        const int WS_HSCROLL = 0x100000;

        const int WM_VSCROLL = 0x0115;
        const int SB_BOTTOM = 7;
        /// <summary>
        /// List-view message numbers are offsets from LVM_FIRST; for example, LVM_GETTOPINDEX is
        /// 0x1000 + 39 = 0x1027.
        /// </summary>
        const int LVM_FIRST = 0x1000;
        const int LVM_GETITEMRECT = LVM_FIRST + 14;
        const int LVM_GETHEADER = LVM_FIRST + 31;
        const int LVM_GETTOPINDEX = (LVM_FIRST + 39);
        const int LVM_GETCOUNTPERPAGE = LVM_FIRST + 40;

        [DllImport("coredll.dll")]
        private static extern IntPtr SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        /// <summary>
        /// Shared by every call to GetHeaderRect, and overwritten by each one.
        /// </summary>
        private static RECT rc = new RECT();

        [DllImport("coredll.dll")]
        private static extern bool GetWindowRect(IntPtr hwnd, out RECT lpRect);

        [DllImport("coredll.dll", CharSet = CharSet.Auto)]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, uint dwNewLong);

        [DllImport("coredll.dll", CharSet = CharSet.Auto)]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        /// <summary>
        /// Asks the list view for its header control's handle, then reads that header's screen
        /// rectangle into rc if the call succeeds.
        /// </summary>
        public static void GetHeaderRect(ListView lv)
        {
            IntPtr headerHwnd = SendMessage(lv.Handle, LVM_GETHEADER, 0, 0);
            if (GetWindowRect(headerHwnd, out rc))
            {
                int height = rc.Bottom - rc.Top;
                int width = rc.Right - rc.Left;
            }
        }

        /// <summary>
        /// Returns the number of items that fit fully in the visible area, as the control reports
        /// it.
        /// </summary>
        public static int GetCountPerPage(ListView lv)
        {
            return (int)SendMessage(lv.Handle, LVM_GETCOUNTPERPAGE, 0, 0);
        }

        /// <summary>
        /// Returns the index of the first visible item, for example 0 when the list is scrolled to
        /// the top.
        /// </summary>
        public static int GetTopVisibleIndex(ListView lv)
        {
            return (int)SendMessage(lv.Handle, LVM_GETTOPINDEX, 0, 0);
        }

        public static void DisableScrollBar(ListView lv)
        {
            int nStyle = 0;

            nStyle = GetWindowLong(lv.Handle, GWL_STYLE);
            // Clears only the WS_VSCROLL bit and writes the other bits back unchanged, e.g. a
            // style of 0x00300000 becomes 0x00100000.
            SetWindowLong(lv.Handle, GWL_STYLE, (uint)(nStyle & ~(WS_VSCROLL)));
            nStyle = GetWindowLong(lv.Handle, GWL_STYLE);
        }
    }
}
