using System;
using System.Drawing;

namespace ControlsLib
{
	/// <summary>
	/// Vector class implementation.
	/// </summary>
	public struct Vector
	{
		/// <summary>
		/// Empty vector (0;0)
		/// </summary>
		public static readonly Vector Empty = new Vector();
		#region Private Properites
		/// <summary>
		/// X coordinate of the outline
		/// </summary>
		private decimal x;
		/// <summary>
		/// Y coordinate of the outline
		/// </summary>
		private decimal y;
		#endregion
		#region Public Properties 
		/// <summary>
		/// X coordinate property.
		/// </summary>
		public decimal X
		{
			get{return this.x;}
			set{this.x = value;}
		}
		/// <summary>
		/// Alias for X
		/// </summary>
		public decimal Width
		{
			get{return this.x;}
			set{this.x = value;}
		}
		/// <summary>
		/// Y coordinate property
		/// </summary>
		public decimal Y
		{
			get{return this.y;}
			set{this.y = value;}
		}
		/// <summary>
		/// Alias for Y
		/// </summary>
		public decimal Height
		{
			get{return this.y;}
			set{this.y = value;}
		}
		/// <summary>
		/// Rotation in radians. The range is 0 - 2 * PI.
		/// </summary>
		public decimal Rotation
		{
			get
			{
				// Atan2 returns -PI..PI; adding 2*PI moves negative angles into 0..2*PI, for
				// example (0,-1) gives 3*PI/2.
				double angle =  Math.Atan2((double)this.Y,(double)this.X);
				if (angle < 0) {
					angle = angle + 2*Math.PI;
				}
				return (decimal)angle;
			}
			set
			{				
				// Keeps the current length and changes only the direction; an empty vector stays
				// (0,0).
				Vector v = Vector.FromPolar(Lenght,value);
				this.X = v.X;
				this.Y = v.Y;
			}		
		}
		/// <summary>
		/// Length of the vector.
		/// </summary>
		public decimal Lenght 
		{
			get { return Abs(); }
			set 
			{
				// Keeps the current direction; for an empty vector Rotation is 0, so the new
				// length lies along +X.
				Vector v = Vector.FromPolar(value,Rotation);
				this.X = v.X;
				this.Y = v.Y; 
			}
		}
		/// <summary>
		/// Array setter/getter for primary direstion and secondary directions.
		/// </summary>
		public decimal this[Direction direction] 
		{
			get 
			{
				return direction == Direction.X ? X : Y;
			}
			set 
			{
				if (direction == Direction.X) {
					this.X = value;
				} else {
					this.Y = value;
				}
			}
		}
		/// <summary>
		/// Check if the vector is empty (0;0)
		/// </summary>
		public bool IsEmpty {
			get {
				return x==0 && y==0;
			}
		}
		#endregion
		
		#region Constructor:
		/// <summary>
		/// Instantiate the vector using its component values.
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		public Vector(decimal x, decimal y)
		{
			this.x = x;
			this.y = y;
		}
		/// <summary>
		/// Point and SizeF values are converted to decimal here, and a float that is too large for
		/// decimal throws.
		/// </summary>
		public Vector(Point point) : this ((decimal)point.X, (decimal)point.Y)
		{}
		public Vector(Size size) : this (size.Width, size.Height)
		{}
		public Vector(SizeF size) : this ((decimal)size.Width, (decimal)size.Height)
		{}
		/// <summary>
		/// The primary value goes on the axis named by direction and the secondary on the other
		/// axis, so Vertical with (5,2) gives (2,5).
		/// </summary>
		public Vector(Direction direction, decimal primary, decimal secodary)
		{
			if (direction == Direction.X) {
				x = primary;
				y = secodary;
			} else {
				y = primary;
				x = secodary;
			}
		}
		public Vector(Direction direction, Point point) : this (direction, (decimal)point.X, (decimal)point.Y) 
		{}
		#endregion
		#region class functions
		//-----------------
		// class functions:
		/// <summary>
		/// Instantiate the vector using polar coordinates.
		/// </summary>
		/// <param name="lenght">Length of vector</param>
		/// <param name="angle">Radian angle 0 - 2PI</param>
		/// <returns></returns>
		public static Vector FromPolar(decimal Lenght, decimal angle)
		{
			return new Vector(Lenght*(decimal)Math.Cos((double)angle), Lenght*(decimal)Math.Sin((double)angle));
		}
		#endregion

		#region methods override
		/// <summary>
		/// Returns the HasCode for this instance.
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode() 
		{
			// Every vector returns the same hash, which stays consistent with any equality at the
			// cost of hash spread.
			return 0;
		}
		/// <summary>
		/// Returns true when Object is a Vector equal to this instance.
		/// </summary>
		/// <param name="o"></param>
		/// <returns></returns>
		public override bool Equals(object o) 
		{
			return base.Equals(o);
		}
		#endregion

		#region Other methods:
		/// <summary>
		/// Calculates the length of the vector.
		/// </summary>
		/// <returns></returns>
		public decimal Abs() 
		{
			// The sum of squares is computed in decimal before the square root, so very large
			// components overflow with an exception instead of a float.
			return (decimal)Math.Sqrt((double)(x*x+y*y));
		}
	
