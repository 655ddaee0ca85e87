/*
 * Draws text as seven-segment digits with GDI+ in a fixed-pitch row. A static table maps each
 * supported character to a bit mask of lit segments. CalculateRegions builds seven polygon
 * outlines once, relative to a digit's top-left corner, and caches them in segmentPaths.
 * PaintString walks the text, and PaintDigit fills each cached polygon at the current pen position
 * with the active or inactive brush. Setters that change segment geometry drop the cache so the
 * next paint rebuilds it, and GetDigitsWidth measures text with the same advances that PaintString
 * uses.
 */
using System;
using System.Drawing;
using NetToolKit;
using DataStore;

namespace ControlsLib
{
	public class DigitsDisplay
	{
		/// <summary>
		/// Default geometry in pixels; with these values a digit cell is 12 by 24 and each
		/// character advances by 15.
		/// </summary>
		private int digitWidth = 12;
		private int digitHeight = 24;
		private int digitSpace = 3;
		private int segmentThickness = 2;
		private int segmentSpace = 1;
		private Color activeColor = Color.Lime;
		private Color inactiveColor = Color.DarkGreen;
		/// <summary>
		/// Seven outlines indexed in bit order: top, bottom, left top, right top, left bottom,
		/// right bottom, middle. Null means they must be rebuilt before painting.
		/// </summary>
		private Vector[][] segmentPaths = null;

		/// <summary>
		/// Shared by all instances; keys are boxed chars and values are int masks, which
		/// PaintString casts back to Segments.
		/// </summary>
		private static System.Collections.Hashtable CharSegments = new System.Collections.Hashtable();
		
		/// <summary>
		/// Each flag's bit position equals the index of its outline in segmentPaths, which is how
		/// PaintDigit pairs bits with polygons. All is 127, the seven low bits set.
		/// </summary>
		private enum Segments
		{
			Top		= 1 << 0,
			Bottom	= 1 << 1,
			LeftTop = 1 << 2,
			RightTop = 1 << 3,
			LeftBottom = 1 << 4,
			RightBottom = 1 << 5,
			Middle = 1 << 6,
			None = 0,
			All = 127,
		}

		/// <summary>
		/// Fills the character table once per process. Only the digits, upper-case A to F, space
		/// and minus are keys, so lower-case letters are not drawn.
		/// </summary>
		static DigitsDisplay()
		{
			CharSegments.Add( '0', (int) Segments.LeftTop | (int) Segments.RightTop | (int) Segments.LeftBottom 
				| (int) Segments.RightBottom | (int) Segments.Top | (int) Segments.Bottom );
			CharSegments.Add( '1', (int) Segments.RightTop | (int) Segments.RightBottom );
			CharSegments.Add( '2', (int) Segments.Top | (int) Segments.RightTop | (int) Segments.Middle 
				| (int) Segments.LeftBottom | (int) Segments.Bottom );
			CharSegments.Add( '3', (int) Segments.Top | (int) Segments.RightTop | (int) Segments.Middle
				| (int) Segments.RightBottom | (int) Segments.Bottom );
			CharSegments.Add( '4', (int) Segments.LeftTop | (int) Segments.RightTop | (int) Segments.Middle 
				| (int) Segments.RightBottom );
			CharSegments.Add( '5', (int) Segments.Top | (int) Segments.LeftTop | (int) Segments.Middle 
				| (int) Segments.RightBottom | (int) Segments.Bottom );
			CharSegments.Add( '6', (int) Segments.Top | (int) Segments.LeftTop | (int) Segments.Middle | (int) Segments.RightBottom 
				| (int) Segments.LeftBottom | (int) Segments.Bottom );
			CharSegments.Add( '7', (int) Segments.Top | (int) Segments.RightTop | (int) Segments.RightBottom );
			CharSegments.Add( '8', (int) Segments.All );
			CharSegments.Add( '9', (int) Segments.LeftTop | (int) Segments.RightTop | (int) Segments.Top 
				| (int) Segments.Bottom | (int) Segments.RightBottom | (int) Segments.Middle );
			CharSegments.Add( ' ', (int) Segments.None );
			CharSegments.Add( '-', (int) Segments.Middle );
			CharSegments.Add( 'A', (int) Segments.Top | (int) Segments.LeftBottom | (int) Segments.LeftTop 
				| (int) Segments.RightTop | (int) Segments.RightBottom | (int) Segments.Middle );
			CharSegments.Add( 'B', (int) Segments.Bottom | (int) Segments.LeftTop 
				| (int) Segments.RightBottom | (int) Segments.LeftBottom | (int) Segments.Middle );
			CharSegments.Add( 'C', (int) Segments.Bottom | (int) Segments.LeftBottom | (int) Segments.LeftTop 
				| (int) Segments.Top );
			CharSegments.Add( 'D', (int) Segments.Bottom | (int) Segments.LeftBottom | (int) Segments.Middle 
				| (int) Segments.RightBottom | (int) Segments.RightTop );
			CharSegments.Add( 'E', (int) Segments.Bottom | (int) Segments.Middle | (int) Segments.Top 
				| (int) Segments.LeftTop | (int) Segments.LeftBottom );
			CharSegments.Add( 'F', (int) Segments.LeftBottom | (int) Segments.LeftTop | (int) Segments.Middle 
				| (int) Segments.Top );
		}

