namespace ControlsLib
{
    /// <summary>
    /// Placement of a config control. Without AlignAgain (ConfigDlg.CenterCtrl) the parent width is
    /// split into Total columns and the control is centred in column Idx (counted from 1), moved by
    /// Offset. With AlignAgain (GroupBoxCtrl's second pass) the control takes the Left of the
    /// parent's control number Idx.
    /// </summary>
    public class AlignData
    {
        public int Idx = 1;
        public int Total = 1;
        public int Offset = 0;
        public bool AlignAgain = false;
    }
}
