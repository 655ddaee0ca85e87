/*
 * Creates native GDI font handles through coredll.dll. MyCreateFont fills a managed LOGFONT,
 * passes it to CreateFontIndirect and returns the raw handle. The handle is not released here;
 * DeleteObject is exposed so the caller can free it.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;


namespace ControlsLib
{
    public class MyLogFont
    {
        // Weight in logfont
        private const int FW_NORMAL = 400;
        private const int FW_BOLD = 700;

        /// <summary>
        /// Sequential layout keeps the fields in the native LOGFONT order, and the face name is
        /// marshalled as an inline buffer of LF_FACESIZE characters, so field order and types must
        /// not change.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public class LOGFONT
        {
            public const int LF_FACESIZE = 32;
            public int lfHeight = 0;
            public int lfWidth = 0;
            public int lfEscapement = 0;
            public int lfOrientation = 0;
            public int lfWeight = 0;
            public byte lfItalic = 0;
            public byte lfUnderline = 0;
            public byte lfStrikeOut = 0;
            public byte lfCharSet = 0;
            public byte lfOutPrecision = 0;
            public byte lfClipPrecision = 0;
            public byte lfQuality = 0;
            public byte lfPitchAndFamily = 0;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = LF_FACESIZE)]
            public string lfFaceName = null;
        };

        [DllImport("coredll.dll", EntryPoint = "CreateFontIndirect", CharSet = CharSet.Unicode)]
        public static extern IntPtr CreateFontIndirect([In, MarshalAs(UnmanagedType.LPStruct)] LOGFONT lplf);
        
        [DllImport("coredll.dll", EntryPoint = "DeleteObject")]
        public static extern bool DeleteObject(IntPtr handle);

        /// <summary>
        /// Create LogFont object and use coredll.dll API to Create a font. 
        /// Return the handle of the font.
        /// </summary>
        /// <param name="name">name of the font.</param>
        /// <param name="size">size of the font.</param>
        /// <param name="style">style of the font.</param>
        /// <returns>return font handle if success</returns>
        public static IntPtr MyCreateFont(string name, int size, FontStyle style)
        {
            // create log font
            MyLogFont.LOGFONT logFont = new MyLogFont.LOGFONT();
            logFont.lfPitchAndFamily = 32;
            // The size goes in unchanged as lfHeight, which GDI reads as cell height when positive
            // and character height when negative.
            logFont.lfHeight = size;
            logFont.lfFaceName = name;
            // Styles are compared for equality, so a combined value such as Bold | Italic matches
            // none of the branches and yields a plain normal-weight font. Bold never carries
            // italic, strikeout or underline.
            if (style == FontStyle.Bold)
            {
                logFont.lfWeight = MyLogFont.FW_BOLD;
            }
            else
            {
                logFont.lfWeight = MyLogFont.FW_NORMAL;
                // set others
                if (style == FontStyle.Italic)
                {
                    logFont.lfItalic = 1;
                }
                else if (style == FontStyle.Strikeout)
                {
                    logFont.lfStrikeOut = 1;
                }
                else if (style == FontStyle.Underline)
                {
                    logFont.lfUnderline = 1;
                }
            }
            // Create font
            IntPtr handle = MyLogFont.CreateFontIndirect(logFont);
            return handle;
        }
    }
}
