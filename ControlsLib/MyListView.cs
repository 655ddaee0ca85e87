/*
 * Shows a large virtual list through a details-view list that holds at most one page of rows, with
 * its own vertical scrollbar placed over the list's right edge. Scrolling or paging moves TopIdx
 * or BtmIdx, and UpdateItems raises OnDrawPage for the visible range and then OnDrawItem for each
 * row with its virtual index, so subscribers fill in the reused rows. LatestOnBtm set to false
 * reverses the mapping from row position to virtual index. When the parent is not a
 * HistoricalAlarmBox, rows are filled while holding GlobalFunctions.AlmListMut and only for
 * indexes inside AlmList.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using System.Collections.Generic;
using DataStore;

namespace ControlsLib
{
	public class MyListView : Control
	{
		private MyCustomListView listview1;
		private VScrollBar Vsb;
        public List<TAlmList> AlmList = null;
        public bool TmpCol = false;
		private int _listsize;
		private int _topidx;
		private int _btmidx;
		private int _selectedIdx = -1;
		public bool LatestOnBtm = true;

		public delegate void DrawPageDelegate(DrawPageEvent e);
		public delegate void DrawItemDelegate(DrawItemEvent e);
		private DrawPageDelegate myDrawPage;
		private DrawItemDelegate myDrawItem;
		public event DrawPageDelegate OnDrawPage
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				myDrawPage += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				myDrawPage -= value;
			}
		}
		public event DrawItemDelegate OnDrawItem
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				myDrawItem += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				myDrawItem -= value;
			}
		}

		const int WM_VSCROLL = 0x0115;
		const int SB_TOP = 6;
		const int SB_LEFT = 6;
		const int SB_BOTTOM = 7;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public MyListView()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			listview1 = new MyCustomListView();
			listview1.View = View.Details;
			listview1.FullRowSelect = true;
			// Row clicks are forwarded to this control's MouseDown with null arguments, so
			// handlers must not rely on the event data.
			listview1.MouseDown += new EventHandler( listview1_MouseDown );
			MyListViewAPI.DisableScrollBar(listview1);

			Vsb = new VScrollBar();
			// The scrollbar's minimum is 1, so its value is always TopIdx + 1 (UpdateScrollBar and
			// Vsb_ValueChanged convert each way).
			Vsb.Minimum = 1;
			Vsb.SmallChange = 1;
			this.Controls.Add(listview1);
			this.Controls.Add(Vsb);
			this.listview1.SelectedIndexChanged += new EventHandler( listview1_SelectedIndexChanged );
			this.Vsb.ValueChanged += new EventHandler( Vsb_ValueChanged );
			this.Vsb.BringToFront();
			this.Vsb.Visible = false;
		}

		private void listview1_MouseDown( object sender, EventArgs e )
		{
			OnMouseDown( null );
		}

		private void listview1_SelectedIndexChanged( object sender, EventArgs e )
		{
			// Converts the visible row position into a virtual index, so the selection survives
			// scrolling.
			if ( listview1.SelectedIndices.Count > 0 )
				SelectedIdx = GetIndex( TopIdx + listview1.SelectedIndices[0] );
		}
		public int SelectedIdx 
		{
			get 
			{
				return _selectedIdx;
			}
			set 
			{
				_selectedIdx = value;
			}
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint (pe);
		}

		public override Font Font 
		{
			get 
			{
				return base.Font;
			}
			set 
			{
				base.Font = value;
				listview1.Font = value;
			}
		}
		public ListView.ColumnHeaderCollection Columns 
		{
			get 
			{
				return listview1.Columns;
			}
		}

		public int CountPerPage 
		{
			get 
			{
				int num = MyListViewAPI.GetCountPerPage( listview1 );
				return num;
			}
		}
		public int ItemCount 
		{
			get 
			{
				return listview1.Items.Count;
			}
			// Caps the row count at one page; the inner list never holds more rows than fit.
			set 
			{
				int cnt = value;
				if ( cnt > CountPerPage )
					cnt = CountPerPage;

				AdjustItems( cnt );
			}
		}
		/// <summary>
		/// Adds blank rows at the end or removes them from the front until the count matches; their
		/// text comes later from UpdateItems.
		/// </summary>
		private void AdjustItems( int Cnt ) 
		{
			listview1.BeginUpdate();

			while(true)
			{
				if ( listview1.Items.Count < Cnt ) 
				{
					listview1.Items.Add( AddAlm() );
				}
				else if ( listview1.Items.Count > 0 && listview1.Items.Count > Cnt ) 
				{
					listview1.Items.RemoveAt( 0 );
				}
				else 
					break;//while
			}

			listview1.EndUpdate();
		}
		/// <summary>
		/// One empty sub-item per column after the first, so draw handlers can set every column's
		/// text by sub-item index.
		/// </summary>
		private ListViewItem AddAlm() 
		{
			ListViewItem item = new ListViewItem("");
			for ( int x = 1; x < listview1.Columns.Count; x++ )
			{
				ListViewItem.ListViewSubItem subitem = new ListViewItem.ListViewSubItem();
				subitem.Text = "";
				item.SubItems.Add( subitem );
			}
			return item;
		}
		
		public int VirtualListSize 
		{
			get 
			{
				return _listsize;
			}
			// Negative sizes are ignored. With 50 items and 10 per page: 10 rows, Maximum 50,
			// LargeChange 10, and the scrollbar shown; the largest value a user can scroll to is
			// 41, which gives TopIdx 40 and rows 40 to 49.
			set 
			{
				if( value < 0 )
					return;
				_listsize = value;
				ItemCount = _listsize;
				if ( _listsize > CountPerPage )
					Vsb.Maximum = _listsize;
				else
					Vsb.Maximum = Vsb.Minimum;
				Vsb.LargeChange = CountPerPage;
				bool vis = _listsize > CountPerPage;
				// The scrollbar covers the rightmost 20 pixels, so when the columns are that wide
				// an extra 20-pixel column is added while it shows and removed when it hides.
				// TmpCol records whether it is present.
				if ( GetLastColumnRight() > this.ClientSize.Width - 20 ) 
				{
					if ( vis ) 
					{
						if ( !TmpCol ) 
						{
							ColumnHeader ch = new ColumnHeader();
							ch.Width = 20;
							Columns.Add( ch );
							TmpCol = true;
						}
					}
					else 
					{
						if ( TmpCol ) 
						{
							Columns.RemoveAt( Columns.Count - 1 );
							TmpCol = false;
						}
					}
				}

				Vsb.Visible = vis;
				Vsb.Refresh();
				OnResize( null );
				// Redraws the rows from the current scroll position at the new size.
				Vsb_ValueChanged( null, null );
			}
		}
		private int GetLastColumnRight() 
		{
			int res = 0;
			for( int i=0; i<Columns.Count; i++ )
				res += Columns[i].Width;
			return res;
		}
		public int TopIdx 
		{
			get 
			{
				return _topidx;
			}
			set 
			{
				// Negative values clamp to 0, and the bottom is clamped to the last item using the
				// current row count. With 25 items, 10 rows and top 20, the bottom becomes 24 and
				// the list shrinks to 5 rows.
				_topidx = value;
				if ( _topidx < 0 ) 
					_topidx = 0;
				_btmidx = _topidx + ItemCount - 1;
				if ( _btmidx >= VirtualListSize )
					_btmidx = VirtualListSize - 1;
				AdjustItems( _btmidx - _topidx + 1 );
				UpdateItems();
				AdjustScrollBar();
			}
		}
		private void SendMessage( int msg, int value ) 
		{
			Microsoft.WindowsCE.Forms.Message msg3 = Microsoft.WindowsCE.Forms.Message.Create( listview1.Handle, msg, (IntPtr)value, listview1.Handle );
			MessageWindow.PostMessage( ref msg3 );
		}
		/// <summary>
		/// Posts SB_TOP or SB_BOTTOM to the inner list so it is scrolled to its end only when the
		/// last virtual item is on screen.
		/// </summary>
		private void AdjustScrollBar() 
		{
			if (Vsb.Visible)
			{
				if ( BtmIdx < VirtualListSize - 1 ) 
				{
					SendMessage( WM_VSCROLL, SB_TOP );
				} 
				else 
				{
					SendMessage( WM_VSCROLL, SB_BOTTOM );
				}
			}
		}
		public int BtmIdx 
		{
			get 
			{
				return _btmidx;
			}
			// Clamps to the last item and derives the top from the row count. With 25 items, 10
			// rows and bottom 30, this gives bottom 24 and top 15.
			set 
			{
				_btmidx = value;
				if ( _btmidx >= VirtualListSize )
					_btmidx = VirtualListSize - 1;
				_topidx = _btmidx - listview1.Items.Count + 1;
				UpdateItems();
			}
		}
		
		private void Vsb_ValueChanged( object sender, EventArgs e )
		{
			TopIdx = Vsb.Value - 1;
		}
		/// <summary>
		/// Rows are reused across pages, so the selection is reapplied to each row by comparing
		/// virtual indexes.
		/// </summary>
		public void UpdateItems() 
		{
			if ( myDrawPage != null )
				myDrawPage( new DrawPageEvent( GetIndex( TopIdx ), ItemCount ) );
			HistoricalAlarmBox hst = Parent as HistoricalAlarmBox;
			if ( hst == null )
			{
				GlobalFunctions.AlmListMut.WaitOne();
			}
			int apos = 0;
			for ( int i=0; i<ItemCount; i++ ) 
			{
				ListViewItem item = listview1.Items[i];
				if ( myDrawItem != null ) 
				{
					apos = GetIndex( TopIdx + i );
					if ( hst != null || (AlmList != null && apos < AlmList.Count ) )
					{
						myDrawItem( new DrawItemEvent( item, apos ) );
						item.Selected = SelectedIdx == apos;
						item.Focused = item.Selected;
					}
				}
			}
			if ( hst == null )
			{
				GlobalFunctions.AlmListMut.ReleaseMutex();
			}

		}

		/// <summary>
		/// With 25 items and LatestOnBtm false, position 0 maps to index 24.
		/// </summary>
		private int GetIndex( int index ) 
		{
			if (!LatestOnBtm)
				index = VirtualListSize - 1 - index;
			return index;
		}


		protected override void OnResize(EventArgs e) 
		{
			base.OnResize( e );
			Vsb.Top = 0;
			Vsb.Width = 20;
			Vsb.Left = this.ClientRectangle.Right - Vsb.Width;
			Vsb.Height = this.ClientRectangle.Height;
			int vsbw = 0;
			// The list fills the whole control and the scrollbar, brought to front, covers its
			// right edge.
			listview1.Bounds = new Rectangle( 0, 0, this.Width - vsbw, this.Height );
		}

		/// <summary>
		/// Setting Value raises ValueChanged, which sets TopIdx again. A value outside Minimum to
		/// Maximum throws ArgumentOutOfRangeException.
		/// </summary>
		private void UpdateScrollBar() 
		{
			Vsb.Value = TopIdx + 1;
		}

		public void PageUp() 
		{
			TopIdx = TopIdx - CountPerPage;
			UpdateScrollBar();
		}
		public void PageDown() 
		{
			BtmIdx = BtmIdx + CountPerPage;
			UpdateScrollBar();
		}
		public void FirstPage() 
		{
			TopIdx = 0;
			UpdateScrollBar();
		}
		public void LastPage() 
		{
			BtmIdx = VirtualListSize - 1;
			UpdateScrollBar();
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
					if ( listview1 != null ) 
					{
						listview1.MouseDown -= new EventHandler( listview1_MouseDown );
						listview1.Dispose();
						listview1 = null;
					}
					if ( Vsb != null ) 
					{
						Vsb.Dispose();
						Vsb = null;;
					}
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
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
	public class DrawItemEvent 
	{
		public ListViewItem ListItem;
		public int ItemIndex;
		public DrawItemEvent( ListViewItem item, int index ) 
		{
			ListItem = item;
			ItemIndex = index;
		}
	
	}
	public class DrawPageEvent 
	{
		public int StartIndex;
		public int ItemCount;
		public DrawPageEvent( int StIdx, int Cnt ) 
		{
			StartIndex = StIdx;
			// A negative start is clamped to 0.
			if ( StartIndex < 0 )
				StartIndex = 0;
			ItemCount = Cnt;
		}
	}
}
