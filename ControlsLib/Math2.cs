namespace ControlsLib
{
	/// <summary>
	/// Put all math functions here
	/// </summary>
	public class Math2
	{
		/// <summary>
		/// Factor for converting degrees to radians (PI/180).
		/// </summary>
		#region constant definition
		public const decimal Degrees = 0.0174532925199433m;
		#endregion
	}
}
