using System;

namespace ControlsLib
{
	/// <summary>
	/// Enumerates the predefined Bevel Styles.
	/// </summary>
	public enum BevelStyle 
	{ 
        /// <summary>No Bevel</summary>
        None,
		/// <summary>Simple</summary>
		Flat,
		/// <summary>Easy looking bevel</summary>
		Single,  
		/// <summary>Fancy looking bevel</summary>
		Double,
		/// <summary>
		/// Values after Double carry no descriptions; their order sets the underlying numbers and
		/// must stay fixed.
		/// </summary>
		Raised,
		Lowered, 
		DoubleRaised,
 		DoubleLowered,
 		FrameRaised,
 		FrameLowered,
	}
}
