using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Drawing.Imaging;

namespace NetToolKit
{
    /// <summary>
    /// Provides methods for converting string to byte array and vice versa.
    /// </summary>
    public class NetString
    {
        public NetString()
        {
        }
        public static byte[] StringToByteArray(string source)
        {
            byte[] bytes = new byte[source.Length];
            // ASCII encoding yields one byte per char, so the array length matches the string
            // length; chars outside ASCII become '?'.
            System.Text.Encoding.ASCII.GetBytes(source.ToCharArray(), 0, source.Length, bytes, 0);
            return bytes;
        }
        /// <summary>
        /// Converts a byte array into a string
        /// </summary>
        /// <param name="bytes">Bytes to convert</param>
        /// <returns>A string or null if the array is null</returns>
        public static string ByteArrayToString(byte[] bytes)
        {
            if (bytes == null)
            {
                return null;
            }
            else
            {
                System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();
                return enc.GetString(bytes);
            }
        }
        /// <summary>
        /// Appends a backslash (the directory separator of the system it runs on) to the end of a string
        /// </summary>
        /// <param name="sPath">string to add backslash</param>
        public static string AppendBackslash(string sPath)
        {
            // Null and empty input are returned unchanged, with no backslash added.
            if (sPath == null || sPath.Length == 0)
            {
                return sPath;
            }
            if (sPath.EndsWith("\\") || sPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                return sPath;
            }
            // Padding to one more char appends exactly one separator.
            sPath = sPath.PadRight(sPath.Length + 1, Path.DirectorySeparatorChar);
            return sPath;
        }
        /// <summary>
        /// Returns only the last subdirectory from a path
        /// </summary>
        /// <param name="path">The path to scan</param>
        public static string GetLastDirectoryName(string path)
        {
            string dirName=string.Empty;
            string fullPath;
            try
            {
                // Used only to reject paths Path.GetFullPath cannot resolve; the result is never
                // used to build the name, which comes from the path as passed.
                fullPath = Path.GetFullPath(path);
            }
            catch
            {
                return dirName;
            }
            if (fullPath == string.Empty)
            {
                return dirName;
            }
            // A backslash or the system's own directory separator ends a directory name.
            char[] separators = ("\\" + Path.DirectorySeparatorChar).ToCharArray();
            if (path.EndsWith("\\") || path.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                //remove the backslash at the end
                path = path.TrimEnd(separators);
            }
            int pos = path.LastIndexOfAny(separators);
            // Keeps only the text after the last backslash; when there is none, pos is -1 and the
            // whole trimmed path is returned, e.g. "C:\Tools\Bin\" becomes "C:\Tools\Bin" and
            // gives "Bin".
            dirName = path.Remove(0, pos + 1);
            return dirName;
        }
        /// <summary>
        /// Reverse's a string
        /// </summary>
        /// <param name="source">The string to reverse</param>
        public static string Reverse(string source)
        {
            // Reverses by UTF-16 code unit, so surrogate pairs end up split in the result.
            char[] chars = new char[source.Length];
            for (int i = source.Length - 1, j = 0; i >= 0; i--, j++)
            {
                chars[j] = source[i];
            }
            return new string(chars);
        }
        /// <summary>
        /// Returns a value indicating if the string can be successfully converted into a double
        /// </summary>
        /// <param name="source">string</param>
        public static bool IsDoubleString(string source)
        {
            try
            {
                double ourDouble;
                // A fixed US culture means "." is the decimal point and "," a group separator
                // whatever the machine's locale, so "1,5" reads as 15.
                System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-Us");
                // NumberStyles.Number allows sign, spaces, group separators and a decimal point,
                // but no exponent or currency sign.
                return System.Double.TryParse(source, System.Globalization.NumberStyles.Number, ci, out ourDouble);
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Converts a string to a double value, returns true if converted
        /// </summary>
        /// <param name="source">string</param>
        /// <param name="doubleValue">double to populate</param>
        public static bool GetDoubleValue(string source, ref double doubleValue)
        {
            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-Us");
            return System.Double.TryParse(source, System.Globalization.NumberStyles.Number, ci, out doubleValue);
        }
        /// <summary>
        /// Determines if a string can be successfully converted into a integer value
        /// </summary>
        /// <param name="source">string to convert</param>
        public static bool IsIntegerString(string source)
        {
            double ourint;
            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-Us");
            // Parses as a double, so "2.5" and "1,000" also count as integer strings here.
            bool converted = System.Double.TryParse(source, System.Globalization.NumberStyles.Number, ci, out ourint);
            return converted;
        }
        /// <summary>
        /// Converts a string to an integer, returns a bool indicating if it succeeded. Since this is an outparam the int may return 0 if it fails
        /// </summary>
        /// <param name="source">source string to convert</param>
        /// <param name="intValue">res int</param>
        public static bool GetIntegerValue(string source, ref int intValue)
        {
            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-Us");
            double tval = 0;
            bool parsedValue = System.Double.TryParse(source, System.Globalization.NumberStyles.Number, ci, out tval);
            // The cast truncates toward zero, so "3.9" gives 3 and still returns true; on a failed
            // parse tval is 0, so intValue becomes 0.
            intValue = (int)tval;
            return parsedValue;
        }
    }
}
