/*
 * Draws a grid inside the control's drawing rectangle. The back colour is filled unless it is
 * transparent. A transparent ForeColor then stops drawing before the outline and the inner lines.
 * Horizontal lines come from the Hs list and vertical lines from the Ws list, so Rows and Columns
 * only trigger repaints and do not set the line count.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

namespace ControlsLib
{
	/// <summary>
	/// Summary description for Table.
	/// </summary>
	public class Table:AlphaControl
	{	
		public float m_LineWidth = 1;
		public float LineWidth{get{return m_LineWidth;}set{m_LineWidth=value;Invalidate();}}

		#region Component Designer generated code
		private System.ComponentModel.IContainer components;
		private int m_Rows = 2;
		public int Rows{get{return m_Rows;}set{m_Rows=value;Invalidate();}}

		private int m_Columns = 2;
		public int Columns{get{return m_Columns;}set{m_Columns=value;Invalidate();}}

		List<int> m_Ws = new List<int>();
		/// <summary>
		/// Replacing these lists through the setters does not invalidate the control, unlike Rows,
		/// Columns and LineWidth.
		/// </summary>
		public List<int> Ws{get{return m_Ws;}set{m_Ws=value;}}

		private bool m_SameWidth = true;
		public bool SameWidth{get{return m_SameWidth;}set{m_SameWidth=value;}}

		List<int> m_Hs = new List<int>();
		public List<int> Hs{get{return m_Hs;}set{m_Hs=value;}}

		private bool m_SameHeight = true;
		public bool SameHeight{get{return m_SameHeight;}set{m_SameHeight=value;}}

		#endregion

		public Table()
		{
			InitializeComponent();
		}

		
		#region Public Properites
		public int RowCount
		{
			get{return Rows;}
			set{Rows=value;}
		}
		public int ColumnCount
		{
			get{return Columns;}
			set{Columns=value;}
		}
		#endregion
		protected  override  void OnPaint(PaintEventArgs pe)
		{
			DrawTable(pe.Graphics);
			base.OnPaint(pe);
		}
		public	override void Draw(Graphics gx)
		{
			DrawTable(gx);
		}
		internal void DrawTable(Graphics g)
		{
			// The rectangle is derived from LineWidth and Bounds, so the drawing uses the
			// control's position in parent coordinates.
			Rectangle drawrect = GetDrawRect(LineWidth,Bounds);

			if(Back_Color != Color.Transparent)
			{
				m_BackBrush = GlobalFunctions.GetBrush(Back_Color);
				g.FillRectangle(m_BackBrush,drawrect);
			}

			if(ForeColor == Color.Transparent)
				return;
			g.DrawRectangle(GlobalFunctions.GetPen(ForeColor,LineWidth),drawrect);
						
			int  x,y;
			Point point1,point2;

			x = Location.X;
			y = Location.Y;

			int h,hsum;
			hsum = 0;
			y = drawrect.Top;
			for(int i=0;i<Hs.Count;i++)
			{
				h = Hs[i];
				point1 = new Point(drawrect.Left,y+h);
				point2 = new Point(drawrect.Right,y+h);
				g.DrawLine(GlobalFunctions.GetPen(ForeColor,LineWidth),point1.X,point1.Y,point2.X,point2.Y);
			}

			int w,wsum;
			wsum = 0;
			x = drawrect.Left;
			for(int j=0;j<Ws.Count;j++)
			{
				w = Ws[j];
				point1 = new Point(x+w,drawrect.Top);
				point2 = new Point(x+w,drawrect.Bottom);
				g.DrawLine(GlobalFunctions.GetPen(ForeColor,LineWidth),point1.X,point1.Y,point2.X,point2.Y);
			}
		}

		#region Dispose
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
	}
}
