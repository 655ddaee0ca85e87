/*
 * Design-time behaviour for line and polygon drawing controls: DrawingDesigner supplies grid
 * snapping from the global grid, snap and zoom settings, and LineDesigner and PolygonDesigner
 * build on it so the user can drag endpoints or vertices directly on the form. Each subclass
 * captures mouse input through GetHitTest only while the cursor is over a guide rectangle drawn at
 * a point during OnPaintAdornments, or while an edit is in progress. The mouse handlers then move
 * a point and draw a reversible rubber-band line. On release they recompute the control's bounds
 * around its points, keeping the points at their screen positions, and notify the component change
 * service.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using DesignTimeTool;
using DataStore;
using GlobalLib;
using System.Collections.Generic;
namespace ControlsLib
{
    /// <summary>
    /// Base for the drawing designers. Its grid helpers read the shared GlobalFunctions settings on
    /// every call, so snapping follows whatever the grid options are at that moment.
    /// </summary>
    public class DrawingDesigner : BcBaseDesigner
    {
        public override void Initialize(System.ComponentModel.IComponent component)
        {
            // These names are registered before base.Initialize runs. Subclasses call
            // AddProperties and then this method, so their whole list is in place before
            // BcBaseDesigner.Initialize.
            string[] s = {"Back_Color", "_Text", "TextFont" };
            this.AddProperties(s);

            base.Initialize(component);

        }

        /// <summary>
        /// Snapping applies only when the grid is both in use and set to snap; with either flag
        /// off, every snapping step below does nothing.
        /// </summary>
        public bool SnapGrid()
        {
            return GlobalFunctions.m_UseGrid && GlobalFunctions.m_SnapToGrid;
        }

        /// <summary>
        /// Snaps Pt, given in the control's client coordinates, so that CtrlPos plus the result
        /// lands on a grid line of the parent. The step is the grid size times the zoom rate, and
        /// it must be at least 1 after truncation because it is used as a divisor.
        /// </summary>
        public System.Drawing.Point GetGridPosition(System.Drawing.Point CtrlPos, System.Drawing.Point Pt)
        {
            if (!SnapGrid())
            {
                return Pt;
            }
            int StartX = (int)(GlobalFunctions.m_GridX * GlobalFunctions.ZoomRate);
            int StartY = (int)(GlobalFunctions.m_GridY * GlobalFunctions.ZoomRate);
            // AdjustX is the distance from the control's left edge to the next grid line. Example
            // with step 10, CtrlPos.X 23 and Pt.X 45: AdjustX is 7 and 45/10*10 is 40, so the
            // result is 47 and 23 + 47 = 70 is on the grid. When CtrlPos.X is already on the grid,
            // AdjustX is a full step rather than 0: 20 and 45 give 50, which is parent 70.
            int AdjustX = StartX - (CtrlPos.X % StartX);
            int AdjustY = StartY - (CtrlPos.Y % StartY);
            return new System.Drawing.Point(AdjustX + (Pt.X / StartX) * StartX, AdjustY + (Pt.Y / StartY) * StartY);
        }
    }

    /// <summary>
    /// Lets the user drag either endpoint of a Line. r1 and r2 are the guide rectangles around
    /// _Point1 and _Point2 from the last paint made while the line was selected. Hit records which
    /// one the cursor was over at the last hit test: 1, 2, or 0 for neither. DragLine stays true
    /// from a left press on an endpoint until the release rebuilds the control.
    /// </summary>
    public class LineDesigner : DrawingDesigner
    {
        private Line bl;
        public bool IsMouseDown = false;
        public bool IsUpdating = false;
        private Cursor OldCursor;
        public bool DragLine = false;
        private int Hit = 0;
        private Rectangle r1;
        private Rectangle r2;
        public bool FirstCreated = true;

        /// <summary>
        /// Sets m_Type and adds FillColor before calling base.Initialize so the base sees them.
        /// Afterwards it keeps the Line in bl, stores this designer in bl.ld, remembers the cursor
        /// to restore after a drag, and hooks the control's mouse events, which drive endpoint
        /// dragging.
        /// </summary>
        public override void Initialize(IComponent component)
        {
            m_Type = typeof(Line);
            string[] s = { "FillColor" };
            AddProperties(s);
            base.Initialize(component);
            bl = (Line)component;
            bl.ld = this;
            OldCursor = bl.Cursor;
            Control.MouseMove += Control_MouseMove;
            Control.MouseDown += Control_MouseDown;
            Control.MouseUp += Control_MouseUp;
        }

        public override void InitializeNewComponent(System.Collections.IDictionary defaultValues)
        {
            // A new line is first shifted so _Point1 sits on the grid and then enlarged by
            // InitPoint2; both steps do nothing unless snapping is on.
            base.InitializeNewComponent(defaultValues);
            AdjustPosition();
            InitPoint2();
        }

        public void InitPoint2()
        {
            if (!SnapGrid())
            {
                return;
            }
            // Adds bl.D on each side, so each dimension grows by twice bl.D.
            bl.Size = new Size(bl.Width + (bl.D * 2), bl.Height + (bl.D * 2));
        }

        /// <summary>
        /// Shifts the control up and left so that _Point1, in parent coordinates, lies on a grid
        /// line; this is skipped when ResizeByZoom is set or snapping is off. Example with step 10,
        /// Location.X 23 and _Point1.X 5: ModX is 28 % 10 = 8, so Location.X becomes 15 and the
        /// point sits at 20.
        /// </summary>
        public void AdjustPosition()
        {
            if (GlobalFunctions.ResizeByZoom)
            {
                return;
            }
            if (!SnapGrid())
            {
                return;
            }
            int StartX = (int)(GlobalFunctions.m_GridX * GlobalFunctions.ZoomRate);
            int StartY = (int)(GlobalFunctions.m_GridY * GlobalFunctions.ZoomRate);
            int ModX = (bl.Location.X + bl._Point1.X) % StartX;
            int ModY = (bl.Location.Y + bl._Point1.Y) % StartY;
            if ((ModX != 0 || ModY != 0))
            {
                bl.Location = new Point(bl.Location.X - ModX, bl.Location.Y - ModY);
            }
        }

        /// <summary>
        /// Ends an endpoint drag by rebuilding the control around the new points. If either point
        /// still falls outside the client area, the points are reset through SetPoints and the
        /// region is flagged and repainted. The whole main form is then refreshed, which repaints
        /// over the reversible line drawn on screen.
        /// </summary>
        private void Control_MouseUp(object sender, MouseEventArgs e)
        {
            // Cleared on every release, undoing the flag that MouseMove sets during a drag.
            SkipAdjustBounds = false;

            if (DragLine)
            {
                bl.SwapPoints();
                UpdateLineCtrl();
                Rectangle R = Control.ClientRectangle;
                if (!R.Contains(bl._Point1) || !(Control.ClientRectangle.Contains(bl._Point2)))
                {
                    bl.SetPoints();

                    bl.IsRegionChanged = true;
                    bl.Refresh();
                }
                GlobalFunctions.m_MainForm.Refresh();
            }
            IsMouseDown = false;
        }

        /// <summary>
        /// Moves and resizes the control to the padded bounding box of its two endpoints while
        /// keeping the endpoints at the same screen positions. Padding d is half the line width
        /// times length over longer side, and at least 5. Example: points (0,0) and (30,40) with
        /// LineWidth 8 give r 50, m 40 and d = 4 * 50 / 40 = 5; LineWidth 4 gives 2, which is
        /// raised to 5. The method ends by notifying the change service and clearing DragLine.
        /// </summary>
        public void UpdateLineCtrl()
        {
            IsUpdating = true;
            bl.SetTransparent(false);
            bl.Cursor = OldCursor;
            int minX;
            int minY;
            int maxX;
            int maxY;
            if (bl._Point1.X < bl._Point2.X)
            {
                minX = bl._Point1.X;
                maxX = bl._Point2.X;
            }
            else
            {
                minX = bl._Point2.X;
                maxX = bl._Point1.X;
            }
            if (bl._Point1.Y < bl._Point2.Y)
            {
                minY = bl._Point1.Y;
                maxY = bl._Point2.Y;
            }
            else
            {
                minY = bl._Point2.Y;
                maxY = bl._Point1.Y;
            }
            double w = maxX - minX;
            double h = maxY - minY;
            // r / m runs from 1 for a horizontal or vertical line to about 1.41 at 45 degrees,
            // which widens the padding for slanted lines.
            double r = System.Math.Sqrt(System.Math.Pow(w, 2) + System.Math.Pow(h, 2));
            double m = 0d;
            if (w > h)
            {
                m = w;
            }
            else
            {
                m = h;
            }
            int d = (int)((bl.LineWidth / 2f) * r / m);
            if (d < 5)
            {
                d = 5;
            }
            minX -= d;
            minY -= d;
            maxX += d;
            maxY += d;

            bl.D = d;
            bl.m_Def_D = bl.D;
            // Screen positions are taken before the control moves and converted back afterwards,
            // so the endpoints stay put on screen while their client coordinates shift.
            Point p1 = bl.PointToScreen(bl._Point1);
            Point p2 = bl.PointToScreen(bl._Point2);
            // Outside a drag, SkipAdjustBounds is set only around the Location change and cleared
            // right after it.
            if (!DragLine)
            {
                SkipAdjustBounds = true;
            }
            Control.Location = bl.Parent.PointToClient(bl.PointToScreen(new Point(minX, minY)));
            SkipAdjustBounds = false;
            bl._Point1 = bl.PointToClient(p1);
            bl._Point2 = bl.PointToClient(p2);
            bl.IsDraging = true;
            // Width and height each take the larger of the padded box and the m_DragBmp size.
            if ((maxX - minX) >= m_DragBmp.Width)
            {
                Control.Width = (maxX - minX);
            }
            else
            {
                Control.Width = m_DragBmp.Width;
            }
            if ((maxY - minY) >= m_DragBmp.Height)
            {
                Control.Height = (maxY - minY);
            }
            else
            {
                Control.Height = m_DragBmp.Height;
            }
            bl.GetPRs();
            // Reported with no member or values, as a general change of the component.
            CmpChgService.OnComponentChanged(bl, null, null, null);
            bl.Parent.Refresh();
            bl.IsDraging = false;
            IsUpdating = false;
            DragLine = false;
        }

        /// <summary>
        /// A left press starts a drag only when the last hit test found an endpoint. MouseMove
        /// always moves _Point2, so a press on _Point1 (Hit 1) swaps the two points first. That
        /// makes the grabbed end _Point2 and the fixed end _Point1.
        /// </summary>
        private void Control_MouseDown(object sender, MouseEventArgs e)
        {
            IsMouseDown = true;
            if (e.Button == MouseButtons.Left && Hit > 0)
            {
                bl.SetTransparent(true);
                DragLine = true;
                if (Hit == 1)
                {
                    Point TempPoint = bl._Point1;
                    bl._Point1 = bl._Point2;
                    bl._Point2 = TempPoint;
                    OldCursor = bl.Cursor;
                    bl.Cursor = Cursors.Cross;
                }
            }
        }

        /// <summary>
        /// While dragging, moves _Point2 to the cursor: snapped to the grid for slanted lines, held
        /// to _Point1's Y for horizontal lines and to its X for vertical ones. The parent is
        /// refreshed to erase the previous rubber band. A reversible line is then drawn on screen
        /// from _Point1 to the new end, clamped to the parent's bounds; the clamp changes only the
        /// drawn line, not _Point2.
        /// </summary>
        private void Control_MouseMove(object sender, MouseEventArgs e)
        {
            if (DragLine)
            {
                SkipAdjustBounds = true;
                bl.Parent.Refresh();
                bl.Cursor = Cursors.Cross;
                if (bl.Direction == Line.Directs.Slanted)
                {
                    // bl.Location is the control's position in the parent, so the snapped end lies
                    // on the parent's grid.
                    bl._Point2 = GetGridPosition(bl.Location, e.Location);
                }
                else if (bl.Direction == Line.Directs.Horizontal)
                {
                    bl._Point2 = new Point(e.X, bl._Point1.Y);
                }
                else if (bl.Direction == Line.Directs.Vertical)
                {
                    bl._Point2 = new Point(bl._Point1.X, e.Y);
                }
                Point P = bl.PointToScreen(bl._Point2);
                P = bl.Parent.PointToClient(P);
                int X = P.X;
                int Y = P.Y;
                if (X < 0)
                {
                    X = 0;
                }
                else if (X > bl.Parent.Width)
                {
                    X = bl.Parent.Width;
                }
                if (Y < 0)
                {
                    Y = 0;
                }
                else if (Y > bl.Parent.Height)
                {
                    Y = bl.Parent.Height;
                }
                P = bl.Parent.PointToScreen(new Point(X, Y));
                ControlPaint.DrawReversibleLine(bl.PointToScreen(bl._Point1), P, Color.Black);
            }
        }

        /// <summary>
        /// Returning true makes the control itself receive mouse input at this screen point.
        /// Outside a drag, this updates Hit from the guide rectangles. It returns true only over an
        /// endpoint of an unlocked line, so elsewhere the designer handles selection and moving as
        /// usual.
        /// </summary>
        protected override bool GetHitTest(Point point)
        {
            if (bl == null)
            {
                return false;
            }
            // While an endpoint is being dragged the designer takes every mouse event.
            if (DragLine)
            {
                return true;
            }
            // r1 and r2 are in client coordinates and are refreshed only while the line is
            // selected, so the test uses the rectangles from the last selected paint.
            Point P = bl.PointToClient(point);
            if (r1.Contains(P))
            {
                Hit = 1;
            }
            else if (r2.Contains(P))
            {
                Hit = 2;
            }
            else
            {
                Hit = 0;
            }
            return SelectionRules != SelectionRules.Locked && Hit > 0;
        }

        /// <summary>
        /// Returns only Moveable or Locked and never any sizing rule, so the line's size changes
        /// only by dragging its endpoints.
        /// </summary>
        public override SelectionRules SelectionRules
        {
            get
            {
                if (GlobalFunctions.IsLocked(Control))
                {
                    return SelectionRules.Locked;
                }
                else
                {
                    return SelectionRules.Moveable;
                }
            }
        }

        /// <summary>
        /// When both endpoints coincide, InitPoints runs before drawing. The line is drawn as an
        /// adornment, and the endpoint guide rectangles are recomputed and drawn only while the
        /// line is selected.
        /// </summary>
        protected override void OnPaintAdornments(System.Windows.Forms.PaintEventArgs pe)
        {
            if (bl._Point1 == bl._Point2)
            {
                bl.InitPoints();
            }
            bl.DrawLine(pe.Graphics);
            if (selectService.GetComponentSelected(bl))
            {
                r1 = GetGuideRect(bl._Point1);
                r2 = GetGuideRect(bl._Point2);
                DrawGuideRect(pe.Graphics, r1);
                DrawGuideRect(pe.Graphics, r2);
            }
            // Cleared by the first paint, so it is true only for a line that has not yet been
            // painted.
            FirstCreated = false;

            base.OnPaintAdornments(pe);
        }
    }

    /// <summary>
    /// Builds a polygon by clicks and then lets each vertex be dragged. m_rcs holds one guide
    /// rectangle per vertex in vertex order, so a hit index is also a vertex index; Hit is -1 when
    /// no vertex is under the cursor. Creating lasts from the first paint of a new component until
    /// a double-click. Dragging lasts from a left press on a vertex until the release.
    /// </summary>
    public class PolygonDesigner : DrawingDesigner
    {
        private Polygon bp;
        private List<Rectangle> m_rcs;
        public bool Dragging = false;
        public bool IsUpdating = false;
        public bool Creating = false;
        private Cursor OldCursor;
        private int Hit = 0;
        /// <summary>
        /// Copy of the vertex list, taken after each finished creation or vertex drag.
        /// </summary>
        private List<MyPoint> LastPts = new List<MyPoint>();

        public override void Initialize(IComponent component)
        {
            m_Type = typeof(Polygon);
            base.Initialize(component);
           bp = (Polygon)component;
            bp.Pd = this;
            m_rcs = new List<Rectangle>();
            Control.MouseMove += Control_MouseMove;
            Control.MouseClick += Control_MouseClick;
            Control.MouseDoubleClick += Control_MouseDoubleClick;
            Control.MouseDown += Control_MouseDown;
            Control.MouseUp += Control_MouseUp;
        }

        public override void InitializeNewComponent(System.Collections.IDictionary defaultValues)
        {
            // Set before base initialization. Creation mode itself starts later, on the first
            // paint in OnPaintAdornments.
            SkipAdjustBounds = true;
            base.InitializeNewComponent(defaultValues);
        }

        /// <summary>
        /// Releases are ignored during creation. After a vertex drag, the control is refit around
        /// the points and GlobalFunctions.AdjustBounds is applied. The list is then copied to
        /// LastPts and the main form refreshed to repaint over the rubber-band lines.
        /// </summary>
        private void Control_MouseUp(object sender, MouseEventArgs e)
        {
            if (Creating)
            {
                return;
            }
            if (Dragging)
            {
                FixBounds();
                GlobalFunctions.AdjustBounds(bp);
                LastPts.Clear();
                LastPts.AddRange(bp.Points);
                Dragging = false;
                bp.SetTransparent(false);
                GlobalFunctions.m_MainForm.Refresh();
            }
        }

        private void Control_MouseDown(object sender, MouseEventArgs e)
        {
            if (Creating)
            {
                return;
            }
            // A left press starts dragging vertex Hit when Hit is 0 or more, saving the cursor so
            // it can be restored.
            if (e.Button == MouseButtons.Left && Hit >= 0)
            {
                bp.SetTransparent(true);
                Dragging = true;
                OldCursor = bp.Cursor;
                bp.Cursor = Cursors.Cross;
            }
        }

        /// <summary>
        /// Ends creation: the control is refit around the clicked vertices and the Points property
        /// is reported changed. This pairs with the OnComponentChanging raised on the first click.
        /// </summary>
        private void Control_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Creating = false;
            bp.Cursor = OldCursor;
            FixBounds();
            bp.GetPRs();
            bp.SetTransparent(false);
            LastPts.Clear();
            LastPts.AddRange(bp.Points);
            CmpChgService.OnComponentChanged(bp, TypeDescriptor.GetProperties(bp)["Points"], null, null);
        }

        /// <summary>
        /// Moves and resizes the control to the bounding box of its vertices plus 5 pixels on each
        /// side, keeping every vertex at the same screen position. Example: vertices (10,20) and
        /// (50,60) give the box (5,15)-(55,65). The control moves so that client point (5,15)
        /// becomes its origin, the vertices become (5,5) and (45,45), and the size is 50 by 50.
        /// With no vertices, the box is (-5,-5)-(5,5).
        /// </summary>
        public void FixBounds()
        {
            IsUpdating = true;
            bp.m_IsCreating = true;
            MyPoint[] PArr = bp.Points.ToArray();
            int MinX = 0;
            int MinY = 0;
            int MaxX = 0;
            int MaxY = 0;
            for (int i = 0; i <= PArr.Length - 1; i++)
            {
                // The first vertex seeds all four bounds, so negative coordinates are handled
                // correctly.
                if (i == 0)
                {
                    MinX = PArr[i].X;
                    MinY = PArr[i].Y;
                    MaxX = MinX;
                    MaxY = MinY;
                }

                if (MinX > PArr[i].X)
                {
                    MinX = PArr[i].X;
                }
                if (MinY > PArr[i].Y)
                {
                    MinY = PArr[i].Y;
                }
                if (MaxX < PArr[i].X)
                {
                    MaxX = PArr[i].X;
                }
                if (MaxY < PArr[i].Y)
                {
                    MaxY = PArr[i].Y;
                }
            }
            int d = 5;
            MinX -= d;
            MinY -= d;
            MaxX += d;
            MaxY += d;

            // Screen positions are captured before the control moves, because client coordinates
            // change with it.
            List<MyPoint> LastPArr = new List<MyPoint>();
            for (int i = 0; i <= PArr.Length - 1; i++)
            {
                Point P = new Point(PArr[i].X, PArr[i].Y);
                LastPArr.Add(new MyPoint(bp.PointToScreen(P)));
            }
            // SkipAdjustBounds is held for both the move and the resize and cleared before the
            // change notification.
            SkipAdjustBounds = true;
            Control.Location = bp.Parent.PointToClient(bp.PointToScreen(new Point(MinX, MinY)));
            PArr = LastPArr.ToArray();
            bp.Points.Clear();
            // Converting back after the move gives the same on-screen vertices in the new client
            // coordinates.
            for (int i = 0; i <= PArr.Length - 1; i++)
            {
                Point P = new Point(PArr[i].X, PArr[i].Y);
                P = bp.PointToClient(P);
                PArr[i] = new MyPoint(P);
            }
            bp.m_IsCreating = false;
            bp.Points.Clear();
            bp.Points.AddRange(PArr);
            Control.Width = (MaxX - MinX);
            Control.Height = (MaxY - MinY);
            SkipAdjustBounds = false;
            CmpChgService.OnComponentChanged(bp, null, null, null);
            bp.Parent.Refresh();
            IsUpdating = false;
        }

        /// <summary>
        /// While creating, each click appends a vertex at the cursor. The first vertex raises
        /// OnComponentChanging for Points, which pairs with the OnComponentChanged raised at the
        /// double-click. SetTransparent(true) is applied once the first vertex exists.
        /// </summary>
        private void Control_MouseClick(object sender, MouseEventArgs e)
        {
            if (Creating)
            {
                if (bp.Points.Count == 0)
                {
                    CmpChgService.OnComponentChanging(bp, TypeDescriptor.GetProperties(bp)["Points"]);
                }
                bp.Points.Add(new MyPoint(e.Location));
                if (bp.Points.Count == 1)
                {
                    bp.SetTransparent(true);
                }
            }
        }

        /// <summary>
        /// Draws rubber-band lines on screen after refreshing the parent. While creating, the lines
        /// run from the cursor to the last vertex and to the first, previewing the closing edge.
        /// While dragging, vertex Hit is replaced by the cursor position and the lines run to its
        /// two neighbours, wrapping at the ends.
        /// </summary>
        private void Control_MouseMove(object sender, MouseEventArgs e)
        {

            if (bp.Points.Count == 0)
            {
                return;
            }
            System.Drawing.Point P1 = default(System.Drawing.Point);
            System.Drawing.Point P2 = default(System.Drawing.Point);
            System.Drawing.Point P3 = default(System.Drawing.Point);
            // Moves are ignored once the cursor, offset by 1 and converted to parent coordinates,
            // leaves the parent's client area, so a dragged vertex is not moved outside it.
            if (!bp.Parent.ClientRectangle.Contains(new System.Drawing.Point(bp.Left + e.X + 1, bp.Top + e.Y + 1)))
            {
                return;
            }
            if (Creating)
            {
                P1 = e.Location;
                P2 = new System.Drawing.Point(bp.Points.ToArray()[bp.Points.Count - 1].X, bp.Points.ToArray()[bp.Points.Count - 1].Y);
                P3 = new System.Drawing.Point(bp.Points.ToArray()[0].X, bp.Points.ToArray()[0].Y);
            }
            else if (Dragging)
            {
                bp.Points.RemoveAt(Hit);
                bp.Points.Insert(Hit, new MyPoint(e.Location));
                P1 = new System.Drawing.Point(bp.Points.ToArray()[Hit].X, bp.Points.ToArray()[Hit].Y);
                P2 = new System.Drawing.Point(bp.Points.ToArray()[GetPointIndex(Hit - 1)].X, bp.Points.ToArray()[GetPointIndex(Hit - 1)].Y);
                P3 = new System.Drawing.Point(bp.Points.ToArray()[GetPointIndex(Hit + 1)].X, bp.Points.ToArray()[GetPointIndex(Hit + 1)].Y);
            }
            if (Creating || Dragging)
            {
                bp.Parent.Refresh();
                bp.Cursor = Cursors.Cross;
                ControlPaint.DrawReversibleLine(bp.PointToScreen(P1), bp.PointToScreen(P2), Color.Black);
                // With a single vertex, P3 equals P2, so the second line is drawn only once there
                // are two vertices or more.
                if (bp.Points.Count > 1)
                {
                    ControlPaint.DrawReversibleLine(bp.PointToScreen(P1), bp.PointToScreen(P3), Color.Black);
                }
            }
        }

        /// <summary>
        /// Wraps a neighbour index by one step: with 4 vertices, 4 becomes 0 and -1 becomes 3.
        /// Values further out of range are not wrapped.
        /// </summary>
        private int GetPointIndex(int Idx)
        {
            if (Idx >= bp.Points.Count)
            {
                Idx = 0;
            }
            else if (Idx < 0)
            {
                Idx = bp.Points.Count - 1;
            }
            return Idx;
        }

        /// <summary>
        /// Same rule as for lines: only Moveable or Locked, so the shape changes only by dragging
        /// vertices.
        /// </summary>
        public override SelectionRules SelectionRules
        {
            get
            {
                if (GlobalFunctions.IsLocked(Control))
                {
                    return SelectionRules.Locked;
                }
                else
                {
                    return SelectionRules.Moveable;
                }
            }
        }

        /// <summary>
        /// On the first paint of a new component, the control is stretched over the parent's client
        /// area so clicks anywhere there reach it. Creation then starts, and a click is simulated
        /// at the cursor to place the first vertex; if the cursor is left of or above the control,
        /// the parent's center is used instead. Later paints draw the open outline while creating,
        /// the full polygon otherwise, and the vertex guide rectangles while selected.
        /// </summary>
        protected override void OnPaintAdornments(System.Windows.Forms.PaintEventArgs pe)
        {
            if (NewComp)
            {
                NewComp = false;
                Control.Location = bp.Parent.ClientRectangle.Location;
                Control.Width = bp.Parent.ClientRectangle.Width;
                Control.Height = bp.Parent.ClientRectangle.Height;
                Creating = true;
                SkipAdjustBounds = true;
                OldCursor = bp.Cursor;
                bp.Cursor = Cursors.Cross;
                Point P = bp.PointToClient(Cursor.Position);
                if (P.X < 0 || P.Y < 0)
                {
                    Size S = Control.Parent.Size;
                    P = new Point(S.Width / 2, S.Height / 2);
                }
                MouseEventArgs E = new MouseEventArgs(MouseButtons.Left, 1, P.X, P.Y, 0);
                Control_MouseClick(this, E);
            }
            if (bp.Points != null)
            {
                if (Creating)
                {
                    Point[] PArr = bp.GetPointArray(false);
                    for (int i = 0; i <= PArr.Length - 1; i++)
                    {
                        if (i > 0)
                        {
                            pe.Graphics.DrawLine(GlobalFunctions.GetPen(Color.Black, bp.LineWidth), PArr[i - 1], PArr[i]);
                        }
                    }
                }
                else
                {
                    bp.DrawPolygon(pe.Graphics);
                }
                if (selectService.GetComponentSelected(bp))
                {
                    m_rcs.Clear();
                    for (int i = 0; i <= bp.Points.Count - 1; i++)
                    {
                        // Rebuilt on each selected paint in vertex order, so the index that
                        // GetHitTest finds matches the vertex index.
                        Rectangle R = GetGuideRect(bp.GetPointArray(false)[i]);
                        m_rcs.Add(R);
                        DrawGuideRect(pe.Graphics, R);
                    }
                }
            }

            base.OnPaintAdornments(pe);
        }

        /// <summary>
        /// The same refit done at the end of creation, without the change notification.
        /// </summary>
        public void UpdatePolygon()
        {
            FixBounds();
            bp.GetPRs();
            bp.SetTransparent(false);
        }

        /// <summary>
        /// While creating or dragging, every mouse event goes to the control, so clicks add
        /// vertices and moves reach the drag code. Otherwise Hit becomes the first vertex whose
        /// guide rectangle contains the point, or -1. Input is captured only over a vertex of an
        /// unlocked polygon.
        /// </summary>
        protected override bool GetHitTest(Point point)
        {
            if (Creating || Dragging)
            {
                return true;
            }
            Point P = bp.PointToClient(point);
            Hit = -1;
            for (int i = 0; i <= m_rcs.Count - 1; i++)
            {
                if (m_rcs.ToArray()[i].Contains(P))
                {
                    Hit = i;
                    break;
                }
            }
            return SelectionRules != SelectionRules.Locked && Hit >= 0;
        }
    }

}
