/*
 * Paints a form's child templates into one shared screen-sized back buffer, copies the repainted
 * area to the screen, and finds the template under a touch point. The bitmaps are static fields of
 * GlobalFunctions, so every container draws through the same buffers: CreateBackBuffer and
 * CreatePopUpBackBuffer make them when missing, and DisposeBackBuffer frees them. OnPaint draws
 * templates from the last index to the first, so index 0 ends up on top, and GetHitControl tests
 * index 0 first.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using DataStore;


namespace ControlsLib
{
    /// <summary>
	/// Provides double-buffering and invalidation for a Control with transparency
	/// </summary>
	class AlphaContainer :IDisposable
    {
        #region private members

        /// <summary>
        /// The form whose ICtrls and FormControls are painted and hit-tested; both arrays are read
        /// with the same index.
        /// </summary>
        AlphaForm _afm;
        /// <summary>
        /// Set to the shared GlobalFunctions.AlphaBmp on each paint; this class does not dispose
        /// it.
        /// </summary>
        Bitmap _backBuffer;

        SolidBrush BkBr;
        #endregion

        public AlphaContainer(AlphaForm afm)
        {
            _afm = afm;
            // The shared buffers OnPaint and the lamps draw through; the first page makes them.
            CreateBackBuffer();
        }

        /// <summary>
        /// Drops only this instance's references; the shared bitmaps stay alive until
        /// DisposeBackBuffer is called.
        /// </summary>
        public void Dispose()
        {
            _afm = null;
            _backBuffer = null;
        }

        

        #region helper functions
        /// <summary>
        /// Hit testing runs only when GlobalFunctions.LCDStatus and NoDialog are both 1. Otherwise,
        /// or when no visible template contains the point, the form itself is returned. Templates
        /// are tried from index 0 upward, which matches the topmost-first order that OnPaint leaves
        /// on screen.
        /// </summary>
        public Control GetHitControl(int x, int y)
        {
            Control Ctrl;
            if (DataStore.GlobalFunctions.LCDStatus == 1 && DataStore.GlobalFunctions.NoDialog == 1)
            {
                for (int i = 0; i < _afm.ICtrls.Length; i++)
                {
                    if (_afm.ICtrls[i].Visible && _afm.ICtrls[i].HitTest(x, y))
                    {
                        Ctrl = (_afm.ICtrls[i]) as Control;
                        return Ctrl;
                    }
                }
            }
            return _afm;
        }


        /// <summary>
        /// Each popup bitmap is made only while null and sized to the primary screen, so repeat
        /// calls keep the existing ones.
        /// </summary>
        public static void CreatePopUpBackBuffer()
        {
            if (GlobalFunctions.BufBmp3 == null)
            {
                Rectangle ScreenBound = Screen.PrimaryScreen.Bounds;
                GlobalFunctions.BufBmp3 = new Bitmap(ScreenBound.Width, Screen.PrimaryScreen.Bounds.Height);
            }
            if (GlobalFunctions.BufBmp4 == null)
            {
                Rectangle ScreenBound = Screen.PrimaryScreen.Bounds;
                GlobalFunctions.BufBmp4 = new Bitmap(ScreenBound.Width, Screen.PrimaryScreen.Bounds.Height);
            }
        }

        /// <summary>
        /// Each bitmap is made only while null and sized to the primary screen, so an 800 x 480
        /// screen gives four 800 x 480 bitmaps, allocated once however often this runs.
        /// </summary>
        public static void CreateBackBuffer()
        {
            if (GlobalFunctions.BufBmp1 == null)
            {
                Rectangle ScreenBound = Screen.PrimaryScreen.Bounds;
                GlobalFunctions.BufBmp1 = new Bitmap(ScreenBound.Width, Screen.PrimaryScreen.Bounds.Height);
            }
            if (GlobalFunctions.BufBmp2 == null)
            {
                Rectangle ScreenBound = Screen.PrimaryScreen.Bounds;
                GlobalFunctions.BufBmp2 = new Bitmap(ScreenBound.Width, Screen.PrimaryScreen.Bounds.Height);
            }
            if (GlobalFunctions.AlphaBmp == null)
            {
                Rectangle ScreenBound = Screen.PrimaryScreen.Bounds;
                GlobalFunctions.AlphaBmp = new Bitmap(ScreenBound.Width, Screen.PrimaryScreen.Bounds.Height);
            }
            if (GlobalFunctions.RgnBmp == null)
            {
                Rectangle ScreenBound = Screen.PrimaryScreen.Bounds;
                GlobalFunctions.RgnBmp = new Bitmap(ScreenBound.Width, Screen.PrimaryScreen.Bounds.Height);
            }
        }
        /// <summary>
        /// Sets all six to null after freeing them, so the next create call rebuilds them;
        /// meanwhile OnPaint falls back to a plain clear.
        /// </summary>
        public static void DisposeBackBuffer()
        {
            if (GlobalFunctions.AlphaBmp != null)
            {
                GlobalFunctions.AlphaBmp.Dispose();
                GlobalFunctions.AlphaBmp = null;
            }
            if (GlobalFunctions.RgnBmp != null)
            {
                GlobalFunctions.RgnBmp.Dispose();
                GlobalFunctions.RgnBmp = null;
            }
            if (GlobalFunctions.BufBmp1 != null)
            {
                GlobalFunctions.BufBmp1.Dispose();
                GlobalFunctions.BufBmp1 = null;
            }
            if (GlobalFunctions.BufBmp2 != null)
            {
                GlobalFunctions.BufBmp2.Dispose();
                GlobalFunctions.BufBmp2 = null;
            }
            if (GlobalFunctions.BufBmp3 != null)
            {
                GlobalFunctions.BufBmp3.Dispose();
                GlobalFunctions.BufBmp3 = null;
            }
            if (GlobalFunctions.BufBmp4 != null)
            {
                GlobalFunctions.BufBmp4.Dispose();
                GlobalFunctions.BufBmp4 = null;
            }
        }

        public void OnResize(EventArgs e)
        {
        }

        private void CopyData(Control SrcCtrl, Control AlphaCtrl)
        {
            Size ParentSize = new Size(SrcCtrl.Width, SrcCtrl.Height);
            AlphaCtrl.Name = SrcCtrl.Name;
            AlphaCtrl.Location = new Point(SrcCtrl.Location.X, SrcCtrl.Location.Y);
            AlphaCtrl.Size = new Size(ParentSize.Width, ParentSize.Height);
        }

        public void OnLoad(EventArgs e)
        {
        }

        /// <summary>
        /// Repaints a portion of the alpha-blending control.
        /// </summary>
        /// <param name="e">PaintEventArg</param>
        public void OnPaint(PaintEventArgs e)
        {
            // Only the invalid rectangle is refilled with the background. Each visible template is
            // then drawn clipped to the part of its bounds inside that rectangle. A clip of
            // (0,0,100,100) and bounds of (80,80,50,50) give (80,80,20,20); a template wholly
            // outside is skipped.
            _backBuffer = GlobalFunctions.AlphaBmp;
            if (_backBuffer != null)
            {
                using (Graphics gb = Graphics.FromImage(_backBuffer))
                {
                    BkBr = GlobalFunctions.GetBrush(_afm.BackColor);
                    gb.FillRectangle(BkBr, e.ClipRectangle);
                        Region OrgRegion = new Region(Rectangle.Ceiling(gb.ClipBounds));

                    // Walks backwards so lower indices paint later and cover higher ones.
                    for (int i = _afm.ICtrls.Length - 1; i >= 0; i--)
                    {
                        ITemplate t = _afm.ICtrls[i];
                        if (t != null)
                        {
                            // Relies on FormControls[i] being the control for ICtrls[i].
                            clipRect = System.Drawing.Rectangle.Intersect(e.ClipRectangle, _afm.FormControls[i].Bounds);
                            if (!clipRect.IsEmpty)
                            {
                                gb.Clip = new System.Drawing.Region(clipRect);
                                if (t.Visible)
                                    t.DrawInternal(gb);
                            }
                        }
                    }

                        gb.Clip = OrgRegion;
                }
                // Copies the same rectangle from the buffer to the screen, so only the invalid
                // area changes.
                e.Graphics.DrawImage(_backBuffer, e.ClipRectangle, e.ClipRectangle, GraphicsUnit.Pixel);
            }
            else
            {
                e.Graphics.Clear(_afm.BackColor);
            }
        }

        /// <summary>
        /// Scratch value for OnPaint's intersection, shared by all instances.
        /// </summary>
        public static Rectangle clipRect;
        #endregion
    }
}
