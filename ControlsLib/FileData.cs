/*
 * Holds a file's contents as a byte array; FileBuf hands out and stores the array itself, not a
 * copy.
 */
using System.Windows.Forms;
namespace ControlsLib
{
    public class FileData
    {
        private byte[] _fileBuf;

        public FileData()
        {
        }
        public byte[] FileBuf
        {
            get{return _fileBuf;}
            set{_fileBuf = value;}
        }
    }
}
