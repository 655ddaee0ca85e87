using System;
using System.Drawing;
using NetToolKit;

namespace ControlsLib
{
	/// <summary>
	/// Structure for a rectangle of two-dimensional vectors with floating point coordinates.
	/// </summary>
	public struct VectorRectangle
	{
		private decimal x;
		private decimal y;
		private decimal width;
		private decimal height;
		public decimal X 
		{
			get 
			{
				return x;
			}
			set 
			{
				x = value;
			}
		}
		public decimal Y 
		{
			get 
			{
				return y;
			}
			set 
			{
				y = value;
			}
		}

		public decimal Width 
		{
			get 
			{
				return width;
			}
			set 
			{
				width = value;
			}
		}
		public decimal Height 
		{
			get 
			{
				return height;
			}
			set 
			{
				height = value;
			}
		}

		public Vector Location 
		{
			get 
			{
				return new Vector( x, y );
			}
			set 
			{
				x = value.X;
				y = value.Y;
			}
		}
		public Vector Size 
		{
			get 
			{
				return new Vector( width, height );
			}
			set 
			{
				width = value.X;
				height = value.Y;
			}
		}

		public decimal Top { get { return y; } }
		public decimal Bottom { get { return y + height; } }
		public decimal Left { get { return x; } }
		public decimal Right { get { return x + width; } }

		public Vector TopLeft { get { return new Vector( Left, Top ); } }
		public Vector BottomLeft { get { return new Vector( Left, Bottom ); } }
		public Vector TopRight { get { return new Vector( Right, Top ); } }
		public Vector BottomRight { get { return new Vector( Right, Bottom ); } }

		public decimal CenterX { get { return x + width / 2; } }
		public decimal CenterY { get { return y + height / 2; } }

		public Vector TopCenter { get { return new Vector( CenterX, Top ); } }
		public Vector BottomCenter { get { return new Vector( CenterX, Bottom ); } }
		public Vector LeftCenter { get { return new Vector( Left, CenterY ); } }
		public Vector RightCenter { get { return new Vector( Right, CenterY ); } }
		public Vector Center { get { return new Vector( CenterX, CenterY ); } }

		/// <summary>
		/// Initializes a new instance of the VectorRectangle class with the specified location and size.
		/// </summary>
		public VectorRectangle( decimal x, decimal y, decimal width, decimal height )
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
		/// <summary>
		/// Initializes a new instance of the VectorRectangle class with the specified location and size.
		/// </summary>
		public VectorRectangle( Vector location, Vector size ):this( location.X, location.Y, size.X, size.Y )
		{
		}
		/// <summary>
		/// Rectangle ints widen to decimal implicitly, so no casts are needed here.
		/// </summary>
		public VectorRectangle( Rectangle rect ):this( rect.X, rect.Y, rect.Width, rect.Height )
		{
		}
		/// <summary>
		/// Casting a float that is NaN or out of range to decimal throws OverflowException.
		/// </summary>
		public VectorRectangle( RectangleF rect ):this( (decimal)rect.X, (decimal)rect.Y, (decimal)rect.Width, (decimal)rect.Height )
		{
		}

		
		/// <summary>
		/// Equals is overridden but the hash comes from the base ValueType implementation.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode ();
		}

