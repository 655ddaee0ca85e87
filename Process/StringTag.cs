namespace Process
{
    /// <summary>
    /// Text tag of MainForm's tag table. The field name is the tag name and Index is its place
    /// in ControlsLib.GlobalFunctions.Tags; Core copies Value there on every scan.
    /// </summary>
    public class StringTag
    {
        public int Index;

        public string Value { get; set; }

        public StringTag(int index, string init)
        {
            Index = index;
            Value = init;
        }
    }
}
