/*
 * Declares static lookup state for StringTable: a cache from integer ids to strings with an
 * initial capacity of 75, plus reader, buffer, count, position and data fields.
 */
using System.Collections.Generic;
using System.IO;

namespace SymbolFactoryNetEngine
{
	internal static partial class StringTable
	{
        #region 枚举字符串获取方法
        private static readonly Dictionary<int, string> cache = new Dictionary<int, string>(75);

        private static BinaryReader reader = null;
		private static byte[] buffer;
		private static short entryCount;
		private static int position;
		private static byte[] data;


        #endregion
    }
}
