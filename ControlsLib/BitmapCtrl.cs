/*
 * Loads and paints a control's picture, either a single bitmap shared through a static path cache
 * or a multi-frame animation stepped by a timer. Setting CeBitmapFile reads the frame count from
 * HostBand, so HostBand must be set first; for several frames it loads per-frame delays and frame
 * bytes into memory streams and starts the timer. PageActive creates or fetches the Bitmap and
 * restarts the timer, and PageDeactive stops it and may release the bitmap when memory is low.
 * OnPaint and DrawBmp route to DrawAll, which chooses a colour-keyed or plain DrawImage.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.Runtime.InteropServices;
using NetToolKit;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using DataStore;

namespace ControlsLib
{
    public class BitmapCtrl:IDisposable
    {
        /// <summary>
        /// Parallel static lists shared by every instance: the same index holds a still picture's
        /// file path and its loaded Bitmap, so controls showing one file share one Bitmap.
        /// </summary>
        static List<string> BmpFiles = new List<string>();
        static List<Bitmap> Bmps = new List<Bitmap>();

        BcBase Ctrl;
        public BandData HostBand;

        public int FrameCnt;
        MemoryStream[] GifMs;
        Bitmap[] GifBmps;

        bool IsCircle;

        string m_BmpFile = "";

        string m_CeBmpFile = "";
        int BmpIdx = -1;
        int FrameIdx = 0;
        bool CanAnimate = false;

        Timer GifTimer;
        int[] Delays;

        byte[] m_RgnData = null;

        MyColor m_TransColor = new MyColor(Color.Transparent);
        bool m_Transparent = false;
        PictureBox.ImageLayouts m_ImgLayout;
        Bitmap MyBitmap = null;
        Rectangle DestRect;

        public struct MEMORYSTATUS
        {
            public UInt32 dwLength;
            public UInt32 dwMemoryLoad;
            public UInt32 dwTotalPhys;
            public UInt32 dwAvailPhys;
            public UInt32 dwTotalPageFile;
            public UInt32 dwAvailPageFile;
            public UInt32 dwTotalVirtual;
            public UInt32 dwAvailVirtual;
        }
        /// <summary>
        /// CoreDll.dll is the Windows CE system library.
        /// </summary>
        [DllImport("CoreDll.dll")]
        public static extern void GlobalMemoryStatus(ref MEMORYSTATUS lpBuffer);

        public BitmapCtrl(BcBase Ctrl)
        { this.Ctrl = Ctrl; }

        public string BitmapFile
        {
            get { return m_BmpFile; }
            set { m_BmpFile = value; }
        }

        /// <summary>
        /// A FrameCnt of 0 on HostBand is treated as a single frame. An empty name returns before
        /// anything is loaded, and a still picture loads nothing here but waits for PageActive.
        /// </summary>
        public string CeBitmapFile
        {
            get { return m_CeBmpFile; }
            set
            {
                m_CeBmpFile = value;
                if (m_CeBmpFile == "")
                { return; }
                byte[] buffer = null;
                FrameCnt = HostBand.FrameCnt;
                if (FrameCnt == 0)
                { FrameCnt = 1; }
                CanAnimate = FrameCnt > 1;
                if (CanAnimate)    // Animate gif file
                {
                    // The delay table holds one 32-bit value per frame, scaled by 10 into timer
                    // milliseconds, so a stored 5 gives 50 ms. It must hold at least 4 bytes per
                    // frame, and a missing table or a zero entry falls back to 100 ms.
                    byte[] DelayData = ResourceManager.LoadResource(ResourceManager.ResourceFolder, "Picture", m_CeBmpFile, "DelayData", typeof(byte[])) as byte[];
                    Delays = new int[FrameCnt];
                    for (int i = 0; i < FrameCnt; i++)
                    {
                        if (DelayData != null)
                        { Delays[i] = BitConverter.ToInt32(DelayData, i * 4) * 10; }
                        if (Delays[i] == 0)
                        { Delays[i] = 100; }
                    }
                } 
                if (CanAnimate)
                {
                    GifMs = new MemoryStream[FrameCnt];
                    string ResName = "BmpFile";
                    // Frames come from resources named BmpFile0, BmpFile1 and so on; a missing
                    // frame leaves a null stream that PageActive and the timer skip.
                    for (int j = 0; j < FrameCnt; j++)
                    {
                        if (FrameCnt > 1)
                        { ResName = "BmpFile" + j.ToString(); }
                        buffer = ResourceManager.LoadResource(ResourceManager.ResourceFolder, "Picture", m_CeBmpFile, ResName, typeof(byte[])) as byte[];
                        if (buffer != null)
                        {
                            GifMs[j] = new MemoryStream(buffer);
                        }
                    }
                    if ((this.Ctrl as LampBase)!=null && (this.Ctrl as LampBase).Circle)
                    {
                        IsCircle = true;
                        GifBmps = new Bitmap[FrameCnt];
                    }
                }

                if (CanAnimate)
                {
                    // Timer resolves to the Windows Forms timer here, so Tick runs on the UI
                    // thread and can draw on the form directly; the first frame waits Delays[0].
                    GifTimer = new Timer();
                    GifTimer.Interval = Delays[0];
                    GifTimer.Tick += new EventHandler(GifTimer_Tick);
                    GifTimer.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Loads only if no bitmap is held: the current animation frame is decoded from its stream,
        /// while a still picture comes through the static cache from ResourceFolder, a separator,
        /// the name and _BmpFile. A missing file leaves MyBitmap null, so painting draws nothing
        /// and the next call tries again.
        /// </summary>
        public void PageActive()
        {
            if (MyBitmap == null)
            {
                if (CanAnimate && GifMs != null)
                {
                    if (GifMs[FrameIdx] != null)
                    { MyBitmap = new Bitmap(GifMs[FrameIdx]); }
                }
                else
                {
                    StringBuilder sBmpFile = new StringBuilder(ResourceManager.ResourceFolder);
                    sBmpFile.Append(Path.DirectorySeparatorChar);
                    sBmpFile.Append(m_CeBmpFile);
                    sBmpFile.Append("_BmpFile");

                    if (!(BmpFiles.Contains(sBmpFile.ToString())))
                    {
                        if (File.Exists(sBmpFile.ToString()))
                        {
                            MyBitmap = new Bitmap(sBmpFile.ToString());
                            BmpFiles.Add(sBmpFile.ToString());
                            Bmps.Add(MyBitmap);
                        }
                    }
                    else
                    {
                        // A cache hit hands back the same Bitmap instance that other controls may
                        // already be drawing.
                        BmpIdx = BmpFiles.IndexOf(sBmpFile.ToString());
                        MyBitmap = Bmps[BmpIdx];
                    }
                }
            }
            if (GifTimer != null)
            { GifTimer.Enabled = true; }
        }

        /// <summary>
        /// Stops animation. When less than 20% of physical memory is free, it also drops the bitmap
        /// from the shared cache, disposing it only for an animated picture, so the next PageActive
        /// reloads it. Another control still holding the same cached Bitmap can keep using it.
        /// </summary>
        public void PageDeactive()
        {
            if (GifTimer != null)
            { GifTimer.Enabled = false; }
            if (AvailableRam() < 0.2 && MyBitmap != null)
            {
                // The lookup is by reference. Animation frames are never put in the cache, so for
                // them the index is −1 and only the dispose below applies.
                BmpIdx = Bmps.IndexOf(MyBitmap);
                if (BmpIdx >=0)
                {
                    Bmps.RemoveAt(BmpIdx);
                    BmpFiles.RemoveAt(BmpIdx);
                }
                if (CanAnimate)
                { MyBitmap.Dispose(); }
                MyBitmap = null;
            }
        }

        /// <summary>
        /// Returns free physical memory as a fraction of the total; 12 MB free of 64 MB gives
        /// 0.1875, below PageDeactive's 0.2 limit.
        /// </summary>
        private double AvailableRam()
        {
            MEMORYSTATUS memStatus = new MEMORYSTATUS();
            GlobalMemoryStatus(ref memStatus);
            return (double)memStatus.dwAvailPhys / (double)memStatus.dwTotalPhys;
        }

        public bool Transparent
        {
            get { return m_Transparent; }
            set { m_Transparent = value; }
        }

        public MyColor TransparentColor
        {
            get { return m_TransColor; }
            set { m_TransColor = value; }
        }

        public PictureBox.ImageLayouts ImageLayout
        {
            get { return m_ImgLayout; }
            set { m_ImgLayout = value; }
        }

        /// <summary>
        /// A Transparent BackColor is permanently replaced with the parent form's colour, even when
        /// there is no bitmap, so ParentFm must be set here.
        /// </summary>
        public void OnPaint(Graphics g)
        {
            if (Ctrl.BackColor == Color.Transparent)
            { Ctrl.BackColor = Ctrl.ParentFm.BackColor; }
            if (MyBitmap == null)
            { return; }
            DrawAll(g, MyBitmap);
        }

        private void DrawAll(Graphics g, Bitmap bmp)
        {
            // Default key colour; the platform and registry check below switches it to another
            // fixed value.
            Color TransColor = Color.FromArgb(8, 8, 8);
            if (GlobalFunctions.GetPlatformType() == "SMDKC100" &&
                DataStore.GlobalFunctions.GetRegistryValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\BC\\StartUp", "Version", 0) == 0)
            { TransColor = Color.FromArgb(10, 10, 10); }
            // A BitmapFile ending exactly in .wmf, with case counting, is scaled to CtrlRect with
            // the default key and ignores ImageLayout and the transparency settings.
            if (Path.GetExtension(BitmapFile) == ".wmf")
            {
                DrawTransparentImage(bmp, Ctrl.CtrlRect, g, TransColor);
            }
            else
            {
                DestRect = GetDestRect();
                // Keying by the Transparent setting applies only to a single-frame picture; a
                // TransparentColor of Color.Transparent means the default key is used.
                if (Transparent && FrameCnt == 1)
                {
                    Color tColor;
                    tColor = TransparentColor.TransColor;
                    if (TransparentColor.TransColor == Color.Transparent)
                    { tColor = TransColor; }
                    DrawTransparentImage(bmp, DestRect, g, tColor);
                }
                else
                {
                    // Otherwise a transparent band background keys out the default colour for a
                    // single frame, and a circular lamp keys out RegionKeyColor. Everything else
                    // draws the whole bitmap unkeyed.
                    if (HostBand.BackColor == Color.Transparent && FrameCnt == 1)
                    { DrawTransparentImage(bmp, DestRect, g, TransColor); }
                    else if ((this.Ctrl as LampBase) != null && (this.Ctrl as LampBase).Circle)
                    {
                        DrawTransparentImage(bmp, DestRect, g, NetToolKit.GlobalFunctions.RegionKeyColor);
                    }
                    else
                    { g.DrawImage(bmp, DestRect, new Rectangle(0, 0, bmp.Width, bmp.Height), GraphicsUnit.Pixel); }
                }
            }
        }

        public void DrawBmp(Graphics g)
        {
            if (MyBitmap == null)
            { return; }
            DrawAll(g, MyBitmap);
        }

        public void UpdateRegion()
        {
           
        }

        public static void DrawTransparentImage(Bitmap bmp, Rectangle destRect, Graphics g)
        {
            // Set the transparent color to be the upper-left pixel.
            DrawTransparentImage(bmp, destRect, g, bmp.GetPixel(0, 0));
        }

        /// <summary>
        /// Giving SetColorKey the same low and high colour makes exactly that one colour
        /// transparent, and the whole bitmap is scaled into destRect.
        /// </summary>
        public static void DrawTransparentImage(Bitmap bmp, Rectangle destRect, Graphics g, Color transparencyColor)
        {
            ImageAttributes image_attributes = new ImageAttributes();
            image_attributes.SetColorKey(transparencyColor, transparencyColor);
            g.DrawImage((Image)bmp, destRect, 0, 0, bmp.Width, bmp.Height, GraphicsUnit.Pixel, image_attributes);
        }

        public static void DrawTransparentImage(Bitmap bmp, Rectangle destRect, Rectangle srcRect, Graphics g, Color transparencyColor)
        {

            ImageAttributes image_attributes = new ImageAttributes();
            image_attributes.SetColorKey(transparencyColor, transparencyColor);

            g.DrawImage((Image)bmp, destRect, srcRect.Left, srcRect.Top, srcRect.Width, srcRect.Height, GraphicsUnit.Pixel, image_attributes);
        }

        /// <summary>
        /// Stretch fills the client area, and Center places the bitmap at natural size in the
        /// middle, with negative offsets when the bitmap is larger. Any other layout uses natural
        /// size at the top-left. A lamp border then insets the rectangle, and CtrlPos shifts it
        /// into parent coordinates. Example: a 100×60 control, an 80×40 bitmap, Center and
        /// FixedSingle give (11, 11, 78, 38) before the shift.
        /// </summary>
        private Rectangle GetDestRect()
        {
            Rectangle DestRect;
            if (ImageLayout == PictureBox.ImageLayouts.Stretch)
            {
                DestRect = Ctrl.ClientRectangle;
            }
            else
            {
                int xST=0, yST=0;
                if (ImageLayout == PictureBox.ImageLayouts.Center)
                {
                    xST = (Ctrl.Width - MyBitmap.Width) / 2;
                    yST = (Ctrl.Height - MyBitmap.Height) / 2;
                }
                DestRect = new Rectangle(xST, yST, MyBitmap.Width, MyBitmap.Height);

            }
            if ((this.Ctrl  as LampBase)!=null && (this.Ctrl as LampBase).BorderStyle == BorderStyle.FixedSingle)
            {
                DestRect = new Rectangle(DestRect.Left + 1, DestRect.Top + 1, DestRect.Width - 2, DestRect.Height - 2);
            }
            else if ((this.Ctrl  as LampBase)!=null && (this.Ctrl as LampBase).BorderStyle == BorderStyle.Fixed3D)
            {
                DestRect = new Rectangle(DestRect.Left + 2, DestRect.Top + 2, DestRect.Width - 4, DestRect.Height - 4);
            }

            DestRect.Offset(Ctrl.CtrlPos.X, Ctrl.CtrlPos.Y);

            return DestRect;
        }

        /// <summary>
        /// Replaces the previous frame's bitmap with a fresh decode of the current frame and draws
        /// the control onto the parent form with IsDrawingGif set around DrawInternal. Only then
        /// does it set the interval to this frame's delay and advance, wrapping so that three
        /// frames cycle 0, 1, 2, 0.
        /// </summary>
        private void GifTimer_Tick(object sender, EventArgs e)
        {
            if (GifMs[FrameIdx] != null)
            {
                if (MyBitmap != null)
                { MyBitmap.Dispose(); }
                MyBitmap = new Bitmap(GifMs[FrameIdx]);
            }
            Graphics g = Ctrl.ParentFm.CreateGraphics();
            Ctrl.IsDrawingGif = true;
            Ctrl.DrawInternal(g);
            Ctrl.IsDrawingGif = false;
            g.Dispose();
            GifTimer.Interval = Delays[FrameIdx];
            FrameIdx += 1;
            if (FrameIdx >= FrameCnt)
            { FrameIdx = 0; }
        }

        /// <summary>
        /// Pausing and resuming do nothing for a still picture, which has no timer.
        /// </summary>
        public void PauseGif()
        {
            if (CanAnimate)
            {
                GifTimer.Enabled = false;
            }
        }

        public void ResumeGif()
        {
            if (CanAnimate)
            {
                GifTimer.Enabled = true;
            }
        }

        #region IDisposable 成員

        /// <summary>
        /// Closes the frame streams, unhooks and disposes the timer, and disposes the current
        /// bitmap. A still bitmap held in the shared cache is not disposed here, and its cache
        /// entry stays in place.
        /// </summary>
        public void Dispose()
        {
            if (GifMs!=null)
            {
                for (int i = 0; i < GifMs.Length; i++)
                {
                    if (GifMs[i]!=null)
                    {
                        GifMs[i].Close();
                        GifMs[i] = null;
                    }
                }
                GifMs = null;
            }
            if (GifTimer !=null)
            {
                GifTimer.Tick-=new EventHandler(GifTimer_Tick);
                GifTimer.Dispose();
                GifTimer = null;
            }
            if (MyBitmap!=null)
            { if (CanAnimate) { MyBitmap.Dispose(); } MyBitmap = null; }
        }

        #endregion
    }
}
