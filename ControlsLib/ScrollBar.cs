/*
 * Vertical scroll bar built from up and down buttons at the ends and a draggable thumb (PosBtn) in
 * the track rcMiddle between them. Every movement goes through TopIdx, which clamps to
 * 0..ItemCount-PageCnt, repositions the thumb through UpdatePosBtn and raises OnScrolled only when
 * the index changes. Pressing the track outside the buttons starts a 100 ms timer that pages by
 * PageCnt toward the press point until the mouse is released. UpdatePosBtn hides the bar whenever
 * the items fit in one page. IsAlpha chooses between event coordinates and screen coordinates
 * shifted by CtrlPos.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace ControlsLib
{
	/// <summary>
	/// Vertical scroll bar with up, down and position buttons.
	/// </summary>
	public class ScrollBar : AlphaControl
	{
		private int m_ButtonHeight = 21;
		private MyButton UpBtn;
		private MyButton DownBtn;
		private MyButton PosBtn;
		/// <summary>
		/// Number of items visible at once; also the step used for paging.
		/// </summary>
		private int m_PageCnt = 10;
		private int m_Total = 10;
		private int m_ItemCount = 20;
		/// <summary>
		/// Track pixels per item, recomputed by UpdatePosBtn and never below 1 there.
		/// </summary>
		private int m_ItemHeight = 1;
		private System.Windows.Forms.Timer timer1;
		private bool md_found=false;
		private Point MouseDown = new Point (0, 0);
		private Point TmpPt = new Point (0, 0);
		/// <summary>
		/// Scratch value for the thumb top during a drag.
		/// </summary>
		int Temp = 0;
        public Rectangle m_ClipRect;
		
		public delegate void ScrolledDelegate (int TopIdx);
		public event ScrolledDelegate OnScrolled;
		private SolidBrush br;
		private Rectangle rcMiddle;

		private int m_TopIdx = 0;
		/// <summary>
		/// Scratch value used while clamping a new TopIdx.
		/// </summary>
		int TopTmp = 0;
		public ScrollBar()
		{
			InitializeComponent();

			UpBtn = new MyButton(false,true,true);
			UpBtn.IsUpBtn = true;
			DownBtn = new MyButton(false,true,true);
			DownBtn.IsDnBtn = true;
			PosBtn = new MyButton(false,false,false);
	
			this.Controls.Add(UpBtn);
			this.Controls.Add(DownBtn);
			this.Controls.Add(PosBtn);

			UpBtn.Click += new EventHandler(UpBtn_Click);
			DownBtn.Click += new EventHandler(DownBtn_Click);
			PosBtn.OnDrag += new MyButton.DragDelegate(PosBtn_OnDrag);

			timer1 = new System.Windows.Forms.Timer();
			timer1.Interval=100;
			timer1.Tick += new EventHandler(timer1_Tick);
			timer1.Enabled = false;			
		}

		public void SetAlpha(bool flg)
		{
			this.IsAlpha = flg;
			UpBtn.IsAlpha = flg;
			DownBtn.IsAlpha = flg;
			PosBtn.IsAlpha = flg;
		}
		
		/// <summary>
		/// Pages up when the press point is above the thumb and down when below; a press beside the
		/// thumb does nothing. Since TopIdx clamps, repeated ticks stop at either end.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			if ((MouseDown.Y-CtrlPos.Y)<
				PosBtn.Top)
				TopIdx-=PageCnt;
			else if ((MouseDown.Y-CtrlPos.Y)>
				PosBtn.Bottom)
                TopIdx+=PageCnt;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			md_found = false;
			// Both branches produce a point shifted by CtrlPos, which is then tested against each
			// button's CtrlRect.
			if(IsAlpha)
			{
				MouseDown = new Point(e.X,e.Y);
				TmpPt = MouseDown;
			}
			else
			{
				MouseDown = this.PointToClient(Control.MousePosition);
				TmpPt = new Point(MouseDown.X+CtrlPos.X,MouseDown.Y+CtrlPos.Y);
			}
			foreach(Control k in this.Controls)
			{
				if(k as MyButton != null)
					if(((MyButton)k).CtrlRect.Contains(TmpPt))
						md_found = true;
			}
			// Stored in shifted form; the timer subtracts CtrlPos again before comparing with the
			// thumb.
			MouseDown = TmpPt;
			// Presses on a button leave the timer off so the button's own click handles them.
			if (!md_found)
				timer1.Enabled = true;
			
			base.OnMouseDown (e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			timer1.Enabled = false;
			
			base.OnMouseUp (e);
		}

		private void DownBtn_Click(object sender, System.EventArgs e)
		{
			TopIdx += 1;
		}

		private void UpBtn_Click(object sender, System.EventArgs e)
		{
			TopIdx -= 1;
		}

		/// <summary>
		/// y is a movement added to the thumb top, clamped between the up button's bottom and the
		/// down button's top minus the thumb height.
		/// </summary>
		private void PosBtn_OnDrag(int x, int y) 
		{
			Temp = PosBtn.Top + y;

			if(Temp < UpBtn.Bottom)	
				Temp = UpBtn.Bottom;
			else if((Temp+PosBtn.Height) > DownBtn.Top)
			    Temp = DownBtn.Top-PosBtn.Height;

			// E.g. 5 pixels per item and the thumb 50 pixels into the track gives index 10.
			if(m_ItemHeight>1)
			    TopIdx = (Temp-UpBtn.Bottom)/m_ItemHeight;
			else
			{
				if(Temp==UpBtn.Bottom)
					TopIdx=0;
				else
				    TopIdx = m_ItemCount*(Temp-UpBtn.Bottom)/rcMiddle.Height + 1;
			}
		}

		protected override void OnPaint(PaintEventArgs pe)
        {
			br = GlobalFunctions.GetBrush(Color.WhiteSmoke);
			pe.Graphics.FillRectangle(br,rcMiddle);
			base.OnPaint (pe);
		}

		public override void Draw(Graphics gx)
		{
			br = GlobalFunctions.GetBrush(Color.WhiteSmoke);
			gx.FillRectangle(br,rcMiddle);
            UpBtn.Draw(gx);
            DownBtn.Draw(gx);
            PosBtn.Draw(gx);
		}
		
		public int ButtonHeight
		{
			get {	return m_ButtonHeight;	}
			// Re-lays out the buttons and track immediately with the new height.
			set 
			{ 
				m_ButtonHeight = value;	
				OnResize(null);
			}
		}

		protected override void OnResize(System.EventArgs e) 
		{
			// A zero-sized bar is not laid out, keeping the previous track and buttons.
			if (this.ClientRectangle.Width != 0 &&
				this.ClientRectangle.Height != 0)
			{
				UpBtn.Size = new Size(this.ClientRectangle.Width,ButtonHeight);
				UpBtn.Location = new Point(0,0);
				DownBtn.Size = new Size(this.ClientRectangle.Width,ButtonHeight);
				DownBtn.Location = new Point(0,this.ClientRectangle.Bottom - ButtonHeight);
				// In alpha mode the track is offset by CtrlRect's position; otherwise it starts
				// just below the up button.
				if (this.IsAlpha)
				    rcMiddle = new Rectangle(this.CtrlRect.Left,this.CtrlRect.Top + UpBtn.Height,
				    	this.CtrlRect.Width,this.Height-UpBtn.Height-DownBtn.Height);
				else
					rcMiddle = new Rectangle(0,UpBtn.Height,
						this.CtrlRect.Width,this.Height-UpBtn.Height-DownBtn.Height);

				UpdatePosBtn();
			}
			base.OnResize (e);
        }

		public int PageCnt
		{
			set { 
				if (m_PageCnt != value)
				{
					m_PageCnt = value; 
					UpdatePosBtn();
				}
			}
			get { return m_PageCnt;	}
		}

		/// <summary>
		/// E.g. a 300-pixel track with 20 items gives 15 pixels per item, and with 10 per page the
		/// thumb is 300 * 10 / 20 = 150 tall.
		/// </summary>
		private void UpdatePosBtn()
		{
			if (m_ItemCount > 0)
			{
				m_ItemHeight = (int)rcMiddle.Height / m_ItemCount;
				if (m_ItemHeight < 1)
					m_ItemHeight = 1;
			}

			// Everything fits in one page, so the bar is hidden and the thumb is not resized.
			if ( m_ItemCount <= m_PageCnt)
			{
				if(IsAlpha)
					this.Visible = false;
				else
				    Hide();
			}
			else
			{
				if(IsAlpha)
					this.Visible = true;
				else
					Show();

				PosBtn.Size = new Size(Width, rcMiddle.Height*m_PageCnt/m_ItemCount);

				// At or past the last page the thumb is pinned against the down button, so
				// rounding cannot leave a gap.
				if (TopIdx >= m_ItemCount-m_PageCnt)
					PosBtn.Location = new Point(0, DownBtn.Top - PosBtn.Height);
				else
				{
					if (m_ItemHeight > 1)
					PosBtn.Location = new Point(0, UpBtn.Bottom+(int)(m_TopIdx*m_ItemHeight));
					else
						PosBtn.Location = new Point(0, UpBtn.Bottom+(int)(rcMiddle.Height*m_TopIdx/m_ItemCount));
				}
			}
		}

		public int TopIdx
		{
			set
			{
				// E.g. 20 items and 10 per page: setting 15 gives 10 and setting -3 gives 0.
				if (value > (m_ItemCount-m_PageCnt))
					TopTmp = m_ItemCount-m_PageCnt;
				else 
					TopTmp = value;
				if (TopTmp < 0)
					TopTmp = 0;

				// Unchanged values raise no event and cause no repositioning.
				if(m_TopIdx != TopTmp)
				{
					m_TopIdx = TopTmp;
					UpdatePosBtn();
					if (OnScrolled!=null) OnScrolled(m_TopIdx);
				}
			}
			get { return m_TopIdx; }
		}

		public int ItemCount
		{
			set {
				if (m_ItemCount != value)
				{
					m_ItemCount = value;
					UpdatePosBtn();
				}
			}
			get { return m_ItemCount; }
		}

		public int ItemHeight
		{
			set
			{
				if (m_ItemHeight != value)
				{
					m_ItemHeight = value;
					UpdatePosBtn();
				}
			}
			get {return m_ItemHeight;}
		}

		/// <summary>
		/// Unhooks and disposes the child buttons and timer and drops OnScrolled subscribers, so a
		/// late timer tick or drag cannot reach a disposed bar.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}

				OnScrolled = null;
				if (UpBtn!=null)
				{
					UpBtn.Click -= new EventHandler(UpBtn_Click);
					UpBtn.Dispose();
					UpBtn = null;
				}
				if (DownBtn!=null)
				{
					DownBtn.Click -= new EventHandler(DownBtn_Click);
					DownBtn.Dispose();
					DownBtn = null;
				}
				if (PosBtn!=null)
				{
					PosBtn.OnDrag -= new MyButton.DragDelegate(PosBtn_OnDrag);
					PosBtn.Dispose();
					PosBtn = null;
				}
				if (timer1!=null)
				{
					timer1.Dispose();
					timer1 = null;
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