		/// <summary>
		/// Return area of rectangle.
		/// </summary>
		public decimal Area()
		{
			return width * height;
		}
		/// <summary>
		/// Checks if vector v is in rectangle.
		/// </summary>
		public bool Contains( Vector v )
		{
			bool result = false;
			if ( Left <= v.X && v.X <= Right 
				&& Top <= v.Y && v.Y <= Bottom)
				result = true;
			else
				result = false;

			return result;
		}
		/// <summary>
		/// Returns a copy of the specified rectangle with positive width and height.
		/// </summary>
		public VectorRectangle PositiveRectangle()
		{
			decimal x = Math.Min( Left, Right );
			decimal y = Math.Min( Top, Bottom );
			decimal w = Math.Abs( Width );
			decimal h = Math.Abs( Height );
			return new VectorRectangle( x, y, w, h );
		}
		/// <summary>
		/// Returns a copy of the specified rectangle with coordinates quantized into the specified grid.
		/// </summary>
		public VectorRectangle Quant( decimal xGrid, decimal yGrid )
		{
			Vector pos = Location;
			return new VectorRectangle( pos.Quant( xGrid, yGrid ), Size.Quant( xGrid, yGrid ) );
		}
		/// <summary>
		/// Returns a copy of the specified rectangle with X coordinate quantized into the specified grid.
		/// </summary>
		public VectorRectangle QuantX( decimal xGrid )
		{
			Vector pos = Location;
			return new VectorRectangle( pos.QuantX( xGrid ), Size.QuantX( xGrid ) );
		}
		/// <summary>
		/// Returns a copy of the specified rectangle with Y coordinate quantized into the specified grid.
		/// </summary>
		public VectorRectangle QuantY( decimal yGrid )
		{
			Vector pos = Location;
			return new VectorRectangle( pos.QuantY( yGrid ), Size.QuantY( yGrid ) );
		}

		/// <summary>
		/// Checks if rectangle has zero height and width.
		/// </summary>
		public bool IsEmpty 
		{
			get 
			{
				return width == 0 && height == 0;
			}
		}

		/// <summary>
		/// Return true if rect.Location == location && rect.Size == size, false otherwise.
		/// </summary>
		public override bool Equals(object o)
		{
			try 
			{
				return this == (VectorRectangle)o;
			}
			catch 
			{
				return false;
			}
		}
		/// <summary>
		/// Return true if v1.Location == v2.Location && v1.Size == v2.Size, false otherwise.
		/// </summary>
		public static bool operator==( VectorRectangle v1, VectorRectangle v2 ) 
		{
			return v1.Location == v2.Location && v1.Size == v2.Size;
		}
		/// <summary>
		/// Return true if v1.Location != v2.Location || v1.Size != v2.Size.
		/// </summary>
		public static bool operator!=( VectorRectangle v1, VectorRectangle v2 ) 
		{
			return !(v1.Location == v2.Location) || !(v1.Size == v2.Size);
		}
		public override string ToString()
		{
			return ("{(" + Location + ";" + Size + "}");
		}
		/// <summary>
		/// Implicit conversion of Rectangle to VectorRectangle.
		/// </summary>
		public static implicit operator VectorRectangle( Rectangle rect )
		{
			return new VectorRectangle( rect );
		}
		/// <summary>
		/// Implicit conversion of RectangleF to VectorRectangle.
		/// </summary>
		public static implicit operator VectorRectangle( RectangleF rect )
		{
			return new VectorRectangle( rect );
		}
		/// <summary>
		/// Implicit conversion of VectorRectangle  to RectangleF.
		/// </summary>
		public static implicit operator RectangleF( VectorRectangle rect )
		{
			// This conversion is implicit even though decimal to float can lose precision.
			return new RectangleF( (float)rect.X, (float)rect.Y, (float)rect.Width, (float)rect.Height );
		}
		/// <summary>
		/// Explicit conversion of VectorRectangle to Rectangle.
		/// </summary>
		public static explicit operator Rectangle( VectorRectangle rect )
		{
			// The int casts truncate toward zero, the same as Truncate, so 2.7 becomes 2 and -2.7
			// becomes -2.
			return new Rectangle( (int)rect.X, (int)rect.Y, (int)rect.Width, (int)rect.Height );
		}
		/// <summary>
		/// Returns truncated Rectangle.
		/// </summary>
		public Rectangle Truncate()
		{
			return new Rectangle( (int)x, (int)y, (int)width, (int)height );
		}
		/// <summary>
		/// Returns rounded Rectangle.
		/// </summary>
		public Rectangle Round()
		{
			// Math.Round on decimal uses banker's rounding: 2.5 gives 2 and 3.5 gives 4.
			return new Rectangle( (int)Math.Round( x, 0 ), (int)Math.Round( y, 0 ), (int)Math.Round( width, 0 ), (int)Math.Round( height, 0 ) );
		}
	}
}