		/// <summary>
		/// Snaps to grid
		/// </summary>
		/// <returns>The snapped vector</returns>
		public Vector Quant(decimal xGrid, decimal yGrid)
		{
			decimal resX, resY;
			if (xGrid != 0)
				resX = (decimal)Math.Round(x/xGrid)*xGrid;
			else 
				resX = x;
			if (yGrid != 0)
				resY = (decimal)Math.Round(y/yGrid)*yGrid;
			else 
				resY = y;
			
			return new Vector(resX, resY);
		}
		public Vector QuantX(decimal xGrid)
		{
			decimal resX;
			if (xGrid != 0)
				resX = (decimal)Math.Round(x/xGrid)*xGrid;
			else 
				resX = x;

			return new Vector(resX, y);
		}
		public Vector QuantY(decimal yGrid)
		{
			decimal resY;
			if (yGrid != 0)
				resY = (decimal)Math.Round(y/yGrid)*yGrid;
			else 
				resY = y;
			
			return new Vector(x, resY);
		}
		/// <summary>
		/// The opposite of the indexer: it returns the axis that is not named by direction.
		/// </summary>
		public decimal GetSecondaryValue(Direction direction) 
		{
			return direction == Direction.X ? Y : X;
		}
		#endregion

		#region math operator overloads
		/// <summary>
		/// Returns the same vector, used for vector calculations in general.
		/// </summary>
		/// <param name="v"></param>
		/// <returns></returns>
		public static Vector operator +(Vector v) 
		{
			return v;
		}
		/// <summary>
		/// Return the negate vector.
		/// </summary>
		/// <param name="v"></param>
		/// <returns></returns>
		public static Vector operator -(Vector v) 
		{
			return new Vector(-v.X,-v.Y);
		}
		/// <summary>
		/// Vector adition.
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <returns></returns>
		public static Vector operator +(Vector a, Vector b) 
		{
			return new Vector(a.X+b.X,a.Y+b.Y);
		}
		/// <summary>
		/// Vector subtraction.
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <returns></returns>
		public static Vector operator -(Vector a, Vector b) 
		{
			return new Vector(a.X-b.X,a.Y-b.Y);
		}
		/// <summary>
		/// Vector and scalar multiplication.
		/// </summary>
		/// <param name="v"></param>
		/// <param name="a"></param>
		/// <returns></returns>
		public static Vector operator *(Vector v, decimal a) 
		{
			return new Vector(v.X*a,v.Y*a);
		}
		/// <summary>
		/// Component wise multiplication.
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <returns></returns>
		public static Vector operator *(Vector a, Vector b) 
		{
			return new Vector(a.X * b.X, a.Y * b.Y);
		}
		/// <summary>
		/// Vector and scalar division.
		/// </summary>
		/// <param name="v"></param>
		/// <param name="a"></param>
		/// <returns></returns>
		public static Vector operator /(Vector v, decimal a) 
		{
			// Dividing by zero throws DivideByZeroException, because decimal division has no
			// infinity.
			return new Vector(v.X/a,v.Y/a);
		}
		/// <summary>
		/// Equals operator. Returns true when both components are equal.
		/// </summary>
		/// <param name="v1"></param>
		/// <param name="v2"></param>
		/// <returns></returns>
		public static bool operator ==(Vector v1, Vector v2) 
		{
			return v1.X==v2.X && v1.Y==v2.Y;
		}
		/// <summary>
		/// Does not equals operator. Returns true when one compenent is unequal.
		/// </summary>
		/// <param name="v1"></param>
		/// <param name="v2"></param>
		/// <returns></returns>
		public static bool operator !=(Vector v1, Vector v2) 
		{
			return v1.X!=v2.X || v1.Y!=v2.Y;
		}
		
		public override string ToString()
		{
			return "{"+x.ToString()+";"+y.ToString()+"}";
		}
		#endregion
	
		#region Convert from and to another type
		/// <summary>
		/// Cast from Point to Vector.
		/// </summary>
		/// <param name="point"></param>
		/// <returns></returns>
		public static implicit operator Vector(Point point) 
		{
			return new Vector(point);
		}
		/// <summary>
		/// Cast from Size to Vector.
		/// </summary>
		/// <param name="size"></param>
		/// <returns></returns>
		public static implicit operator Vector(Size size) 
		{
			return new Vector(size);
		}
		/// <summary>
		/// Cast from SizeF to Vector.
		/// </summary>
		/// <param name="size"></param>
		/// <returns></returns>
		public static implicit operator Vector(SizeF size) 
		{
			return new Vector(size);
		}
		/// <summary>
		/// Cast from Vector to SizeF.
		/// </summary>
		/// <param name="vector"></param>
		/// <returns></returns>
		public static implicit operator SizeF(Vector vector) 
		{
			return new SizeF((float)vector.X, (float)vector.Y);
		}
		/// <summary>
		/// Cast from Vector to Point.
		/// </summary>
		/// <param name="vector"></param>
		/// <returns></returns>
		public static explicit operator Point(Vector vector) 
		{
			// The casts truncate toward zero, so 2.9 becomes 2 and -2.9 becomes -2.
			return new Point((int)vector.X, (int)vector.Y);
		}
		/// <summary>
		/// Cast from Vector to Size.
		/// </summary>
		/// <param name="vector"></param>
		/// <returns></returns>
		public static explicit operator Size(Vector vector) 
		{
			return new Size((int)vector.X, (int)vector.Y);
		}
		/// <summary>
		/// Converts a vector to the truncated point value of it.
		/// </summary>
		/// <returns></returns>
		public Point Truncate()
		{
			return new Point((int)this.x, (int)this.y);
		}
		/// <summary>
		/// Converts a vector to the truncated point value of it.
		/// </summary>
		/// <returns></returns>
		public Size TruncateSize()
		{
			return new Size((int)this.x, (int)this.y);
		}
		#endregion
	}
}
