using System;
using System.Windows.Forms;

namespace ControlsLib
{
    /// <summary>
    /// Picks the picture file of a band.
    /// </summary>
    public class BitmapFileEditor
    {
        /// <summary>
        /// Returns the chosen file, or "" when the dialog is cancelled.
        /// </summary>
        public static string GetBitmapFile(BandData bd)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "Bitmap|*.bmp;*.jpg;*.gif;*.png|*.*|*.*";
                dlg.FileName = bd.BitmapFile;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    return dlg.FileName;
                }
            }
            return "";
        }
    }
}
