namespace ControlsLib
{
    /// <summary>
    /// One curve of a ProfileView: a recipe (Source) whose tags give (x step, y value) pairs, drawn
    /// in Color and Width. It reads its data as XYData does.
    /// </summary>
    public class ProfileData : XYData
    {
        public ProfileData()
        {
        }

        public ProfileData(ProfileData pd)
            : base(pd)
        {
        }
    }
}
