using System.Windows.Forms;
using System.IO;

namespace NetToolKit
{
	/// <summary>
	/// Misc set of file functions
	/// </summary>
	public class NetFile
	{
		public NetFile()
		{
		}
        /// <summary>
        /// Splits path into drive, directory, filename, and extension.
        /// </summary>
        /// <param name="sPath">Path to be split.</param>
        /// <param name="refDrive">Return parameter holding drive.</param>
        /// <param name="refDir">Return parameter holding directory.</param>
        /// <param name="refFname">Return parameter holding file name.</param>
        /// <param name="refExt">Return parameter holding extension.</param>
        public static void SplitPath(string sPath, ref string refDrive, ref string refDir, ref string refFname, ref string refExt)
		{
			// Each part is taken from the whole path separately, so refDir still includes the root
			// and refFname still includes the extension.
			refDrive = Path.GetPathRoot(sPath);
			refDir = Path.GetDirectoryName(sPath);
			refFname = Path.GetFileName(sPath);
			// The extension keeps its leading dot, e.g. ".txt", and is empty when the name has
			// none.
			refExt = Path.GetExtension(sPath);
		}
	}
}
