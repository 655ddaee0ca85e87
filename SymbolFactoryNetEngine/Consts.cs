namespace SymbolFactoryNetEngine
{
    /// <summary>
    /// Codes shared by the symbol parts.
    /// </summary>
    public class Consts
    {
        /// <summary>
        /// The code Symbol.GetData and SetData accept (BandAnimation passes it as a literal).
        /// </summary>
        public const string CodeSymbolReturnString = "SwtbOnly";
    }
}
