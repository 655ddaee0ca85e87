namespace SymbolFactoryDotNet
{
    /// <summary>
    /// Messages by id. Their texts are not in the tree, so the id stands for its text.
    /// </summary>
    internal class Messages
    {
        public static string GetString(int id)
        {
            return id.ToString();
        }
    }
}
