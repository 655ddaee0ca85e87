/*
 * Draws one-pixel lines straight onto a Graphics object's device context through native GDI calls,
 * in XOR raster mode, so drawing the same line a second time restores the pixels beneath it. Each
 * drawing method takes the HDC from the Graphics, creates and selects a solid pen and switches to
 * XOR. It then draws, restores copy mode, reselects the previous pen, deletes its own pen and
 * releases the HDC. While the HDC is held, the Graphics object must not be used for other drawing.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace ControlsLib
{
    public class MyGdi
    {
        /// <summary>
        /// Matches the native POINT layout of two ints and is passed by reference to MoveToEx.
        /// </summary>
        public struct POINTAPI
        {
            public int x;
            public int y;
        }

        #region Win32 API Function
        private const Int32 NULL_BRUSH = 5;
        private const Int32 NULL_PEN = 8;

        /// <summary>
        /// Raster operation modes for SetROP2. XORPEN combines pen and screen colors by exclusive
        /// or, and COPYPEN paints the pen color as is.
        /// </summary>
        private const int R2_NOT = 6;
        private const int R2_XORPEN = 7;
        private const int R2_NOTXORPEN = 10;
        private const int R2_COPYPEN = 13;

        private const int PS_DOT = 2;
        private const int PS_DASH = 1;
        private const int PS_SOLID = 0;
        private const int HS_HORIZONTAL = 0;
        private const int HS_VERTICAL = 1;
        private const int HS_FDIAGONAL = 2;
        private const int HS_BDIAGONAL = 3;
        private const int HS_CROSS = 4;
        private const int HS_DIAGCROSS = 5;

        [DllImport("coredll.DLL")]
        public static extern int SetROP2(IntPtr hDC, int nDrawMode);

        [DllImport("coredll.dll")]
        public static extern Boolean MoveToEx(IntPtr hDC, int x, int y, ref POINTAPI lpPoint);

        [DllImport("coredll.dll")]
        public static extern Boolean LineTo(IntPtr hDC, int x, int y);

        [DllImport("coredll.dll")]
        public static extern Boolean Rectangle(IntPtr hDC, int xLeft, int yTop, int xRight, int yBottom);

        [DllImport("coredll.dll")]
        public static extern Boolean Ellipse(IntPtr hDC, int xLeft, int yTop, int xRight, int yBottom);

        [DllImport("coredll.dll")]
        public static extern IntPtr CreatePen(int nPenStyle, int nWidth, int crColor);

        [DllImport("coredll.dll")]
        public static extern IntPtr CreateSolidBrush(int crColor);

        [DllImport("coredll.dll")]
        public static extern IntPtr CreateHatchBrush(int nHatchStyle,int crColor);

        [DllImport("coredll.dll")]
        public static extern IntPtr GetStockObject(int stockObject);

        [DllImport("coredll.dll")]
        public static extern IntPtr SelectObject(IntPtr hDC,IntPtr hObject);

        [DllImport("coredll.dll")]
        public static extern Boolean DeleteObject(IntPtr hObject);

        #endregion Win32 API Function

        /// <summary>
        /// Packs the channels into a Win32 COLORREF with red in the low byte, e.g. makeColor(255,
        /// 0, 0) = 0x0000FF and makeColor(0, 0, 255) = 0xFF0000. Channels are not range-checked, so
        /// a value over 255 spills into the next byte.
        /// </summary>
        public static int makeColor(int red, int green, int blue) { return (blue * 0x10000 + green * 0x100 + red); }

        /// <summary>
        /// Draws a full-height vertical line at Pt.X or a full-width horizontal line at Pt.Y, with
        /// Pt measured from the top-left corner of rect. For example, rect at (10, 20) sized 100x50
        /// with Pt.X = 30 and Direct = 0 draws from (40, 20) to (40, 70).
        /// </summary>
        public static void DrawCursor(Point Pt, Rectangle rect, Color cl, Graphics g, int Direct)
        {
            IntPtr hdc = g.GetHdc();
            IntPtr hPen;
            IntPtr hPenOld;
            POINTAPI spt;
            POINTAPI ept;

            hPen = MyGdi.CreatePen(PS_SOLID,1,MyGdi.makeColor(cl.R,cl.G,cl.B));
            hPenOld = MyGdi.SelectObject(hdc,hPen);

            // In XOR mode the color you see depends on the background, and a second identical draw
            // restores the original pixels.
            MyGdi.SetROP2(hdc,R2_XORPEN);

            // Only Direction.X gives a vertical line. Any other value, Direction.Y included, gives
            // a horizontal line.
            if (Direct == (int)Direction.X) // vertical (Y)
            {
                spt.x = rect.Left + Pt.X;
                spt.y = rect.Top;
                ept.x = rect.Left + Pt.X;
                ept.y = rect.Bottom;
            }
            else
            {
                spt.x = rect.Left;
                spt.y = rect.Top + Pt.Y;
                ept.x = rect.Right;
                ept.y = rect.Top + Pt.Y;
            }
            // MoveToEx writes the previous current position into its last argument, which
            // overwrites spt. The coordinates have already been passed by value, so the move is
            // not affected.
            MyGdi.MoveToEx(hdc, spt.x, spt.y, ref spt);
            MyGdi.LineTo(hdc, ept.x, ept.y);

            // Copy mode and the old pen are restored before the new pen is deleted, because a pen
            // that is still selected into a DC should not be deleted.
            MyGdi.SetROP2(hdc,R2_COPYPEN);
            MyGdi.SelectObject(hdc,hPenOld);
            MyGdi.DeleteObject(hPen);
            g.ReleaseHdc(hdc);
        }

        /// <summary>
        /// Draws a single white XOR line between two absolute points, such as a caret from (5, 2)
        /// to (5, 14). XOR with white inverts every pixel it covers, so repeating the call erases
        /// the line.
        /// </summary>
        public static void DrawTextCursor(Point Ps, Point Pe, Graphics g)
        {
            Color cl = Color.White;
            IntPtr hdc = g.GetHdc();
            IntPtr hPen;
            IntPtr hPenOld;
            MyGdi.POINTAPI spt;
            MyGdi.POINTAPI ept;

            hPen = MyGdi.CreatePen(PS_SOLID, 1, MyGdi.makeColor(cl.R,cl.G ,cl.B));
            hPenOld = MyGdi.SelectObject(hdc, hPen);

            MyGdi.SetROP2(hdc, R2_XORPEN);

            spt.x = Ps.X; spt.y = Ps.Y;
            ept.x = Pe.X; ept.y = Pe.Y;
            MyGdi.MoveToEx(hdc, spt.x, spt.y, ref spt);
            MyGdi.LineTo(hdc, ept.x, ept.y);

            MyGdi.SetROP2(hdc, R2_COPYPEN);
            MyGdi.SelectObject(hdc, hPenOld);
            MyGdi.DeleteObject(hPen);
            g.ReleaseHdc(hdc);
        }
    }
}
