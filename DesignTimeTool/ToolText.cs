namespace DesignTimeTool
{
	/// <summary>
	/// Text pieces shared by the symbol parts. Only the pieces a data format or a check fixes are
	/// here, each set from what fixes it: s616/s608/s601 are the field separator and the two flag
	/// fields of the shape text that ActiveSymbol.ConvertStringToElement reads (fields split on
	/// ",", a flag is 1 or 0), s634 the shape text version that reader accepts, s314 the code
	/// Symbol.GetData/SetData accept.
	/// </summary>
	public class ToolText
	{
		public const string s616 = ",";
		public const string s608 = s616 + "1";
		public const string s601 = s616 + "0";
		public static readonly string s634 = SymbolFactoryNetEngine.Symbol.xamlSymbolCurrentVersion;
		public const string s314 = SymbolFactoryNetEngine.Consts.CodeSymbolReturnString;
	}
}
