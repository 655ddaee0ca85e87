/*
 * Lets the user drag a table's column and row lines in the designer. Painting rebuilds one guide
 * rectangle per entry in Ws and Hs. GetHitTest checks the pointer against those guides and stores
 * the hit indices in VHit and HHit. The mouse handlers then use those indices to set the cursor,
 * write new positions into Ws or Hs during a drag, and report the change once the button is
 * released.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace ControlsLib
{
	public class TableDesigner : DrawingDesigner
	{
		private Table tb;

		private List<Rectangle> VRCs = new List<Rectangle>();

		private List<Rectangle> HRCs = new List<Rectangle>();

		private Cursor OldCursor;

		/// <summary>
		/// Index of the column guide under the pointer in VRCs and Ws, or -1; HHit plays the same
		/// role for rows.
		/// </summary>
		private int VHit;

		private int HHit;

		private bool MD = false;

		private bool IsDragging = false;

		/// <summary>
		/// -1 means no vertical line has been drawn yet in the current drag; OldPosY works the same
		/// way for rows.
		/// </summary>
		private int OldPosX = -1;

		private int OldPosY = -1;

		private Point TmpPt = default(Point);

		public override void Initialize(System.ComponentModel.IComponent component)
		{
			tb = component as Table;
			m_Type = typeof(Table);
			AddProperties(new string[3] { "_TagBinding", "_Text", "TextFont" });
			base.Initialize(component);
			RemoveProperty("Back_Color");
			base.Control.MouseDown += new MouseEventHandler(Control_MouseDown);
			base.Control.MouseUp += new MouseEventHandler(Control_MouseUp);
			base.Control.MouseMove += new MouseEventHandler(Control_MouseMove);
			base.Control.Resize += new EventHandler(Control_Resize);
			OldCursor = tb.Cursor;
		}

		private void Control_Resize(object sender, EventArgs e)
		{
			if (tb.Ws != null)
			{
				_ = tb.Hs;
			}
		}

		protected override void OnPaintAdornments(PaintEventArgs pe)
		{
			OldCursor = tb.Cursor;
			tb.DrawTable(pe.Graphics);
			VRCs.Clear();
			// Guides sit at offsets from the table's edge. With TableRect.Left 10 and Ws[0] 50,
			// the first column guide is centered on x = 60.
			for (int i = 0; i < tb.Ws.Count; i++)
			{
				VRCs.Add(GetGuideRect(tb.TableRect.Left + tb.Ws[i], 0));
			}
			HRCs.Clear();
			for (int j = 0; j < tb.Hs.Count; j++)
			{
				HRCs.Add(GetGuideRect(0, tb.TableRect.Top + tb.Hs[j]));
			}
			base.OnPaintAdornments(pe);
		}

		private Rectangle GetGuideRect(int x, int y)
		{
			// A y of 0 selects a vertical guide that spans the full control height. The half-width
			// is LineWidth / 2 with a minimum of 3. Example: LineWidth 10 gives a 10-pixel guide;
			// LineWidth 4 gives 2, raised to 3, for a 6-pixel guide.
			bool isVert = y == 0;
			int num = (int)(tb.LineWidth / 2f);
			if (num < 3)
			{
				num = 3;
			}
			if (isVert)
			{
				return new Rectangle(x - num, 0, num * 2, base.Control.Height);
			}
			return new Rectangle(0, y - num, base.Control.Width, num * 2);
		}

		protected override bool GetHitTest(Point point)
		{
			if (tb.t_TemplateFlag == 1)
			{
				return false;
			}
			// The point arrives in screen coordinates and is converted to the table's client
			// coordinates before the guides are tested.
			Point point2 = tb.PointToClient(point);
			VHit = -1;
			HHit = -1;
			if (tb.NeedDragBmp() && tb.DragRect.Contains(point2))
			{
				return false;
			}
			for (int i = 0; i < VRCs.Count; i++)
			{
				// With SameWidth set, no column guide can be hit, so columns cannot be dragged;
				// SameHeight does the same for rows.
				if (!tb.SameWidth && VRCs[i].Contains(point2))
				{
					VHit = i;
					break;
				}
			}
			for (int j = 0; j < HRCs.Count; j++)
			{
				if (!tb.SameHeight && HRCs[j].Contains(point2))
				{
					HHit = j;
					break;
				}
			}
			// Returning true lets the control itself receive the mouse events, which the drag
			// handlers need. Returning false leaves the event to the designer for selecting and
			// moving the control.
			if (SelectionRules != SelectionRules.Locked)
			{
				if (VHit < 0)
				{
					return HHit >= 0;
				}
				return true;
			}
			return false;
		}

		private void Control_MouseDown(object sender, MouseEventArgs e)
		{
			MD = true;
		}

		private void Control_MouseUp(object sender, MouseEventArgs e)
		{
			tb.Cursor = OldCursor;
			MD = false;
			if (OldPosX >= 0)
			{
				OldPosX = -1;
			}
			if (OldPosY >= 0)
			{
				OldPosY = -1;
			}
			// Only a real drag notifies the component change service, so a plain click does not
			// mark the table as changed. After a drag, the table is flagged as region-changed and
			// repainted.
			if (IsDragging)
			{
				IsDragging = false;
				CmpChgService.OnComponentChanged(tb, null, null, null);
				tb.IsRegionChanged = true;
				tb.Invalidate();
			}
		}

		private void Control_MouseMove(object sender, MouseEventArgs e)
		{
			TmpPt = GetGridPosition(tb.Location, e.Location);
			if (MD || VHit >= 0 || HHit >= 0)
			{
				if (VHit >= 0 && HHit >= 0)
				{
					// A pointer on both a column and a row guide gets the cross cursor.
					tb.Cursor = Cursors.Cross;
				}
				else if (VHit >= 0)
				{
					tb.Cursor = Cursors.VSplit;
				}
				else if (HHit >= 0)
				{
					tb.Cursor = Cursors.HSplit;
				}
			}
			if (!MD)
			{
				return;
			}
			// While the button is down, any move counts as a drag. Each position that passes
			// IsXValid or IsYValid is written straight into Ws or Hs; other positions leave the
			// line where it was.
			IsDragging = true;
			if (VHit >= 0 && tb.IsXValid(TmpPt.X))
			{
				tb.Ws[VHit] = TmpPt.X;
				if (OldPosX >= 0)
				{
					// The line is drawn at its previous position before being drawn at the new
					// one.
					tb.DrawVertLine(OldPosX);
				}
				tb.DrawVertLine(TmpPt.X);
				OldPosX = TmpPt.X;
			}
			if (HHit >= 0 && tb.IsYValid(TmpPt.Y))
			{
				tb.Hs[HHit] = TmpPt.Y;
				if (OldPosY >= 0)
				{
					tb.DrawHorzLine(OldPosY);
				}
				tb.DrawHorzLine(TmpPt.Y);
				OldPosY = TmpPt.Y;
			}
		}
	}
}
