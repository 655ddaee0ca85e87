namespace Process
{
    /// <summary>
    /// Numeric tag of MainForm's tag table. The field name is the tag name and Index is its place
    /// in ControlsLib.GlobalFunctions.Tags; Core copies Value there on every scan.
    /// </summary>
    public class AnalogTag
    {
        public int Index;

        public double Value { get; set; }

        public AnalogTag(int index, double init)
        {
            Index = index;
            Value = init;
        }
    }
}
