/*
 * Holds the shared constants and record layouts for categories: the default thumbnail size, the
 * Success and Failure codes, the data and file-open flags, and sequential-layout structs for a
 * category header and a per-symbol record.
 */
namespace SymbolFactoryNetEngine
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;

    using NetToolKit;


    public enum DefaultValues
    {
        DefaultThumbWidth = 64, DefaultThumbHeight = 64
    }

    public enum ReturnResults
    {
        /// <summary>
        /// Callers compare against one named code, so a result other than these two counts as a
        /// pass or a fail depending on which code they test.
        /// </summary>
        Success = 1, Failure = -1
    }

    public enum CategoryDataFlag
    {
        /// <summary>
        /// DataFlag equals DescriptionFlag | ThumFlag, and AllFlag sets the low 8 bits.
        /// </summary>
        DescriptionFlag = 0x01, ThumFlag = 0x02, DataFlag = 0x03, AllFlag = 0xFF
    }

    public enum FileOpenFlags
    {
        Read = 0x01, Write = 0x02, ReadWrite = 0x03
    }

    /// <summary>
    /// The Char[] fields are references with no fixed length declared, so the array sizes come from
    /// whoever fills them.
    /// </summary>
    [StructLayout(LayoutKind.Sequential), Serializable]
    public struct Catheader
    {
        public Char[] ID;
        public Byte Version;
        public Char[] Description;
        public Int16 Count;
    }

    [StructLayout(LayoutKind.Sequential), Serializable]
    public struct CategorySymbol
    {
        // CATALOG HEADER DATA
        public Byte SymbolType;
        public Int64 SymbolHandle;
        public int SymbolIndex;

        public String Description;

        public String Data;

        public int DataSize;

        public String ThumbData;

        public int ThumbSize;
    }
}
