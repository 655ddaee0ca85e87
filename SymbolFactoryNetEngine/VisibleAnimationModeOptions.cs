using System.Windows.Forms;
using System.Drawing.Design;

namespace SymbolFactoryNetEngine
  {
  /// <summary>
  /// Values are implicit from None = 0, so inserting a member shifts later ones; DefaultVisible
  /// stays pinned at 99.
  /// </summary>
  public enum VisibleAnimationModeOptions
    {
    /// <summary>
    /// None
    /// </summary>
    None = 0,
    /// <summary>
    /// AnalogColorFill
    /// </summary>
    AnalogColorFill,
    /// <summary>
    /// DiscreteColorFill
    /// </summary>
    DiscreteColorFill,
    /// <summary>
    /// AnalogIntegerColorFill
    /// </summary>
    AnalogIntegerColorFill,
    /// <summary>
    /// DefaultVisible
    /// </summary>
    DefaultVisible = 99
    }
  }
