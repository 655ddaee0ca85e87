/*
 * Models and paints a tank-style level gauge: the gauge is filled from the bottom up to a level
 * that is scaled between a minimum and a maximum. Its appearance can change with the current level
 * or with discrete flags, using a list of bands that each carry a breakpoint, a colour and a
 * style. Draw copies the Active* values into the working colours and blink mode, applies the band
 * rules, and calls ComputePieces to split the bounds into empty, fill and surface rectangles. It
 * then paints those rectangles and the border. One static timer is shared by every instance and
 * calls TimerNotify on each subscribed gauge, which toggles the blink phase and asks the host to
 * redraw through callbackNotifyRedraw.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Diagnostics;
using System.Reflection;
using NetToolKit;
using SymbolFactoryNetEngine;

namespace SymbolFactoryDotNet
{
	
	internal sealed class Cutaway : ICloneable, IDisposable
	{
		/// <summary>
		/// Raised when the gauge needs a repaint: when DisableAnimation changes, when the timer
		/// sees IsBandValueChanged, or when the blink phase flips.
		/// </summary>
		public delegate void NotifyRedrawDelegate();

		const short MinimumBandCount = 0;

		/// <summary>
		/// The Active* values are the settings the host asks for. At the start of every Draw they
		/// are copied into FillColor, BlinkMode and BlinkColor, which band rules may then override
		/// for that one paint.
		/// </summary>
		private Color activeBlinkColor;
		private Color activeFillColor;

		[NonSerialized,Obfuscation(Feature="renaming",Exclude=true,StripAfterObfuscation=true)]public NotifyRedrawDelegate callbackNotifyRedraw = null;

		internal string AnalogColorFillModeText = "Enable Analog Color Fill Animations";
		internal string DiscreteColorFillModeText = "Enable Discrete Color Fill Animations";
		internal string AnalogIntegerColorFillModeText = "Enable Analog Integer Color Fill Animations";
		internal string AnimationModeCaptionText = "";
		internal bool HideBandCount = false;
		internal bool HideAnalogColorFillNotes = false;
		internal bool HideDiscreteColorFillNotes = false;
		internal bool HideAnalogIntegerColorFillNotes = false;
		/// <summary>
		/// Set by callers after they change band values; the next TimerNotify redraws once and
		/// clears it.
		/// </summary>
		[Obfuscation(Feature="renaming",Exclude=true,StripAfterObfuscation=true)]public bool IsBandValueChanged = false;

		const CutawayBlinkModeOptions DefaultBlinkMode = CutawayBlinkModeOptions.CutawayNoBlink;
		const int DefaultBandCount = 7;
		
		private AnimationModeOptions animationMode = AnimationModeOptions.None;
		private short bandCount=MinimumBandCount;
		private Color blinkColor = Color.Red;
		private CutawayBlinkModeOptions blinkMode = DefaultBlinkMode;
		private BlinkSpeedOptions blinkSpeed = BlinkSpeedOptions.Medium_800;
		private BorderTypeOptions borderType = BorderTypeOptions.BorderTypeInset;
		private Color emptyColor = Color.FromArgb(50,50,50);
		private Color fillColor = Color.FromArgb(0,0,255);
		private double level = 50.0;
		private short levelInt = 50;
		private double levelMax = 100.0;
		private double levelMin = 0.0;
		private bool multiColorFill = false;
		private string userNote1="";
		private string userNote2="";
		private string userNote3="";
		private bool waterSurface = true;
		
		private CutawayBandCollection bands = new CutawayBandCollection();
		private CutawayBlinkModeOptions activeBlinkMode = DefaultBlinkMode;
		private bool blinkStateOn = true;
		private bool disableAnimation = false;
		private RectangleF emptyRectangle = new Rectangle(0,0,0,0);
		private RectangleF fillRectangle = new Rectangle(0,0,0,0);
		private RectangleF insetRectangle = new Rectangle(0,0,0,0);
		private bool isModified = true;
		private bool isDataCacheValid = false;
		private long visibleAnimationMode = 99;
		private RectangleF surfaceRectangle = new Rectangle(0,0,0,0);

		/// <summary>
		/// Static, so all gauges share one timer; each constructor and each Clone adds another
		/// handler to its callback list.
		/// </summary>
		[NonSerialized,Obfuscation(Feature="renaming",Exclude=true,StripAfterObfuscation=true)]public static NetTimerDelegate timerDelegate = new NetTimerDelegate();
		
		public Cutaway()
		{
			// Seeds the Active* values from the defaults, so the first Draw does not overwrite the
			// working colours with empty values.
			ActiveBlinkMode = BlinkMode;
			ActiveBlinkColor = BlinkColor;
			ActiveFillColor = FillColor;
			// Restarts the shared timer with a 400 interval on every construction, then subscribes
			// this instance.
			timerDelegate.StartTimer(400);
			timerDelegate.callbackNotifyTimer+=new NetTimerDelegate.NotifyTimerDelegate(TimerNotify);
		}

		#region Public Properties
		[Obfuscation(Feature="renaming",Exclude=true,StripAfterObfuscation=true)]
		public AnimationModeOptions AnimationMode
		{
			get{ return animationMode;}
			set
			{
				if(animationMode == value) return;
				// Values that are not defined in the enum are silently ignored, and the mode stays
				// as it was.
				if(Enum.IsDefined(animationMode.GetType(),value))
				{
					animationMode = value;
					SetModifiedFlag();
				}
			}
		}


		[Obfuscation(Feature="renaming",Exclude=true,StripAfterObfuscation=true)]
		public short BandCount
		{
			// The count is read from the collection itself rather than from the bandCount field,
			// so bands added through SetBand or SetBands are counted too.
			get{ return (short)bands.Count;}
			set
			{
				int iCurCount;
				int idx;
				// Negative counts are ignored; zero removes every band.
				if(value<MinimumBandCount) return;
				iCurCount = (int)bands.Count;
				// Shrinking removes bands from the end, so the remaining bands keep their indices
				// and settings.
				if(iCurCount>value)
				{
					int cnt = iCurCount - value;
					for(idx=0;idx<cnt;idx++)
					{
						this.bands.RemoveAt(iCurCount-1-idx);
					}
				}
				else if(iCurCount<value)
				{
					for(idx=iCurCount;idx<value;idx++)
					{
						// The caption is one-based, for example index 2 becomes "Band3".
						string sCaption="Band";
						sCaption+=idx+1;
						CutawayBands band;
						// If the gauge already had at least seven bands before growing, every new
						// band gets breakpoints of -1, a transparent colour and original-colour
						// style. Otherwise indices 0 to 6 take the preset descending breakpoints
						// 90 down to 10.
						if(iCurCount>=DefaultBandCount)
						{
							band = new CutawayBands(-1,-1,false,CutawayBandStyleOptions.BandOriginalColor,Color.Transparent,sCaption);
						}
						else
						{
							switch(idx)
							{
								case 0:
									band = new CutawayBands(90,90,false,CutawayBandStyleOptions.BandBlink,Color.Red,sCaption);
									break;
								case 1:
									band = new CutawayBands(80,80,false,CutawayBandStyleOptions.BandChangeColor,Color.Yellow,sCaption);
									break;
								case 2:
									band = new CutawayBands(70,70,false,CutawayBandStyleOptions.BandOriginalColor,Color.Green,sCaption);
									break;
								case 3:
									band = new CutawayBands(50,50,false,CutawayBandStyleOptions.BandChangeColor,Color.Yellow,sCaption);
									break;
								case 4:
									band = new CutawayBands(30,30,false,CutawayBandStyleOptions.BandBlink,Color.Red,sCaption);
									break;
								case 5:
									band = new CutawayBands(20,20,false,CutawayBandStyleOptions.BandChangeColor,Color.Yellow,sCaption);
									break;
								case 6:
									band = new CutawayBands(10,10,false,CutawayBandStyleOptions.BandBlink,Color.Red,sCaption);
									break;
								default:
									band = new CutawayBands(-1,-1,false,CutawayBandStyleOptions.BandOriginalColor,Color.Transparent,sCaption);
									break;
							}
						}
						bands.Add(band);
					}
				}
				// Keeps the field in step with the collection after a resize.
				bandCount = (short)bands.Count;
				SetModifiedFlag();
			}
		}

		[Obfuscation(Feature="renaming",Exclude=true,StripAfterObfuscation=true)]
		public Color BlinkColor
		{
			get{ return blinkColor;}
			set
			{
				if(blinkColor == value) return;
				blinkColor = value;
				SetModifiedFlag();
			}
		}

		[Obfuscation(Feature="renaming",Exclude=true,StripAfterObfuscation=true)]
		public CutawayBlinkModeOptions BlinkMode
		{
			get{ return blinkMode;}
			// Unlike most setters, this one does not compare against the old value first, so every
			// assignment marks the gauge modified.
			set
			{
				blinkMode = value;
				SetModifiedFlag();
			}
		}

		
		[Obfuscation(Feature="renaming",Exclude=true,StripAfterObfuscation=true)]
		public BlinkSpeedOptions BlinkSpeed
		{
			get{ return blinkSpeed;}
			set
			{
				blinkSpeed = value;
				SetModifiedFlag();
			}
		}

		[Obfuscation(Feature="renaming",Exclude=true,StripAfterObfuscation=true)]
		public BorderTypeOptions BorderType
		{
			get{ return borderType;}
			set
			{
				if(value == borderType) return;
				borderType = value;
				SetModifiedFlag();
			}
		}

		[Obfuscation(Feature="renaming",Exclude=true,StripAfterObfuscation=true)]
		public Color EmptyColor
		{
			get{ return emptyColor;}
			set
			{
				if(value == emptyColor) return;
				emptyColor = value;
				SetModifiedFlag();
			}
		}

		[Obfuscation(Feature="renaming",Exclude=true,StripAfterObfuscation=true)]
		public Color FillColor
		{
			get{ return fillColor;}
			set
			{
				if(value == fillColor) return;
				fillColor = value;
				SetModifiedFlag();
			}
		}

		[Obfuscation(Feature="renaming",Exclude=true,StripAfterObfuscation=true)]
		public double Level
		{
			get{ return level;}
			set
			{
				if(value == level) return;
				level = value;
				SetModifiedFlag();
			}
		}
		[Obfuscation(Feature="renaming",Exclude=true,StripAfterObfuscation=true)]
		public short LevelInt
		{
			get{ return levelInt;}
			set
			{
				if(value == levelInt) return;
				levelInt = value;
				SetModifiedFlag();
			}
		}

		[Obfuscation(Feature="renaming",Exclude=true,StripAfterObfuscation=true)]
		public double LevelMax
		{
			get{ return levelMax;}
			set
			{
				if(value == levelMax) return;
				levelMax = value;
				SetModifiedFlag();
			}
		}

		[Obfuscation(Feature="renaming",Exclude=true,StripAfterObfuscation=true)]
		public double LevelMin
		{
			get{ return levelMin;}
			set
			{
				if(value == levelMin) return;
				levelMin = value;
				SetModifiedFlag();
			}
		}

		[Obfuscation(Feature="renaming",Exclude=true,StripAfterObfuscation=true)]
		public bool MultiColorFill
		{
			get{ return multiColorFill;}
			set
			{
				if(value == multiColorFill) return;
				multiColorFill = value;
				SetModifiedFlag();
			}
		}

		[Obfuscation(Feature="renaming",Exclude=true,StripAfterObfuscation=true)]
		public string UserNote1
		{
			get{ return userNote1;}
			set
			{
				if(value == userNote1) return;
				userNote1 = value;
				SetModifiedFlag();
			}
		}

		[Obfuscation(Feature="renaming",Exclude=true,StripAfterObfuscation=true)]
		public string UserNote2
		{
			get{ return userNote2;}
			set
			{
				if(value == userNote2) return;
				userNote2 = value;
				SetModifiedFlag();
			}
		}

		[Obfuscation(Feature="renaming",Exclude=true,StripAfterObfuscation=true)]
		public string UserNote3
		{
			get{ return userNote3;}
			set
			{
				if(value == userNote3) return;
				userNote3 = value;
				SetModifiedFlag();
			}
		}

		[Obfuscation(Feature="renaming",Exclude=true,StripAfterObfuscation=true)]
		public bool WaterSurface
		{
			get{ return waterSurface;}
			set
			{
				if(value == waterSurface) return;
				waterSurface = value;
				SetModifiedFlag();
			}
		}
		#endregion
		#region Status Properties
		
		
		[Obfuscation(Feature="renaming",Exclude=true,StripAfterObfuscation=true)]
		public CutawayBlinkModeOptions ActiveBlinkMode
		{
			get{ return activeBlinkMode;}
			set
			{
				// Undefined blink modes are ignored. This setter and ActiveBlinkColor do not mark
				// the gauge modified, unlike ActiveFillColor.
				if(Enum.IsDefined(activeBlinkMode.GetType(), value))
				{
					activeBlinkMode = value;
				}
			}
		}

		[Obfuscation(Feature="renaming",Exclude=true,StripAfterObfuscation=true)]
		public Color ActiveBlinkColor
		{
			get{return activeBlinkColor;}
			set
			{
				if(activeBlinkColor == value) return;
				activeBlinkColor = value;
			}
		}


		[Obfuscation(Feature="renaming",Exclude=true,StripAfterObfuscation=true)]
		public Color ActiveFillColor
		{
			get{return activeFillColor;}
			set
			{
				if(activeFillColor == value) return;
				activeFillColor = value;
				SetModifiedFlag();
			}
		}

		[Obfuscation(Feature="renaming",Exclude=true,StripAfterObfuscation=true)]
		public bool BlinkStateOn
		{
			get{ return blinkStateOn;}
			set
			{
				blinkStateOn = value;
			}
		}

		[Obfuscation(Feature="renaming",Exclude=true,StripAfterObfuscation=true)]
		public bool DisableAnimation
		{
			get{ return disableAnimation;}
			set
			{
				disableAnimation = value;
				// Redraws right away, so switching animation off or on is visible without waiting
				// for a timer tick.
				if(callbackNotifyRedraw!=null) callbackNotifyRedraw();
			}
		}


		[Obfuscation(Feature="renaming",Exclude=true,StripAfterObfuscation=true)]
		public RectangleF EmptyRectangle
		{
			get{ return emptyRectangle;}
			set
			{
				emptyRectangle = value;
			}
		}

		[Obfuscation(Feature="renaming",Exclude=true,StripAfterObfuscation=true)]
		public RectangleF FillRectangle
		{
			get{ return fillRectangle;}
			set
			{
				fillRectangle = value;
			}
		}

		[Obfuscation(Feature="renaming",Exclude=true,StripAfterObfuscation=true)]
		public RectangleF InsetRectangle
		{
			get{ return insetRectangle;}
			set
			{
				insetRectangle = value;
			}
		}

		
		[Obfuscation(Feature="renaming",Exclude=true,StripAfterObfuscation=true)]
		public bool IsModified
		{
			get{ return isModified;}
			set
			{
				isModified = value;
				// Any modification also makes the data cache stale.
				if(value) IsDataCacheValid = false;
			}
		}

		[Obfuscation(Feature="renaming",Exclude=true,StripAfterObfuscation=true)]
		public bool IsDataCacheValid
		{
			get{ return isDataCacheValid;}
			set
			{
				isDataCacheValid = value;
			}
		}

		[Obfuscation(Feature="renaming",Exclude=true,StripAfterObfuscation=true)]
		public long VisibleAnimationMode
		{
			get{ return visibleAnimationMode;}
			set
			{
				visibleAnimationMode = value;
			}
		}

		[Obfuscation(Feature="renaming",Exclude=true,StripAfterObfuscation=true)]
		public RectangleF SurfaceRectangle
		{
			get{ return surfaceRectangle;}
			set
			{
				surfaceRectangle = value;
			}
		}

		#endregion
		#region Internal
		
		/// <summary>
		/// Splits the bounds into the areas that Draw paints. The inset is the bounds shrunk on
		/// each side by the numeric value of BorderType. The fill runs from the level's y
		/// coordinate down to the inset bottom. The surface is a strip 7% of the inset height tall,
		/// sitting on top of the fill; for an inset height of 100 it is 7 pixels. The empty area
		/// runs from the inset top to the surface top.
		/// </summary>
		public void ComputePieces(Rectangle bounds)
		{
			InsetRectangle = bounds;
			int borderSize = (int)BorderType;
			InsetRectangle = RectangleF.Inflate(InsetRectangle,-borderSize,-borderSize);
			FillRectangle = InsetRectangle;
			FillRectangle = RectangleF.FromLTRB(FillRectangle.Left,GetInsetCoordFromLevel(Level),FillRectangle.Right,FillRectangle.Bottom);
			SurfaceRectangle = InsetRectangle;
			SurfaceRectangle = RectangleF.FromLTRB(SurfaceRectangle.Left,SurfaceRectangle.Top,SurfaceRectangle.Right,FillRectangle.Top);
			SurfaceRectangle = RectangleF.FromLTRB(SurfaceRectangle.Left,SurfaceRectangle.Bottom-(int)(InsetRectangle.Height*0.07),SurfaceRectangle.Right,SurfaceRectangle.Bottom);
			// Stops the surface strip from rising above the control when the level is near the
			// maximum.
			SurfaceRectangle = RectangleF.FromLTRB(SurfaceRectangle.Left,Math.Max(SurfaceRectangle.Top,(float)bounds.Top),SurfaceRectangle.Right,SurfaceRectangle.Bottom);
			// At the minimum level, or with WaterSurface off, the strip collapses to zero height
			// at the fill top, and DrawSurface then skips it.
			if(Level-LevelMin < 0.0001 || !WaterSurface)
				SurfaceRectangle = RectangleF.FromLTRB(SurfaceRectangle.Left,SurfaceRectangle.Bottom,SurfaceRectangle.Right,SurfaceRectangle.Bottom);
			EmptyRectangle = InsetRectangle;
			// The empty area ends at the surface top, so it never overlaps the surface strip or
			// the fill.
			EmptyRectangle = RectangleF.FromLTRB(EmptyRectangle.Left,EmptyRectangle.Top,SurfaceRectangle.Right,SurfaceRectangle.Top);
		}

		/// <summary>
		/// Paints only the parts that fall inside invalidRectangle. The order matters: first the
		/// band and disable rules pick the colours, then ComputePieces lays out the rectangles,
		/// then the empty area, fill or multicolour bands, and surface are painted, and the border
		/// is drawn last.
		/// </summary>
		public void Draw(Graphics g,Rectangle boundsRectangle,Rectangle invalidRectangle)
		{
			FillColor = ActiveFillColor;
			BlinkMode = ActiveBlinkMode;
			BlinkColor = ActiveBlinkColor;
			if(AnimationMode == AnimationModeOptions.AnalogColorFill || AnimationMode == AnimationModeOptions.AnalogIntegerColorFill)
			{
				// In analog modes the band that contains Level decides the look. ChangeColor
				// replaces the fill colour, and Blink forces blinking in the band's colour.
				int OnBand = GetBandFromValue(Level);
				switch(GetBandStyle(OnBand))
				{
					case (short)CutawayBandStyleOptions.BandOriginalColor:
						break;
					case (short)CutawayBandStyleOptions.BandChangeColor:
						FillColor = GetBandColor(OnBand);
						break;
					case (short)CutawayBandStyleOptions.BandBlink:
						BlinkColor = GetBandColor(OnBand);
						BlinkMode = CutawayBlinkModeOptions.CutawayBlink;
						break;
				}
			}
			if(AnimationMode == AnimationModeOptions.DiscreteColorFill)
			{
				// In discrete mode the first band whose DiscreteValue is true wins. A result of -1
				// (no band set) leaves the colours as they are.
				int OnBand = GetBandFromDiscreteValues();
				if(OnBand>=0)
				{
					switch(GetBandStyle(OnBand))
					{
						case (short)CutawayBandStyleOptions.BandOriginalColor:
							break;
						case (short)CutawayBandStyleOptions.BandChangeColor:
							FillColor = GetBandColor(OnBand);
							break;
						case (short)CutawayBandStyleOptions.BandBlink:
							BlinkColor = GetBandColor(OnBand);
							BlinkMode = CutawayBlinkModeOptions.CutawayBlink;
							break;
					}
				}
			}
			// Disabling animation undoes any band override and forces the steady, non-blinking
			// look.
			if(DisableAnimation)
			{
				FillColor = ActiveFillColor;
				BlinkMode = CutawayBlinkModeOptions.CutawayNoBlink;
				BlinkColor = ActiveBlinkColor;
				BlinkStateOn = true;
			}

			Color onColor = FillColor;
			Color offColor = EmptyColor;
			if(BlinkMode != CutawayBlinkModeOptions.CutawayNoBlink)
			{
				// During the on phase of a blink, both the empty and the fill areas are painted in
				// the blink colour. The off phase shows the normal colours.
				if(BlinkStateOn)
				{
					onColor = BlinkColor;
					offColor = BlinkColor;
				}
				else
				{
					onColor = FillColor;
					offColor = EmptyColor;
				}
			}
			ComputePieces(boundsRectangle);
			
			RectangleF invalidArea = EmptyRectangle;
			invalidArea.Intersect(invalidRectangle);
		
			SolidBrush brush = new SolidBrush(offColor);
			g.FillRectangle(brush,invalidArea);
			brush.Dispose();
			brush = null;
			bool isBlinking = false;
			if(BlinkMode != CutawayBlinkModeOptions.CutawayNoBlink)isBlinking = true;
			// Bands are painted as separate colours only when MultiColorFill is on, the mode is
			// analog, there are at least two bands, and the gauge is not in a blink-on phase.
			// Otherwise the fill is one solid colour.
			if(!(this.MultiColorFill && (AnimationMode == AnimationModeOptions.AnalogColorFill || AnimationMode == AnimationModeOptions.AnalogIntegerColorFill) && BandCount > 1 && !(isBlinking && BlinkStateOn)))
			{
				invalidArea = fillRectangle;
				invalidArea = RectangleF.Intersect(invalidArea,invalidRectangle);
				brush = new SolidBrush(onColor);
				g.FillRectangle(brush,invalidArea);
				brush.Dispose();
				brush = null;
				DrawSurface(g,onColor);
			}
			else
			{
				DrawMulticolorFill(g,GetBandFromValue(Level),invalidRectangle);
			}
			bool doBorder = false;
			// The border lies outside the inset, so it is redrawn only when the invalid area
			// reaches past the inset edges.
			if(invalidRectangle.Left<InsetRectangle.Left || invalidRectangle.Top<InsetRectangle.Top || invalidRectangle.Right > InsetRectangle.Right || invalidRectangle.Bottom > InsetRectangle.Bottom )
				doBorder = true;
			if(doBorder && BorderType == BorderTypeOptions.BorderTypeInset)
			{
				// Two grey lines on the left and top and two white lines on the right and bottom
				// give a sunken look.
				Pen pen = new Pen(Color.FromArgb(128,128,128),1.0f);
				g.DrawLine(pen,new Point(boundsRectangle.Left,boundsRectangle.Bottom),new Point(boundsRectangle.Left,boundsRectangle.Top));
				g.DrawLine(pen,new Point(boundsRectangle.Left,boundsRectangle.Top),new Point(boundsRectangle.Right,boundsRectangle.Top));
				g.DrawLine(pen,new Point(boundsRectangle.Left+1,boundsRectangle.Bottom-1),new Point(boundsRectangle.Left+1,boundsRectangle.Top+1));
				g.DrawLine(pen,new Point(boundsRectangle.Left+1,boundsRectangle.Top+1),new Point(boundsRectangle.Right-1,boundsRectangle.Top+1));
				pen.Dispose();
				pen=null;
				pen = new Pen(Color.White,1.0f);
				g.DrawLine(pen,new Point(boundsRectangle.Right-1,boundsRectangle.Top+1),new Point(boundsRectangle.Right-1,boundsRectangle.Bottom-1));
				g.DrawLine(pen,new Point(boundsRectangle.Right-1,boundsRectangle.Bottom-1),new Point(boundsRectangle.Left,boundsRectangle.Bottom-1));
				g.DrawLine(pen,new Point(boundsRectangle.Right-2,boundsRectangle.Top+2),new Point(boundsRectangle.Right-2,boundsRectangle.Bottom-2));
				g.DrawLine(pen,new Point(boundsRectangle.Right-2,boundsRectangle.Bottom-2),new Point(boundsRectangle.Left+1,boundsRectangle.Bottom-2));
			}
			else if(doBorder && BorderType == BorderTypeOptions.BorderTypeFixedSingle)
			{
				Pen pen = new Pen(Color.Black,2.0f);
				g.DrawRectangle(pen,boundsRectangle);
				pen.Dispose();
				pen=null;
			}
		}
		
		/// <summary>
		/// Each band gets a horizontal slice of the inset. Slice 0 runs from the inset top down to
		/// breakpoint 0, slice i runs from breakpoint i-1 down to breakpoint i, and the last slice
		/// runs down to the inset bottom. Each slice is clipped to the fill rectangle and the
		/// invalid area, so only the filled part shows band colours.
		/// </summary>
		public void DrawMulticolorFill(Graphics g,int bandIndex,Rectangle invalidRectangle)
		{
			int Idx;
			ArrayList pieces = new ArrayList();
			for(Idx=0;Idx<BandCount;Idx++)
			{
				pieces.Add(InsetRectangle);
			}
			if(this.AnimationMode==AnimationModeOptions.AnalogIntegerColorFill)
			{
				for(Idx=1;Idx<BandCount;Idx++)
				{
					// The integer mode places slices by BandIntBreakpoint; the other modes use the
					// double breakpoints.
					int intY = GetInsetCoordFromLevel(GetBandIntBreakpoint(Idx-1));
					pieces[Idx]= RectangleF.FromLTRB(((RectangleF)pieces[Idx]).Left,intY,((RectangleF)pieces[Idx]).Right,((RectangleF)pieces[Idx]).Bottom);
				};
			}
			else
			{
				for(Idx=1;Idx<BandCount;Idx++)
				{
					int intY = GetInsetCoordFromLevel(GetBandBreakpoint(Idx-1));
					pieces[Idx]= RectangleF.FromLTRB(((RectangleF)pieces[Idx]).Left,intY,((RectangleF)pieces[Idx]).Right,((RectangleF)pieces[Idx]).Bottom);
				};
			}
			for(Idx=0;Idx<BandCount-1;Idx++)
			{
				// Each slice's bottom is set to the top of the next slice, so the slices stack
				// without gaps.
				pieces[Idx]= RectangleF.FromLTRB(((RectangleF)pieces[Idx]).Left,((RectangleF)pieces[Idx]).Top,((RectangleF)pieces[Idx]).Right,((RectangleF)pieces[Idx+1]).Top);
			};
			for(Idx=0;Idx<BandCount;Idx++)
			{
				RectangleF rect = (RectangleF)pieces[Idx];
				rect = RectangleF.Intersect(rect,fillRectangle);
				rect = RectangleF.Intersect(rect,(RectangleF)invalidRectangle);
				Color drawColor = ActiveFillColor;
				// A band with style 0 is painted in ActiveFillColor; any other style uses the
				// band's own colour.
				if(GetBandStyle(Idx)!=0)	drawColor = GetBandColor(Idx);
				SolidBrush brush = new SolidBrush(drawColor);
				g.FillRectangle(brush,rect);
				brush.Dispose();
				// The surface strip takes the colour of the band that holds the current level.
				if(Idx==bandIndex)DrawSurface(g,drawColor);
			}
		}
		
		/// <summary>
		/// Paints the surface strip as a vertical gradient: 40 brighter at the top and 60 darker at
		/// the bottom than the given colour. Nothing is painted when the strip has collapsed.
		/// </summary>
		public void DrawSurface(Graphics g,Color surfaceColor)
		{
			if(SurfaceRectangle.Height>0)
			{
				Color topColor = NetColor.GetAdjustColorBrightness(surfaceColor, 40), bottomColor = NetColor.GetAdjustColorBrightness(surfaceColor, -60);
				NetColor.DrawGradientRectangle(g, SurfaceRectangle, true, 10, bottomColor, topColor);
			}
		}

		
		/// <summary>
		/// The band getters return a neutral value for any out-of-range index (0, false,
		/// transparent, or the original-colour style), and the setters ignore such an index.
		/// Callers can therefore probe past the end of the list without checks.
		/// </summary>
		public double GetBandBreakpoint(int index)
		{
			if( index<0 || index >= bands.Count)
			{
				return(0);
			}
			return( bands[index].BandBreakPoint );
		}

		public void SetBandBreakpoint(int index, double Value)
		{
			if(index<0 || index >= bands.Count)
			{
				return;
			}
			if(Value == bands[index].BandBreakPoint) return;
			bands[index].BandBreakPoint = Value;
		}

		public bool GetDiscreteValue(int index)
		{
			if( index<0 || index >= bands.Count)
			{
				return(false);
			}
			return( bands[index].DiscreteValue );
		}

		public void SetDiscreteValue(int index, bool Value)
		{
			if(index<0 || index >= bands.Count)
			{
				return;
			}
			if(Value == bands[index].DiscreteValue) return;
			bands[index].DiscreteValue = Value;
		}

		/// <summary>
		/// Returns null when the index is at or past the end of the list.
		/// </summary>
		public CutawayBands GetBand(int index)
		{
			if(bands==null ||  bands.Count <= index)
			{
				return(null);
			}
			return(bands[index]);
		}

		/// <summary>
		/// An index past the end appends the band instead of replacing one, so the band may end up
		/// at a different index than the one requested.
		/// </summary>
		public void SetBand(int index, CutawayBands band)
		{
			if(bands.Count>0 && bands.Count>index)
				bands[index] = band;
			else
			{
				this.bands.Add(band);
			}
		}

		public void SetBands(CutawayBandCollection newBands)
		{
			// Stores the given collection itself, so later changes made through either reference
			// affect both.
			bands = newBands;
		}

		public CutawayBandCollection GetBands()
		{
			return bands;
		}

		public bool RemoveBand(int index)
		{
			if(index < 0 || index >= bands.Count) return false;
			bands.RemoveAt(index);
			return true;
		}


		public void SetBandColor(int index, Color Value)
		{
			if(index<0 || index >= bands.Count)
			{
				Debug.Assert(false,"Cutaway:Invalid Index in SetBandColor");
				return;
			}
			if(Value == bands[index].BandColor) return;
			bands[index].BandColor = Value;
		}

		public Color GetBandColor(int index)
		{
			if( index<0 || index >= bands.Count)
			{
				return(System.Drawing.Color.Transparent);
			}
			return( bands[index].BandColor );
		}

		public int GetBandIntBreakpoint(int index)
		{
			if( index<0 || index >= bands.Count)
			{
				return(0);
			}
			return( bands[index].BandIntBreakPoint );
		}

		public void SetBandIntBreakpoint(int index, int Value)
		{
			if(index<0 || index >= bands.Count)
			{
				return;
			}
			if(Value == bands[index].BandIntBreakPoint) return;
			bands[index].BandIntBreakPoint = Value;
		}

		public void SetBandStyle(int index, short Value)
		{
			if(index<0 || index >= bands.Count)
			{
				return;
			}
			if(Value == (int)bands[index].BandStyle) return;
			CutawayBandStyleOptions testEnum = CutawayBandStyleOptions.BandOriginalColor;
			// A style number that is not defined in the enum falls back to BandOriginalColor
			// instead of being stored.
			if(Enum.IsDefined(testEnum.GetType(),(int)Value))
				bands[index].BandStyle = (CutawayBandStyleOptions)Value;
			else
				bands[index].BandStyle = CutawayBandStyleOptions.BandOriginalColor;
		}

		public short GetBandStyle(int index)
		{
			if( index<0 || index >= bands.Count)
			{
				return( (int)CutawayBandStyleOptions.BandOriginalColor );
			}
			return( (short)bands[index].BandStyle );
		}

		
		/// <summary>
		/// Maps a level to a y coordinate inside the inset, with higher levels giving smaller y.
		/// Example: with min 0, max 100, inset bottom 120 and height 100, a level of 50 gives pct
		/// 0.5 and y = 120 - 50 = 70. When max equals min, the current fill bottom is returned to
		/// avoid dividing by zero.
		/// </summary>
		public int GetInsetCoordFromLevel(double levelValue)
		{
			if(LevelMax==LevelMin) return((int)FillRectangle.Bottom);
			double pct = (levelValue - LevelMin)/(LevelMax-LevelMin);
			return((int)InsetRectangle.Bottom - (int)(InsetRectangle.Height * pct));
		}

		
		public void SetModifiedFlag()
		{
			this.SetModifiedFlag(true);
		}
		
		/// <summary>
		/// Passing false marks the data cache valid again; passing true invalidates it.
		/// </summary>
		public void SetModifiedFlag(bool modified)
		{
			IsModified = modified;
			if(modified)
				IsDataCacheValid = false;
			else
				IsDataCacheValid = true;
		}

		/// <summary>
		/// Returns the area to repaint when the level moves. In analog modes, crossing into another
		/// band can change colours everywhere, so the whole client area is returned, and Level is
		/// left unchanged. Otherwise the surface strip is computed at both levels and their
		/// vertical span, widened by 1 pixel, is returned. This path leaves Level set to the
		/// clamped new value and the pieces laid out for it.
		/// </summary>
		public RectangleF GetInvalidRectFromLevelChange(Rectangle clientRectangle,double oldLevel,double newLevel)
		{
			if(AnimationMode == AnimationModeOptions.AnalogColorFill || AnimationMode == AnimationModeOptions.AnalogIntegerColorFill)
			{
				if(GetBandFromValue(newLevel) != GetBandFromValue(oldLevel))
				{
					return (RectangleF)clientRectangle;
				}
			}

			Level = NetMisc.NetClamp(oldLevel, LevelMin,LevelMax);
			ComputePieces(clientRectangle);
			RectangleF invalidRectangle = SurfaceRectangle;
			Level = NetMisc.NetClamp(newLevel, LevelMin,LevelMax);
			ComputePieces(clientRectangle);

			invalidRectangle = RectangleF.FromLTRB(invalidRectangle.Left,Math.Min(invalidRectangle.Top-1,SurfaceRectangle.Top-1),invalidRectangle.Right,Math.Max(invalidRectangle.Bottom+1,SurfaceRectangle.Bottom+1));

			return invalidRectangle;	
		}

		/// <summary>
		/// Bands are checked in order, and the first band whose breakpoint the value reaches is
		/// returned, so breakpoints are expected to descend. With the seven default bands, a level
		/// of 50 fails 90, 80 and 70 and matches band 3. A level of 5 matches none of the first six
		/// bands and falls through to the last band, whose own breakpoint is never tested.
		/// </summary>
		public int GetBandFromValue(double Value)
		{
			if(AnimationMode == AnimationModeOptions.AnalogIntegerColorFill)
			{
				for(int I=0;I<BandCount-1;I++)
				{
					if(Value>=GetBandIntBreakpoint(I)) return I;
				}				
			}
			else
			{
				for(int I=0;I<BandCount-1;I++)
				{
					if(Value>=GetBandBreakpoint(I)) return I;
				}
			}
			return(BandCount-1);
		}

		public int GetBandFromDiscreteValues()
		{
			for(int I=0;I<BandCount;I++)
			{
				if(GetDiscreteValue(I)) return I;
			}
			return(-1);
		}

		/// <summary>
		/// Only the first matching case runs on each tick. A pending band change redraws first;
		/// otherwise a gauge that stopped blinking in its off phase is switched back on; otherwise
		/// the blink phase is recomputed.
		/// </summary>
		public void TimerNotify()
		{
			if(IsBandValueChanged)
			{
				if(callbackNotifyRedraw!=null) callbackNotifyRedraw();
				IsBandValueChanged=false;
			}
			else if(BlinkMode == CutawayBlinkModeOptions.CutawayNoBlink && !BlinkStateOn)
			{
				BlinkStateOn=true;
				if(callbackNotifyRedraw!=null) callbackNotifyRedraw();
			}
			else if(BlinkMode != CutawayBlinkModeOptions.CutawayNoBlink)
			{
				bool LastBlinkState = BlinkStateOn;
				// Masking with int.MaxValue keeps the tick count non-negative after it wraps. The
				// phase is on for the first s milliseconds of every 2s-millisecond cycle, where s
				// is the numeric value of BlinkSpeed. With s = 800 and a tick of 1000, 1000 % 1600
				// = 1000, which is not below 800, so the phase is off.
				BlinkStateOn = ((System.Environment.TickCount & int.MaxValue) % ((int)BlinkSpeed*2))<(int)BlinkSpeed ;
				if(BlinkStateOn != LastBlinkState)
				{
					if(callbackNotifyRedraw!=null) callbackNotifyRedraw();
				}
			}
		}
		#endregion
		#region Static
		/// <summary>
		/// Copies state in three stages. First, public fields are copied by matching index,
		/// skipping the delegate fields so that the destination keeps its own callbacks and timer.
		/// Second, public properties are copied by index. Third, the bands are rebuilt as new
		/// objects, so the two gauges do not share band instances.
		/// </summary>
		public static void CopyProperties(Cutaway source,ref Cutaway dest)
		{
			if(source==null || dest==null)
			{
				Debug.Assert(false,"Null referance for Exchange Properties");
				return;
			}
			FieldInfo [] sourceFields;
			FieldInfo [] destFields;
			
			sourceFields = source.GetType().GetFields();
			destFields = dest.GetType().GetFields();
			if(sourceFields!=null && destFields!=null)
			{
				if(sourceFields.Length!=destFields.Length)
				{
					Debug.Assert(false,"ExchangeProperites: Source and Destinatin field count does not match");
					return;
				}
				for(int I=0;I<sourceFields.Length;I++)
				{
					if(sourceFields[I].Name=="callbackNotifyRedraw" ||
						sourceFields[I].Name=="timerDelegate" ||
						sourceFields[I].Name=="callbackCollectionChangeNotify" )
						continue;
					if(destFields.IsReadOnly)	continue;
					destFields[I].SetValue(dest,sourceFields[I].GetValue(source));
				}
			}
			PropertyInfo[] sourceProperties;
			PropertyInfo[] destProperties;
			sourceProperties = source.GetType().GetProperties();
			destProperties = dest.GetType().GetProperties();
			if(sourceProperties.Length!=destProperties.Length)
			{
				Debug.Assert(false,"ExchangeProperites: Source and Destinatin property count does not match");
			}
			else
			{
				for(int I=0;I<sourceProperties.Length;I++)
				{
					if(destProperties.IsReadOnly)	continue;
					destProperties[I].SetValue(dest,sourceProperties[I].GetValue(source,null),null);
				}
				// This replaces whatever bands the BandCount property copy just created in the
				// destination.
				dest.bands = new CutawayBandCollection();
				if(source.bands!=null && source.bands.Count>=0)
				{
					for(int I=0;I<source.bands.Count;I++)
					{
						CutawayBands newBand = new CutawayBands();
						newBand.BandBreakPoint = source.bands[I].BandBreakPoint;
						newBand.BandCaption = source.bands[I].BandCaption;
						newBand.BandColor = source.bands[I].BandColor;
						newBand.BandIntBreakPoint =source.bands[I].BandIntBreakPoint;
						newBand.BandStyle =source.bands[I].BandStyle ;
						newBand.DiscreteValue =source.bands[I].DiscreteValue ;
						dest.bands.Add(newBand);
					}
				}
				// These internal flags are not public fields, so the reflection pass skips them
				// and they are copied by hand here.
				dest.HideBandCount=source.HideBandCount;
				dest.HideAnalogColorFillNotes=source.HideAnalogColorFillNotes;
				dest.HideDiscreteColorFillNotes=source.HideDiscreteColorFillNotes;
				dest.HideAnalogIntegerColorFillNotes=source.HideAnalogIntegerColorFillNotes;
			}
		}

		#endregion
		#region Interface Impl

		/// <summary>
		/// These methods return comma-separated lists of option names in a fixed order, for hosts
		/// that present the enum choices.
		/// </summary>
		public string BandStyleString()
		{
			return("OriginalColor,ChangeColor,Blink");
		}
		public string BlinkModeString()
		{
			return("NoBlink,Blink");
		}
		public string BlinkSpeedString()
		{
			return("Fast_400,Medium_800,Slow_1200");
		}
		public string BorderTypeString()
		{
			return("None,Fixed Single,Inset");
		}
		/// <summary>
		/// Default control size: 30 wide and 120 tall.
		/// </summary>
		public Size GetDefaultSize()
		{
			return(new Size(30,120));
		}
		public void OnTimerNotify()
		{
		}
		/// <summary>
		/// The new gauge subscribes to the timer in its constructor, and the line below subscribes
		/// it a second time.
		/// </summary>
		public Object Clone()
		{
			Cutaway NewCutaway = new Cutaway();
			if(NewCutaway!=null)
			{
				CopyProperties(this,ref NewCutaway);
				timerDelegate.callbackNotifyTimer+=new NetTimerDelegate.NotifyTimerDelegate(NewCutaway.TimerNotify);
			}
			return(NewCutaway);
		}

		public void Dispose()
		{
			// A clone holds two subscriptions (constructor and Clone); removing an absent one is harmless.
			timerDelegate.callbackNotifyTimer-=new NetTimerDelegate.NotifyTimerDelegate(TimerNotify);
			timerDelegate.callbackNotifyTimer-=new NetTimerDelegate.NotifyTimerDelegate(TimerNotify);
			// Clears the collection in place. Any holder that shares it through SetBands or
			// GetBands sees it emptied as well.
			if(bands!=null) bands.Clear();
		}
		#endregion

	}
}