		public DigitsDisplay()
		{
		}
		/// <summary>
		/// Thickness goes through the property, which also clears the cached outlines.
		/// </summary>
		public DigitsDisplay( Color activeColor, int digitHeight, int digitSpace, int digitWidth, Color inactiveColor, int segmentSpace, int segmentThickness )
		{
			this.activeColor = activeColor;
			this.digitHeight = digitHeight;
			this.digitSpace = digitSpace;
			this.digitWidth = digitWidth;
			this.inactiveColor = inactiveColor;
			this.segmentSpace = segmentSpace;
			this.SegmentThickness = segmentThickness;
		}

		private void ClearRegions() 
		{
			this.segmentPaths = null;
		}
		
		private void AddSegmentRegion( int num, Vector[] path ) 
		{
			// nothing to do
		}
		/// <summary>
		/// Builds the outlines only when the cache is empty, so changing geometry needs
		/// ClearRegions first. vertY and half use integer division before the cast: height 24 gives
		/// vertY 12, and thickness 3 gives half 1, not 1.5.
		/// </summary>
		private void CalculateRegions() 
		{
			if ( segmentPaths == null ) 
			{
				segmentPaths = new Vector[ 7 ][];
				decimal vertY = (decimal)( digitHeight / 2 );
				decimal half = (decimal)( segmentThickness / 2 );

				// Top bar as a trapezoid whose inner edge is inset by the thickness. Defaults give
				// (1,0), (11,0), (9,2), (3,2).
				this.segmentPaths[ 0 ] = new Vector[] 
					{
						new Vector( (decimal)segmentSpace, 0 ),
						new Vector( (decimal)(digitWidth - segmentSpace), 0 ),
						new Vector( (decimal)(digitWidth - segmentSpace - segmentThickness), (decimal)segmentThickness ),
						new Vector( (decimal)(segmentSpace + segmentThickness), (decimal)segmentThickness )
					};
				AddSegmentRegion( 0, this.segmentPaths[ 0 ] );
				this.segmentPaths[ 1 ] = new Vector[] 
					{
						new Vector( (decimal)segmentSpace, (decimal)digitHeight ),
						new Vector( (decimal)(digitWidth - segmentSpace), (decimal)digitHeight ),
						new Vector( (decimal)(digitWidth - segmentSpace - segmentThickness), (decimal)(digitHeight - segmentThickness) ),
						new Vector( (decimal)(segmentSpace + segmentThickness), (decimal)(digitHeight - segmentThickness) )
					};
				AddSegmentRegion( 1, this.segmentPaths[ 1 ] );

				// Vertical bars run from segmentSpace down to vertY minus segmentSpace, so each
				// end leaves a gap before the horizontal bars.
				segmentPaths[2] = new Vector[] 
					{
						new Vector( 0, (decimal)segmentSpace ),
						new Vector( 0, vertY - (decimal)segmentSpace ),
						new Vector( (decimal)segmentThickness, vertY - (decimal)segmentSpace -(decimal)segmentThickness ),
						new Vector( (decimal)segmentThickness, (decimal)(segmentSpace + segmentThickness) )
					};
				AddSegmentRegion( 2, this.segmentPaths[ 2 ] );
				segmentPaths[3] = new Vector[] 
					{
						new Vector( digitWidth, (decimal)segmentSpace ),
						new Vector( digitWidth, vertY - (decimal)segmentSpace ),
						new Vector( digitWidth - (decimal)segmentThickness, vertY - (decimal)segmentSpace - (decimal)segmentThickness ),
						new Vector( digitWidth - (decimal)segmentThickness, (decimal)(segmentSpace + segmentThickness) )
					};
				AddSegmentRegion( 3, this.segmentPaths[ 3 ] );
				// Lower-half bars mirror the upper ones between vertY plus segmentSpace and
				// digitHeight minus segmentSpace.
				segmentPaths[4]= new Vector[] 
					{
						new Vector( 0, (decimal)(digitHeight - segmentSpace) ),
						new Vector( 0, digitHeight - vertY + (decimal)segmentSpace ),
						new Vector( (decimal)segmentThickness, digitHeight - vertY  + (decimal)segmentSpace + (decimal)segmentThickness ),
						new Vector( (decimal)segmentThickness, (decimal)(digitHeight - segmentSpace - segmentThickness) )
					};
				AddSegmentRegion( 4, this.segmentPaths[ 4 ] );
				segmentPaths[5] = new Vector[] 
					{
						new Vector( digitWidth, (decimal)(digitHeight - segmentSpace) ),
						new Vector( digitWidth, digitHeight - vertY + (decimal)segmentSpace ),
						new Vector( digitWidth - (decimal)segmentThickness, digitHeight - vertY + (decimal)segmentSpace + (decimal)segmentThickness ),
						new Vector( digitWidth - (decimal)segmentThickness, (decimal)(digitHeight - segmentSpace - segmentThickness) )
					};
				AddSegmentRegion( 5, this.segmentPaths[ 5 ] );
				// Middle bar is a hexagon pointed at both ends, centred on vertY and extending
				// half the thickness each way. Defaults give (1,12), (2,11), (10,11), (11,12),
				// (10,13), (2,13).
				this.segmentPaths[ 6 ] = new Vector[] 
					{
						new Vector( (decimal)segmentSpace, vertY ),
						new Vector( (decimal)segmentSpace + half, vertY - half ),
						new Vector( (decimal)(digitWidth - segmentSpace) - half, vertY - half ),
						new Vector( (decimal)(digitWidth - segmentSpace), vertY ),
						new Vector( (decimal)(digitWidth - segmentSpace) - half, vertY + half ),
						new Vector( (decimal)segmentSpace + half, vertY + half )
					};
				AddSegmentRegion( 6, this.segmentPaths[ 6 ] );
			}
		}
		/// <summary>
		/// Requires CalculateRegions to have run, because it indexes segmentPaths directly. pos is
		/// added to every outline point and rounded to whole pixels.
		/// </summary>
		private void PaintDigit( Graphics g, Vector pos, Segments digit ) 
		{
			activeBrush = GlobalFunctions.GetBrush( activeColor );
			inactiveBrush = GlobalFunctions.GetBrush( inactiveColor );
			
			// Bit 0 is tested and the mask is shifted right once per outline. For '1' the mask is
			// 8|32 = 40, so only outlines 3 and 5 get the active brush.
			int segs = (int) digit;
			for ( int idx=0; idx < 7; idx++ ) 
			{
				System.Drawing.Brush brush;
				System.Drawing.Point[] points = new Point[ segmentPaths[idx].Length ]; 
				
				for (int i=0; i<points.Length; i++) 
				{
					points[i].X = (int)Math.Round( segmentPaths[idx][i].X + pos.X, 0 ); 
					points[i].Y = (int)Math.Round( segmentPaths[idx][i].Y + pos.Y, 0 );
				}
				if ( segmentPaths[idx] != null ) 
				{
					if ((segs & 1) == 1) 
					{
						brush = activeBrush;
					}
					else 
					{
						brush = inactiveBrush;
					}
					// A Transparent colour skips the fill, so setting InactiveColor to Transparent
					// shows only lit segments.
					if( ((SolidBrush)brush).Color != Color.Transparent )
						g.FillPolygon( brush, points );
					
					segs >>= 1;
				}
			}
		}

