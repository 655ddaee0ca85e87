/*
 * One value range of an ActiveSymbol: its analog and integer breakpoints, a discrete flag, a style
 * that decides how it overrides the symbol's fill or blink, a color and a caption. Every value
 * setter except BandCaption notifies the owning symbol when its value actually changes, which
 * makes the symbol redraw at once.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using DesignTimeTool;

namespace SymbolFactoryNetEngine
{
	[Serializable]
	[TypeConverter(typeof(BandConverter))]
    public class Band : GlobalizedObject
	{
		/// <summary>
		/// Set to 1 by the owner-aware constructor and by ActiveSymbol.SetBandSymbolType.
		/// </summary>
		public int symbolType;

		/// <summary>
		/// Back reference used for change notification; it is not serialized, so it stays null
		/// until the owner reattaches it.
		/// </summary>
		[NonSerializedAttribute]
		internal ActiveSymbol symbol;

		#region Local_Variables

		private double bandBreakPoint;
		private int bandIntBreakPoint;
		private bool discreteValue;
		private BandStyleOptions bandStyle;
		private Color bandColor;
		private string bandCaption;

		#endregion
		
		public Band()
		{
			bandBreakPoint = 0.0;
			bandIntBreakPoint = 0;
			discreteValue = false;
			bandStyle = BandStyleOptions.Original;
			bandColor = Color.Black;
			bandCaption = "Band";
		}

		public Band( double breakPoint, int intBreakPoint, bool discrete, BandStyleOptions style, Color color, string caption )
		{
			BandIntBreakPoint = intBreakPoint;
			BandBreakPoint = breakPoint;
			DiscreteValue = discrete;
			BandStyle = style;
			BandColor = color;
			BandCaption = caption;
		}
		/// <summary>
		/// The owner is assigned before the setters run, so each initial value also notifies it.
		/// </summary>
		public Band( double breakPoint, int intBreakPoint, bool discrete, BandStyleOptions style, Color color, string caption, ref object symbol )
		{
			symbolType = 1;
			this.symbol = ( ActiveSymbol )symbol;

			BandIntBreakPoint = intBreakPoint;
			BandBreakPoint = breakPoint;
			DiscreteValue = discrete;
			BandStyle = style;
			BandColor = color;
			BandCaption = caption;
		}

		public double BandBreakPoint
		{
			get
			{
				return bandBreakPoint;
			}
			set
			{
				if ( bandBreakPoint == value )
					return;

				bandBreakPoint = value;

                UpdateActiveSymbol();
            }
		}

		public int BandIntBreakPoint
		{
			get
			{
				return bandIntBreakPoint;
			}
			set
			{
				if ( bandIntBreakPoint == value )
					return;
				
				bandIntBreakPoint = value;

                UpdateActiveSymbol();
            }
		}

		[Editor(typeof(MyBoolEditor),typeof(UITypeEditor)),
		TypeConverter(typeof(MyBoolConverter))]
		public bool DiscreteValue
		{
			get
			{
				return discreteValue;
			}
			set
			{
				if ( discreteValue == value )
					return;
				
				discreteValue = value;

                UpdateActiveSymbol();
            }
		}

		public BandStyleOptions BandStyle
		{
			get
			{
				return bandStyle;
			}
			set
			{
				if ( bandStyle == value )
					return;
				
				bandStyle = value;

                UpdateActiveSymbol();
            }
		}

		public Color BandColor
		{
			get
			{
				return bandColor;
			}
			set
			{
				if ( bandColor == value )
					return;

				bandColor = value;

                UpdateActiveSymbol();
            }
		}

		public string BandCaption
		{
			get
			{
				return bandCaption;
			}
			set
			{
				bandCaption = value;
			}
		}

		/// <summary>
		/// Raises the owner's flag and calls TimerNotify at once, which redraws and clears the flag
		/// in that same call.
		/// </summary>
		private void UpdateActiveSymbol()
		{
			if ( symbol != null )
			{
				symbol.IsBandValueChanged = true;
				symbol.TimerNotify ();
			}
		}
	}
}
