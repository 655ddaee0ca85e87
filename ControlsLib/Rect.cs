/*
 * Rectangle shape that fills and outlines m_DrawRect with the fill and line settings of
 * BcDrawingBase, then lets the base draw. Its own drawing is skipped when Animation.EnableFill is
 * set. Setting Square makes the width equal the height.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ControlsLib
{
	/// <summary>
	/// Summary description for Rect.
	/// </summary>
	public class Rect : BcDrawingBase
	{
		private System.ComponentModel.IContainer components;
		public Rect()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Squares the control only at the moment it is set; later size changes are not constrained
		/// here.
		/// </summary>
		public bool Square
		{
			set
			{
				m_Square = value;
				if(m_Square)
					Width=Height;
			}
			get
			{
				return m_Square;
			}
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			if(!Animation.EnableFill)
			    DrawRect(pe.Graphics);		
			
			base.OnPaint(pe);
		}

		public override void Draw(Graphics gx)
		{
			if(!Animation.EnableFill)
				DrawRect(gx);	
			
			base.Draw(gx);
		}

		/// <summary>
		/// A transparent color skips that layer; the fill goes first so the outline stays on top of
		/// it.
		/// </summary>
		private void DrawRect( Graphics g)
		{
			if(FillColor!=Color.Transparent)
			{
				m_BackBrush = GlobalFunctions.GetBrush(FillColor);
				g.FillRectangle(m_BackBrush,m_DrawRect);
			}
			
			if(ForeColor!=Color.Transparent)
			{
				m_BasePen = GlobalFunctions.GetPen(ForeColor,LineWidth,LineStyle);
				g.DrawRectangle(m_BasePen,m_DrawRect);
			}
		}
	
		protected override void OnResize(System.EventArgs e)
		{
			base.OnResize (e);
		}

		#region Component Designer generated code
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