		System.Drawing.SolidBrush activeBrush;
		System.Drawing.SolidBrush inactiveBrush;

		/// <summary>
		/// Advances pos.X after each drawn character. A character that is neither in the table nor
		/// ':', '.' or ',' is skipped without moving the pen.
		/// </summary>
		public void PaintString( Graphics g, Vector pos, string text ) 
		{
			CalculateRegions();

			activeBrush = GlobalFunctions.GetBrush( activeColor );
			inactiveBrush = GlobalFunctions.GetBrush( inactiveColor );
			char ch;
			foreach ( char c in text ) 
			{
				ch = c;
				if ( CharSegments.ContainsKey( ch ) ) 
				{
					PaintDigit( g, pos, (Segments)CharSegments[ch] );
					pos.X += digitSpace + digitWidth;
				}
				else if ( ch == ':' ) 
				{
					if (activeBrush.Color != Color.Transparent)
					{
						// The colon is two thickness-sized squares at 3/10 and 7/10 of the height.
						// Height 24 gives integer offsets 7 and 16.
						g.FillRectangle( activeBrush, (int)Math.Round( pos.X, 0 ), (int)Math.Round( pos.Y + digitHeight * 3 / 10, 0 ), (int)segmentThickness, (int)segmentThickness );
						g.FillRectangle( activeBrush, (int)Math.Round( pos.X, 0 ), (int)Math.Round( pos.Y + digitHeight * 7 / 10, 0 ), (int)segmentThickness, (int)segmentThickness );
					}
					pos.X += digitSpace + SegmentThickness;
				}
				else if ( ch == '.' || ch == ',' ) 
				{
					// The decimal point sits at the bottom edge of the digit cell, one thickness
					// wide.
					if (activeBrush.Color != Color.Transparent)
						g.FillRectangle( activeBrush, (int)Math.Round( pos.X, 0 ), (int)Math.Round( pos.Y + digitHeight, 0 ), (int)segmentThickness, (int)segmentThickness );
					pos.X += digitSpace + SegmentThickness;
				}
			}
		}
		
