/*
 * Animated symbol that recolors or blinks its drawing from live values. An analog double, an
 * analog short or per-band discrete flags select one band from an ordered BandCollection. That
 * band's style then overrides the fill color, fill mode or blink mode just before the base Symbol
 * draws. One static timer shared by every instance calls TimerNotify, which sets the blink phase
 * from the system tick count and asks the host to redraw through callbackNotifyRedraw. Bands call
 * back into their owning symbol when edited, and the parser's element list can round-trip through
 * a comma-separated SymbolDebug string.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Collections;
using System.ComponentModel;
using System.Windows;
using System.Windows.Forms;
using NetToolKit;
using DesignTimeTool;

namespace SymbolFactoryNetEngine
{
	[Serializable]
	public sealed class ActiveSymbol : Symbol, ICloneable, IDisposable
	{
        /// <summary>
        /// Updated together with the base class copy whenever OriginalFrameworkElement is assigned;
        /// excluded from serialization.
        /// </summary>
        [NonSerializedAttribute]
        NetXamlParser canvasParser;

		#region Private Constants

		/// <summary>
		/// Sizes the AnalogValue array and bounds the index accepted by GetAnalogValue and
		/// SetAnalogValue, so only index 0 is valid.
		/// </summary>
		private const int AnalogValuesMax = 1;
		/// <summary>
		/// Sizes AnalogIntValue, but integer fill mode reads the public AnalogIntValue1 field
		/// instead.
		/// </summary>
		private const int AnalogIntValuesMax = 1;
		private const int DisretValuesMax = 5;
		private Color DefaultBlinkColor = Color.Red;
		private const short MinimumBandCount = 0;
		/// <summary>
		/// Number of bands the constructor creates through BandCount; indices 0 to 6 have preset
		/// breakpoints, styles and colors.
		/// </summary>
		private const int DefaultBandCount = 7;

		private const BlinkModeOptions DefaultBlinkMode = BlinkModeOptions.NoBlink;
		private const BlinkSpeedOptions DefaultBlinkSpeed = BlinkSpeedOptions.Medium_800;

		#endregion

		#region StructAndDelegates

		/// <summary>
		/// Result of parsing a SymbolDebug string: the canvas size and the list of Element objects
		/// read from it.
		/// </summary>
		[Serializable]
		public struct DebugStruct
		{
			public Size size;
			public ArrayList list;
		};

		/// <summary>
		/// Host-supplied redraw request; every call site in this class checks it for null first.
		/// </summary>
		public delegate void NotifyRedrawDelegate ();

		#endregion

		#region Public_Variables

		[NonSerializedAttribute]
		public NotifyRedrawDelegate callbackNotifyRedraw;

		/// <summary>
		/// Live value for AnalogIntegerColorFill mode, widened to double when SetActiveParameters
		/// looks up its band.
		/// </summary>
		public short AnalogIntValue1;
		/// <summary>
		/// Set by Band when one of its values changes, so the next TimerNotify redraws instead of
		/// advancing the blink phase.
		/// </summary>
		public bool IsBandValueChanged;

		#endregion

		#region Local_Variables

		/// <summary>
		/// Live values for AnalogColorFill mode, length AnalogValuesMax; index 0 is the one
		/// SetActiveParameters reads.
		/// </summary>
		private double[] AnalogValue;
		private short[] AnalogIntValue;

		/// <summary>
		/// Base fill that is restored before each band lookup; the constructor overwrites this
		/// initial green with the base FillColor.
		/// </summary>
		private Color activeFillColor = Color.FromArgb(0,128,0);
		private FillColorModeOptions activeFillColorMode;
		private BlinkModeOptions activeBlinkMode;

		private string[] UserNotes = new 
			string[3];

		/// <summary>
		/// Current blink phase: true shows the blink color, or in Invisible mode means the symbol
		/// is drawn at all.
		/// </summary>
		private bool blinkStateOn = true;

		private bool hideBandCount = false;
		private bool hideAnalogColorFillNotes = false;
		private bool hideDiscreteColorFillNotes = false;
		private bool hideAnalogIntegerColorFillNotes = false;

		private BlinkModeOptions blinkMode = DefaultBlinkMode;
        private AnimationModeOptions animationMode = AnimationModeOptions.None;

		private string analogColorFillModeText = "Analog Fill Color";
		private string analogIntegerColorFillModeText = "Analog Integer Fill Color";
		private string discreteColorFillModeText = "Discrete Fill Color";

		private string animationModeCaptionText = string.Empty;

		/// <summary>
		/// Mirror of bands.Count written by the BandCount setter; the getter reads bands.Count
		/// directly.
		/// </summary>
		private short bandCount = DefaultBandCount;

		/// <summary>
		/// Analog lookup returns the first band whose breakpoint the value reaches, so the default
		/// breakpoints descend (90, 80, 70, 50, 30, 20, 10) to make each band a range.
		/// </summary>
		private BandCollection bands = new BandCollection();

		private BlinkSpeedOptions blinkSpeed = DefaultBlinkSpeed;
		private Color blinkColor = Color.Red;

		private string categoryPath = string.Empty;

		private bool disableAnimation = false;

		/// <summary>
		/// Text form of the parser's element list; rebuilt whenever OriginalFrameworkElement is set
		/// or SymbolDebugData is read.
		/// </summary>
		private SymbolDebug symbolDebugData = new SymbolDebug();

        string userNote1 = string.Empty;
        string userNote2 = string.Empty;
        string userNote3 = string.Empty;

		private long visibleAnimationMode = (long)99;

		private DebugStruct debugStruct;

		#endregion

		#region Non_Serializable_Variables

		/// <summary>
		/// Shared by all instances: each constructor restarts it at 400 and adds its own
		/// TimerNotify handler, which Dispose removes.
		/// </summary>
		[NonSerialized]
		public static NetTimerDelegate timerDelegate = new NetTimerDelegate();

		#endregion

		#region Public Constructors

		/// <summary>
		/// Subscribes to the shared timer, then sets defaults through the property setters;
		/// BandCount = 7 builds the default bands with a back reference to this instance. The
		/// Active* fields snapshot the base fill color and mode so band overrides can later be
		/// undone, and the analog arrays must exist before SetActiveParameters reads
		/// AnalogValue[0].
		/// </summary>
		public ActiveSymbol()
		{
			timerDelegate.StartTimer( 400 );
			timerDelegate.callbackNotifyTimer += 
				new NetTimerDelegate.NotifyTimerDelegate( this.TimerNotify );

            EnableDefaultXamlFile = true;

			DisableAnimation = false;
			BandCount = DefaultBandCount;
			AnimationMode = AnimationModeOptions.None;
			VisibleAnimationMode = 99;
			BlinkMode = BlinkModeOptions.NoBlink;
			BlinkSpeed = BlinkSpeedOptions.Medium_800;
			BlinkColor = Color.Red;
			BackColor = Color.Transparent;
			BlinkStateOn = true;
			DisableAnimation = false;

			ActiveFillColor = FillColor;
			ActiveFillColorMode = FillColorMode;
			ActiveBlinkMode = BlinkMode;

			AnalogValue = new double[AnalogValuesMax];
			AnalogIntValue = new short[AnalogIntValuesMax];

			SetActiveParameters();

			Description = "Active Symbol";
		}

		#endregion

		#region Description Properties

		public string AnalogColorFillModeText
		{
			get
			{
				return analogColorFillModeText;
			}
			set
			{
				analogColorFillModeText = value;
			}
		}

		public string AnalogIntegerColorFillModeText
		{
			get
			{
				return analogIntegerColorFillModeText;
			}
			set
			{
				analogIntegerColorFillModeText = value;
			}
		}

		public string AnimationModeCaptionText
		{
			get
			{
				return animationModeCaptionText;
			}
			set
			{
				animationModeCaptionText = value;
			}
		}

		public string DiscreteColorFillModeText
		{
			get
			{
				return discreteColorFillModeText;
			}
			set
			{
				discreteColorFillModeText = value;
			}
		}

		#endregion

		#region Active Properties

		/// <summary>
		/// Base fill color that SetActiveParameters and Draw copy back into FillColor before any
		/// band or blink override is applied.
		/// </summary>
		public Color ActiveFillColor
		{
			get
			{
				return activeFillColor;
			}
			set
			{
				if ( activeFillColor == value )
					return;

				activeFillColor = value;
			}
		}

		public FillColorModeOptions ActiveFillColorMode
		{
			get
			{
				return activeFillColorMode;
			}
			set
			{
				if ( activeFillColorMode == value )
					return;
				activeFillColorMode = value;
			}
		}

		public BlinkModeOptions ActiveBlinkMode
		{
			get
			{
				return activeBlinkMode;
			}
			set
			{
				if ( activeBlinkMode == value )
					return;
					activeBlinkMode = value;
			}
		}

		public bool BlinkStateOn
		{
			get
			{
				return blinkStateOn;
			}
			set
			{
				if ( blinkStateOn == value )
					return;

				blinkStateOn = value;
			}
		}

		#endregion

		#region Show/Hide Methods

		public bool HideBandCount
		{
			get
			{
				return hideBandCount;
			}
			set
			{
				if ( hideBandCount == value )
					return;

				hideBandCount = value;
			}
		}

		public bool HideAnalogColorFillNotes
		{
			get
			{
				return hideAnalogColorFillNotes;
			}
			set
			{
				if ( hideAnalogColorFillNotes == value )
					return;
				hideAnalogColorFillNotes = value;
			}
		}

		public bool HideDiscreteColorFillNotes
		{
			get
			{
				return hideDiscreteColorFillNotes;
			}
			set
			{
				if ( hideDiscreteColorFillNotes == value )
					return;

				hideDiscreteColorFillNotes = value;
			}
		}

		public bool HideAnalogIntegerColorFillNotes
		{
			get
			{
				return hideAnalogIntegerColorFillNotes;
			}
			set
			{
				if ( hideAnalogIntegerColorFillNotes == value )
					return;
				hideAnalogIntegerColorFillNotes = value;
			}
		}

		#endregion

		#region Blink Properties

		public BlinkModeOptions BlinkMode
		{
			get
			{
				return blinkMode;
			}
			set
			{
				if ( blinkMode == value )
					return;
				blinkMode = value;
			}
		}

		public BlinkSpeedOptions BlinkSpeed
		{
			get
			{
				return blinkSpeed;
			}
			set
			{
				if ( blinkSpeed == value )
					return;
				blinkSpeed = value;
			}
		}

		public Color BlinkColor
		{
			get
			{
				return blinkColor;
			}
			set
			{
				if ( blinkColor == value )
					return;

				blinkColor = value;
			}
		}

		#endregion

		#region Animation ModeProperties

		public AnimationModeOptions AnimationMode
		{
			get
			{
				return animationMode;
			}
			set
			{
				animationMode = value;
			}
		}

		#endregion                          

		#region Bands Properties

        /// <summary>
        /// Resizes the band list: shrinking removes bands from the end, growing appends default
        /// bands, and negative or unchanged values are ignored. Example: going from 3 to 5 appends
        /// Band4 (breakpoint 50, yellow, Original) and Band5 (30, red, Shaded); any index past 6
        /// gets breakpoint 0, BlinkShaded and the current FillColor.
        /// </summary>
        public short BandCount
		{
			get
			{
				return ( short )bands.Count;
			}
			set
			{
				if ( value == bands.Count )
					return;

				if ( value < MinimumBandCount )
					return;

				int oldCount = bands.Count;

				if( oldCount > value ) 
				{
					int difference = oldCount - value;
					for ( int x = 0; x < difference; x++ ) 
					{
						// Removes the current last band on each pass: for oldCount 5 and value 3
						// it removes index 4, then index 3.
						bands.RemoveAt( oldCount - 1 - x );
					}
				}
				else 
				{
					for( int x = oldCount; x < value; x++ ) 
					{
						string caption = "Band";
                        caption += ( x+1 ).ToString();

                        // Boxed so the Band constructor can take it by ref and keep a back
                        // reference for change notification.
                        object temp = ( object )this;

                        Band band;
						switch ( x ) 
						{
                            case 0 : band = new Band( 90.0, 90, false, BandStyleOptions.Original, Color.Red, caption, ref temp); break;
                            case 1 : band = new Band( 80.0, 80, false, BandStyleOptions.BlinkShaded, Color.Yellow, caption, ref temp); break;
                            case 2 : band = new Band( 70.0, 70, false, BandStyleOptions.BlinkSolid, Color.Green, caption, ref temp ); break;
                            case 3 : band = new Band( 50.0, 50, false, BandStyleOptions.Original, Color.Yellow, caption, ref temp ); break;
                            case 4 : band = new Band( 30.0, 30, false, BandStyleOptions.Shaded, Color.Red, caption, ref temp ); break;
                            case 5 : band = new Band( 20.0, 20, false, BandStyleOptions.Solid, Color.Yellow, caption, ref temp ); break;
                            case 6 : band = new Band( 10.0, 10, false, BandStyleOptions.Original, Color.Red, caption, ref temp ); break;
							default : band = new Band( 0.0, 0, false, BandStyleOptions.BlinkShaded, this.FillColor, caption, ref temp ); break;
						}
						bands.Add( band );
					}
				}
				bandCount = ( short )bands.Count;

                SetModifiedFlag();
			}
		}

		public string CategoryPath
		{
			get
			{
				return categoryPath;
			}
			set
			{
				categoryPath = value;
			}
		}

		#endregion

		#region Misc Properties

		public bool DisableAnimation
		{
			get
			{
				return disableAnimation;
			}
			set
			{
				if ( disableAnimation == value )
					return;

				disableAnimation = value;
			}
		}

		/// <summary>
		/// Setting the parser also regenerates symbolDebugData from its element list, canvas size
		/// and current XAML version, then marks the symbol modified.
		/// </summary>
		public override NetXamlParser OriginalFrameworkElement
		{
			get
			{
                return base.OriginalFrameworkElement;
			}
			set
			{
				canvasParser = value;
				base.OriginalFrameworkElement = value;

                if (OriginalFrameworkElement != null)
                {
                    string symStr = SymbolDebug.ConvertElementToString(
                        OriginalFrameworkElement.ElementList,
                        OriginalFrameworkElement.canvasSize,
                        xamlSymbolCurrentVersion);

                    symbolDebugData = new SymbolDebug(symStr);
                }
                SetModifiedFlag();
			}
		}

		/// <summary>
		/// Reading rebuilds the debug string from the live parser when one exists; writing parses
		/// the string back into the parser through SetSymbolDebugData.
		/// </summary>
		public SymbolDebug SymbolDebugData
		{
			get
			{
                if (OriginalFrameworkElement != null)
                {
                    string symStr = SymbolDebug.ConvertElementToString(
                        OriginalFrameworkElement.ElementList,
                        OriginalFrameworkElement.canvasSize,
                        xamlSymbolCurrentVersion);

                    symbolDebugData = new SymbolDebug(symStr);
                }
                return symbolDebugData;
			}
			set
			{
				symbolDebugData = value;
				SetSymbolDebugData();
			}
		}

		public long VisibleAnimationMode
		{
			get
			{
				return visibleAnimationMode;
			}
			set
			{
				visibleAnimationMode = value;
			}
		}

		#endregion

		#region UserNotes
        public string UserNote1
		{
			get
			{
				return userNote1;
			}
			set
			{
				// Unlike most setters in this class, the user notes mark the symbol modified.
				if ( value == userNote1 )
					return;
				
				userNote1 = value;
                SetModifiedFlag();
			}
		}

		public string UserNote2
		{
			get
			{
				return userNote2;
			}
			set
			{
				if ( value == userNote2 )
					return;
				
				userNote2 = value;
                SetModifiedFlag();
			}
		}

		public string UserNote3
		{
			get
			{
				return userNote3;
			}
			set
			{
				if ( value == userNote3 )
					return;
				
				userNote3 = value;
                SetModifiedFlag();
			}
		}

		#endregion

		/// <summary>
		/// Returns -1 without a Graphics, and 1 when only the background is drawn in the invisible
		/// blink phase; otherwise it returns the base draw result. DrawThumb is not passed on,
		/// since false always goes to the base.
		/// </summary>
		public override short Draw( Graphics g, Rectangle Bounds, bool DrawThumb )
		{
			if ( g == null )
				return -1;

			// With animation disabled, the base colors are restored and the symbol is forced
			// steady and visible.
			if ( DisableAnimation )
			{
				FillColor = ActiveFillColor;
				FillColorMode = ActiveFillColorMode;
				BlinkMode = BlinkModeOptions.NoBlink;
				BlinkStateOn = true;

				return base.Draw ( g, Bounds, false );
			}

			// Reads BlinkMode as left by the previous SetActiveParameters call, so a
			// BlinkInvisible band takes effect from the next draw on.
			if ( ( BlinkMode == BlinkModeOptions.Invisible ) && !BlinkStateOn )
			{
				if ( BackStyle == BackStyleOptions.Opaque )
					DrawBackground( g, Bounds );

				return 1;
			}

			// Recomputes fill and blink from the current values, then reattaches the bands, whose
			// back reference is not serialized and is left null by CopyProperties.
			SetActiveParameters();
			SetBandSymbolType();

			return base.Draw( g, Bounds, false );
		}

		/// <summary>
		/// Points every band back to this symbol so that its setters can notify it.
		/// </summary>
		private void SetBandSymbolType()
		{
			ActiveSymbol c = this;

			for ( int i = 0; i < bands.Count; i++ )
			{
				bands[i].symbol = c;
				bands[i].symbolType = 1;
			}
		}

		/// <summary>
		/// Order matters: start from the Active* base values, let the selected band override them,
		/// then apply the blink color only in the on phase. Example: a BlinkSolid green band sets
		/// BlinkMode to Solid; while blinkStateOn is true FillColor becomes green with Solid mode,
		/// and in the off phase ActiveFillColor remains. The three mode checks are exclusive, so at
		/// most one lookup sets bandIndex.
		/// </summary>
		private void SetActiveParameters()
		{

			FillColor = ActiveFillColor;
			FillColorMode = ActiveFillColorMode;
			BlinkMode = ActiveBlinkMode;


			int bandIndex = -1;

			if ( AnimationMode == AnimationModeOptions.AnalogColorFill )
				bandIndex = GetBandFromValue( AnalogValue[0] );

			if ( AnimationMode == AnimationModeOptions.AnalogIntegerColorFill )
				bandIndex = GetBandFromValue( AnalogIntValue1 );

			if ( AnimationMode == AnimationModeOptions.DiscreteColorFill )
				bandIndex = GetBandFromDiscreteValues();

			// Stays -1 when no mode matched, no discrete flag is set, or there are no bands.
			if ( bandIndex >= 0 )
			{
				switch ( bands[bandIndex].BandStyle )
				{
					// Original keeps the base appearance unchanged.
					case BandStyleOptions.Original:
						break;
					case BandStyleOptions.Shaded:
						FillColor = bands[bandIndex].BandColor;
						FillColorMode = FillColorModeOptions.Shaded;
						BlinkMode = BlinkModeOptions.NoBlink;
						break;					
					case BandStyleOptions.Solid:
						FillColor = bands[bandIndex].BandColor;
						FillColorMode = FillColorModeOptions.Solid;
						BlinkMode = BlinkModeOptions.NoBlink;
						break;					
					case BandStyleOptions.BlinkInvisible:
						BlinkColor = bands[bandIndex].BandColor;
						BlinkMode = BlinkModeOptions.Invisible;
						break;					
					case BandStyleOptions.BlinkShaded:
						BlinkColor = bands[bandIndex].BandColor;
						BlinkMode = BlinkModeOptions.Shaded;
						break;					
					case BandStyleOptions.BlinkSolid:
						BlinkColor = bands[bandIndex].BandColor;
						BlinkMode = BlinkModeOptions.Solid;
						break;										
				}
			}

			if ( ( BlinkMode != BlinkModeOptions.NoBlink ) && blinkStateOn )
			{
				if ( BlinkMode == BlinkModeOptions.Shaded )
				{
					FillColorMode = FillColorModeOptions.Shaded;
					FillColor = BlinkColor;
				}

				if ( BlinkMode == BlinkModeOptions.Solid )
				{
					FillColorMode = FillColorModeOptions.Solid;
					FillColor = BlinkColor;
				}
			}
		}

		#region Band Methods

		/// <summary>
		/// Returns the first band, among all but the last, whose breakpoint the value reaches, else
		/// the last band; other modes give -1. With the default breakpoints 90, 80, 70, 50, 30, 20,
		/// 10, a value of 75 fails 90 and 80 and returns index 2, while 5 reaches none and returns
		/// 6. With no bands it returns bands.Count - 1, which is -1.
		/// </summary>
		public int GetBandFromValue( double Value )
		{
			if ( AnimationMode == AnimationModeOptions.AnalogIntegerColorFill )
			{
				for ( int i = 0; i < ( bands.Count - 1 ); i++ )
				{
					if ( Value >= bands[i].BandIntBreakPoint )
						return i;
				}
				return ( bands.Count - 1 );
			}

			if ( AnimationMode == AnimationModeOptions.AnalogColorFill )
			{
				for ( int i = 0; i < ( bands.Count - 1 ); i++ )
				{
					if ( Value >= bands[i].BandBreakPoint )
						return i;
				}
				return ( bands.Count - 1 );
			}

			return -1;
		}

		/// <summary>
		/// The lowest-index band whose flag is set wins: flags set on bands 2 and 4 give 2.
		/// </summary>
		public int GetBandFromDiscreteValues()
		{
			for ( int i = 0; i < bands.Count; i++ )
			{
				if ( bands[i].DiscreteValue )
					return i;
			}
			return -1;
		}

		public int GetBandCount()
		{
			return bands.Count;
		}

		/// <summary>
		/// Out-of-range indices return -1.0, which cannot be told apart from a stored -1.0.
		/// </summary>
		public double GetAnalogValue( int index )
		{
			if ( index < 0 || index >= AnalogValuesMax )
				return -1.0;

			return AnalogValue[index];
		}

		/// <summary>
		/// Stores the value and requests a redraw only when the value moves into a different band.
		/// Both lookups use whichever AnimationMode is current, so in DiscreteColorFill or None
		/// both return -1 and no redraw is requested.
		/// </summary>
		public void SetAnalogValue( int index, double Value )
		{
			if ( index < 0 || index >= AnalogValuesMax )
				return;

			if ( Value == AnalogValue[index] )
				return;

			int oldBandIndex = GetBandFromValue( AnalogValue[index] );
			int newBandIndex = GetBandFromValue( Value );

			AnalogValue[index] = Value;

			if ( newBandIndex != oldBandIndex )
			{
				if ( callbackNotifyRedraw != null )
					callbackNotifyRedraw();
			}
		}

		public bool GetDiscreteValue( int index )
		{
			if ( index < 0 || index >= bands.Count )
				return false;

			return bands[index].DiscreteValue;
		}

		/// <summary>
		/// The change goes through Band.DiscreteValue, which notifies this symbol when the band
		/// holds a back reference.
		/// </summary>
		public void SetDiscreteValue( int index, bool Value )
		{
			if ( index < 0 || index >= bands.Count )
				return;

			if ( Value == bands[index].DiscreteValue )
				return;

			bands[index].DiscreteValue = Value;
		}

		public double GetBandBreakpoint( int index )
		{
			if ( index < 0 || index >= bands.Count )
				return 0.0;

			return bands[index].BandBreakPoint;
		}

		public void SetBandBreakpoint( int index, double Value )
		{
			if ( index < 0 || index >= bands.Count )
				return;

			if ( Value == bands[index].BandBreakPoint )
				return;

			bands[index].BandBreakPoint = Value;
		}

		public void SetBandIntBreakpoint( int index, int Value )
		{
			if ( index < 0 || index >= bands.Count )
				return;

			if ( Value == bands[index].BandIntBreakPoint )
				return;

			bands[index].BandIntBreakPoint = Value;
		}

		public int GetBandIntBreakpoint( int index )
		{
			if ( index < 0 || index >= bands.Count )
				return 0;

			return bands[index].BandIntBreakPoint;
		}

		public void SetBandColor( int index, Color Value )
		{
			if ( index < 0 || index >= bands.Count )
				return;

			if ( Value == bands[index].BandColor )
				return;

			bands[index].BandColor = Value;
		}

		public Color GetBandColor( int index )
		{
			if ( index < 0 || index >= bands.Count )
				return Color.Transparent;
			
			return bands[index].BandColor;
		}

		public void SetBandStyle( int index, short Value )
		{
			if ( index < 0 || index >= bands.Count )
				return;

			if ( Value == ( short )bands[index].BandStyle )
				return;

			bands[index].BandStyle = ( BandStyleOptions )Value;
		}

		public short GetBandStyle( int index )
		{
			if ( index < 0 || index >= bands.Count )
				return 0;

			return ( short )bands[index].BandStyle;
		}

		#endregion

		/// <summary>
		/// Called by the shared timer and by Band edits. A pending band change takes priority: it
		/// redraws, clears the flag and skips the blink update. Leaving blink mode during the off
		/// phase switches the phase back on with one redraw.
		/// </summary>
		public void TimerNotify( )
		{
			if ( IsBandValueChanged )
			{
				if ( callbackNotifyRedraw != null )
					callbackNotifyRedraw();

				IsBandValueChanged = false;
				return;
			}

			if ( ( BlinkMode == BlinkModeOptions.NoBlink ) && !blinkStateOn )
			{
				blinkStateOn = true;
				if ( callbackNotifyRedraw != null )
					callbackNotifyRedraw();
				return;
			}

			if ( BlinkMode == BlinkModeOptions.NoBlink )
				return;

			bool oldState = blinkStateOn;

			// Masking with int.MaxValue keeps the tick count non-negative after it wraps, and the
			// phase is on for the first BlinkSpeed milliseconds of each 2 × BlinkSpeed period. If
			// BlinkSpeed converts to 800, a tick count of 1000 gives 1000 % 1600 = 1000, which is
			// not below 800, so the phase is off.
			blinkStateOn = ( ( Environment.TickCount & int.MaxValue ) % ( ( ( int )BlinkSpeed ) * 2 ) ) < ( int )BlinkSpeed;

			// Redraws only when the phase actually flips, not on every tick.
			if ( blinkStateOn != oldState )
			{
				if ( callbackNotifyRedraw != null )
					callbackNotifyRedraw();
			}

			return;
		}

		#region Methods that interact w/ parent

		/// <summary>
		/// Replaces the band at index when it exists and otherwise appends, so an index beyond the
		/// end lands at the end rather than at that position.
		/// </summary>
		public void SetBand( int index, Band band )
		{

			if ( bands.Count > 0 && bands.Count > index )
				bands[index] = band;
			else
				bands.Add( band );

		}

		/// <summary>
		/// An index at or past the end returns null.
		/// </summary>
		public Band GetBand( int index )
		{
			if ( bands != null && bands.Count <= index )
				return null;

			return bands[index];
		}

		/// <summary>
		/// Adopts the given collection itself; its bands keep whatever back reference they had
		/// until the next Draw reattaches them.
		/// </summary>
		public void SetBands( BandCollection newBands )
		{
			bands = newBands;
		}

		public BandCollection GetBands()
		{
			return bands;
		}

		public bool RemoveBand( int index )
		{
			if ( index >= 0 && index < bands.Count )
			{
				bands.RemoveAt( index );
				return true;
			}
			return false;
		}
		#endregion

		#region Methods

		// Assign all public values in 'source' to those in 'dest'
		public static void CopyProperties( ActiveSymbol source, ref ActiveSymbol dest )
		{
			// Works by position: both reflection arrays come from the same type, so entry i names
			// the same member on source and dest.
			if ( source == null || dest == null )
				return;

			System.Type sourceType = typeof( ActiveSymbol );
			System.Type destType = typeof( ActiveSymbol );

			// First field properties
			System.Reflection.FieldInfo[] sourceFields;
			System.Reflection.FieldInfo[] destFields;
			sourceFields = sourceType.GetFields();
			destFields = destType.GetFields();

			if ( !( sourceFields == null || destFields == null ) )
			{
				if ( sourceFields.Length != destFields.Length )
					return;

				for ( int i = 0; i < sourceFields.Length; i++ )
				{
					if ( ( sourceFields[i].Name == "m_translationData" ) ||
						( sourceFields[i].Name == "m_dynamicProps" ) ||
						destFields.IsReadOnly )
						continue;

					destFields[i].SetValue( dest, sourceFields[i].GetValue( source ) );
				}
			}

			// Then the rest
			System.Reflection.PropertyInfo[] sourceProperties;
			System.Reflection.PropertyInfo[] destProperties;

			sourceProperties = sourceType.GetProperties();
			destProperties = destType.GetProperties();

			if ( sourceProperties.Length != destProperties.Length )
				return;

			for ( int i = 0; i < sourceProperties.Length; i++ )
			{
				if ( destProperties.IsReadOnly )
					continue;

				// Property setters run with their side effects, so assigning BandCount here builds
				// default bands; those are discarded when the bands are rebuilt below.
				destProperties[i].SetValue( dest, sourceProperties[i].GetValue( source, null ), null );
			}

			// Now clone the bands
			dest.bands = new BandCollection();
			// Each band is copied value by value into a new Band, so source and dest share no band
			// objects; symbolType carries over, but the back reference stays null until dest
			// draws.
			if ( source.bands != null && source.bands.Count >= 0 )
			{
				for ( int i = 0; i < source.bands.Count; i++ )
				{
					Band tempBand = new Band();
					tempBand.BandBreakPoint = source.bands[i].BandBreakPoint;
					tempBand.BandCaption = source.bands[i].BandCaption;
					tempBand.BandColor = source.bands[i].BandColor;
					tempBand.BandIntBreakPoint = source.bands[i].BandIntBreakPoint;
					tempBand.BandStyle = source.bands[i].BandStyle;
					tempBand.DiscreteValue = source.bands[i].DiscreteValue;
					tempBand.symbolType = source.bands[i].symbolType;

					dest.bands.Add( tempBand );
				}
			}

			// copy through a string
			dest.SetData( source.GetData( Consts.CodeSymbolReturnString ), Consts.CodeSymbolReturnString );
		}

		/// <summary>
		/// Parses the comma-separated form: version, width and height, then for each element its
		/// type, fill A,R,G,B, stroke A,R,G,B, stroke thickness, fill-used and stroke-used flags (1
		/// means true), a point count and that many X,Y pairs. An element with 2 points takes 13 +
		/// 4 = 17 tokens. Null input clears the list; an empty string or a version mismatch returns
		/// the struct unchanged, and a mismatch also sets isXamlSymbolVersionChanged.
		/// </summary>
		private DebugStruct ConvertStringToElement( SymbolDebug symbolDebug )
		{
			ArrayList list = new ArrayList();

			if ( symbolDebug == null )
			{
				debugStruct.list = null;
				return debugStruct;
			}

			string str = symbolDebug.DebugInfo;
			if ( str == null || str == String.Empty )
				return debugStruct;

			string[] token = str.Split( ",".ToCharArray() );

			int j = 0;
			xamlSymbolStoredVersion = token[j++];

			if ( xamlSymbolStoredVersion != xamlSymbolCurrentVersion )
			{
				isXamlSymbolVersionChanged = true;
				return debugStruct;
			}

			debugStruct.size.Width = Convert.ToInt32( token[j++], 10 );
			debugStruct.size.Height = Convert.ToInt32( token[j++], 10 );

			// The loop stops before the last token, which is never read as element data.
			if ( token != null )
				while( j < token.Length-1 )
				{
					Element e = new Element();

					// skip past a blank line
					if ( token[j] == String.Empty )
					{
						j++;
						if ( j >= ( token.Length - 1 ) )
							continue;
					}

					e.type = Convert.ToInt32( token[j++], 10 );
					int A = Convert.ToInt32( token[j++], 10 );
					int R = Convert.ToInt32( token[j++], 10 );
					int G = Convert.ToInt32( token[j++], 10 );
					int B = Convert.ToInt32( token[j++], 10 );

					e.fillColor = Color.FromArgb( A, R, G, B );

					A = Convert.ToInt32( token[j++], 10 );
					R = Convert.ToInt32( token[j++], 10 );
					G = Convert.ToInt32( token[j++], 10 );
					B = Convert.ToInt32( token[j++], 10 );

					e.stroke = Color.FromArgb( A, R, G, B );

					e.strokeThickness = Convert.ToInt32( token[j++], 10 );

					int flag = Convert.ToInt32( token[j++], 10 );
					if ( flag == 1 )
						e.IsFillColorUsed = true;
					else
						e.IsFillColorUsed = false;

					flag = Convert.ToInt32( token[j++], 10 );
					if ( flag == 1 )
						e.IsStrokeColorUsed = true;
					else
						e.IsStrokeColorUsed = false;

					int countofpoints = Convert.ToInt32( token[j++], 10 );
					e.points = new ArrayList ( countofpoints );
					for ( int i = 0; i < countofpoints; i++ )
					{
						int X = Convert.ToInt32( token[j++], 10 );
						int Y = Convert.ToInt32( token[j++], 10 );

						Point P = new Point ( X, Y );
						e.points.Add( P );
					}
					list.Add( e );
				}
			debugStruct.list = list;

			return debugStruct;
		}

		/// <summary>
		/// Only the XamlPlainSymbol kind is handled, and any other string leaves the parser
		/// untouched. Creating a parser goes through the OriginalFrameworkElement setter, so it
		/// also rebuilds the debug data and marks the symbol modified.
		/// </summary>
		internal void AssignElementsToSymbol( ArrayList list, string str )
		{
			if ( str == "XamlPlainSymbol" )
			{
				if ( OriginalFrameworkElement == null )
					OriginalFrameworkElement = new NetXamlParser();

				OriginalFrameworkElement.ElementList = list;
			}
		}

		/// <summary>
		/// A null list means there was nothing to parse; otherwise the parsed elements and size
		/// replace the parser's content and the symbol's original size.
		/// </summary>
		public void SetSymbolDebugData()
		{
			DebugStruct ds = ConvertStringToElement( symbolDebugData );

			if ( ds.list == null )
				return;

			AssignElementsToSymbol( ds.list, "XamlPlainSymbol" );
			OriginalFrameworkElement.canvasSize = ds.size;
			originalSize = ds.size;
		}

		#endregion

		#region ICloneable Implementation

		/// <summary>
		/// The new instance already subscribed in its constructor, and this adds a second handler,
		/// which the two removals in Dispose account for.
		/// </summary>
		public Object Clone()
		{

			ActiveSymbol clone = new ActiveSymbol();
			if ( clone != null )
			{
				CopyProperties( this, ref clone );
				timerDelegate.callbackNotifyTimer += 
					new NetTimerDelegate.NotifyTimerDelegate( clone.TimerNotify );
			}
			return clone;
		}

		#endregion

		#region IDisposable Implementation

		public override void Dispose( )
		{
			// A clone holds two subscriptions (constructor and Clone); removing an absent one is harmless.
			timerDelegate.callbackNotifyTimer -= 
				new NetTimerDelegate.NotifyTimerDelegate( this.TimerNotify );
			timerDelegate.callbackNotifyTimer -= 
				new NetTimerDelegate.NotifyTimerDelegate( this.TimerNotify );
			// Drops the host callback so this symbol no longer requests redraws.
			callbackNotifyRedraw = null;
			base.Dispose ();
		}

		#endregion
	}

	/// <summary>
	/// The items array sets the drop-down order with None first, and GetStrItems is called only
	/// after items is filled.
	/// </summary>
	public class AnimationModeOptionsConverter : SymbolFactoryTypeConverter
	{
		public AnimationModeOptionsConverter()
		{
			items = new object[4] 
			{
				AnimationModeOptions.None,
				AnimationModeOptions.AnalogColorFill,
				AnimationModeOptions.DiscreteColorFill,
				AnimationModeOptions.AnalogIntegerColorFill
			};

			GetStrItems();
		}

		public override object ConvertTo( ITypeDescriptorContext context,
			System.Globalization.CultureInfo culture, object value, Type destinationType )
		{
			// Only AnimationModeOptions values are turned into display strings here; everything
			// else goes to the base converter.
			if ( destinationType == typeof( string ) && value != null &&
				value is AnimationModeOptions )

				return base.ValueToString( ( AnimationModeOptions )value );

			return base.ConvertTo( context, culture, value, destinationType );
		}
	}

	public class AnimationModeOptionsEditor : MyBaseEditor
	{
		public AnimationModeOptionsEditor () : base ()
		{
		}
		/// <summary>
		/// A negative index from the drop-down leaves the value unchanged; otherwise the index is
		/// cast straight to the enum.
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			AnimationModeOptionsConverter cEditor = new AnimationModeOptionsConverter();
			int index = DropDownProcedure ( provider, GetTypeItems(cEditor) );
			if ( index >= 0 )
				value = ( AnimationModeOptions ) ( ( short )index );

			return base.EditValue( context, provider, value );
		}
	}

	public class BackStyleOptionsConverter : SymbolFactoryTypeConverter
	{
		public BackStyleOptionsConverter()
		{
			items = new object[2] 
			{
				BackStyleOptions.Transparent,
				BackStyleOptions.Opaque
			};

			GetStrItems();
		}

		public override object ConvertTo( ITypeDescriptorContext context,
			System.Globalization.CultureInfo culture, object value, Type destinationType )
		{
			if ( destinationType == typeof( string ) && value != null &&
				value is BackStyleOptions )

				return base.ValueToString( ( BackStyleOptions )value );

			return base.ConvertTo( context, culture, value, destinationType );
		}
	}

	public class BackStyleOptionsEditor : MyBaseEditor
	{
		public BackStyleOptionsEditor () : base ()
		{
		}
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			BackStyleOptionsConverter cEditor = new BackStyleOptionsConverter();
			int index = DropDownProcedure ( provider, GetTypeItems(cEditor) );

			// Maps the chosen position back to a value through the converter's item list.
			if ( index >= 0 )
				value = cEditor.IndexToValue ( index );

			return base.EditValue( context, provider, value );
		}
	}
}
