/*
 * Wraps a native call that reports the length of a media file, and turns the native result into
 * whole units by dividing it by 1000.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;

namespace ControlsLib
{
    /// <summary>
    /// native media function library을 이용한다
    /// </summary>
    public class MediaFunctions
    {
        [DllImport("NativeTool.dll", CharSet = CharSet.Unicode)]
        private static extern int Get_MediaLength([MarshalAs(UnmanagedType.LPWStr)] String FileName);

        public static int GetMediaLength(string FileName)
        {
            // A missing file returns 0 without calling the native library.
            if (!File.Exists(FileName))
                return 0;

            // Integer division truncates, so a native result of 2999 yields 2.
            return Get_MediaLength(FileName) / 1000;
        }
    }
}