		/// <summary>
		/// Uses the same per-character advances as PaintString, trailing space included. With
		/// defaults, "12:5" gives 3*(3+12) + (3+2) = 50.
		/// </summary>
		public int GetDigitsWidth( string text ) 
		{
			int res = 0;
			char ch;
			foreach ( char c in text ) 
			{
				ch = c;
				if ( CharSegments.ContainsKey( ch ) ) 
				{
					res += digitSpace + digitWidth;
				}
				else if ( ch == ':' ) 
				{
					res += digitSpace + SegmentThickness;
				}
				else if ( ch == '.' || ch == ',' ) 
				{
					res += digitSpace + SegmentThickness;
				}
			}
			return res;
		}
		public int DigitWidth 
		{
			get 
			{
				return digitWidth;
			}
			set 
			{
				if ( digitWidth != value ) 
				{
					digitWidth = value;
					ClearRegions();
				}
			}
		}
		public int DigitHeight 
		{
			get 
			{
				return digitHeight;
			}
			set 
			{
				if ( digitHeight != value ) 
				{
					digitHeight = value;
					ClearRegions();
				}
			}
		}
		/// <summary>
		/// Spacing affects only the advance between characters, not the outlines, so the cache is
		/// kept.
		/// </summary>
		public int DigitSpace
		{
			get 
			{
				return digitSpace;
			}
			set 
			{
				if ( digitSpace != value ) 
				{
					digitSpace = value;
				}
			}
		}
		public int SegmentThickness 
		{
			get 
			{
				return segmentThickness;
			}
			set 
			{
				if ( segmentThickness != value ) 
				{
					segmentThickness = value;
					ClearRegions();
				}
			}
		}
		public int SegmentSpace 
		{
			get 
			{
				return segmentSpace;
			}
			set 
			{
				if ( segmentSpace != value ) 
				{
					segmentSpace = value;
					ClearRegions();
				}
			}
		}
		/// <summary>
		/// Colours are read into brushes on every paint, so changing them needs no cache reset.
		/// </summary>
		public Color ActiveColor 
		{
			get 
			{
				return activeColor;
			}
			set 
			{
				if ( activeColor != value ) 
				{
					activeColor = value;
				}
			}
		}
		public Color InactiveColor 
		{
			get 
			{
				return inactiveColor;
			}
			set 
			{
				if ( inactiveColor != value ) 
				{
					inactiveColor = value;
				}
			}
		}
	}
}
