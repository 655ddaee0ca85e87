/*
 * Shows a list of strings as rows of Font height, starting at m_TopIndex, and adds an up/down
 * scroll bar when the items exceed RowCount. Three indexes are shared by painting and mouse
 * handling: m_TopIndex is the first visible row, m_SelectedIndex is the chosen item, and
 * m_HotIndex is the highlighted row. A mouse press on the bar scrolls one row. A press on a row
 * calls Choose at once, or with SelByMove it starts a press that move tracks and release
 * completes. Choose raises ItemClicked for the row already selected, otherwise
 * SelectedIndexChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ControlsLib
{
    /// <summary>
    /// The drop-down list of a ComboBox: one row per item in the control's font, the selected row
    /// highlighted, and a scroll bar ScrollBarWidth wide (an up and a down arrow) when the items do
    /// not fit. Choosing another row raises SelectedIndexChanged; choosing the selected row again
    /// raises ItemClicked. With SelByMove the highlight follows a held pointer and the row is chosen
    /// on release.
    /// </summary>
    public class ListBox : AlphaControl
    {
        private System.ComponentModel.IContainer components;

        public delegate void SelectedIndexChangedDelegate(int index);
        public delegate void ItemClickedDelegate();
        public event SelectedIndexChangedDelegate SelectedIndexChanged;
        public event ItemClickedDelegate ItemClicked;

        private List<string> m_Items = new List<string>();
        /// <summary>
        /// -1 means no item is selected; the SelectedIndex setter maps any out-of-range value to
        /// it.
        /// </summary>
        private int m_SelectedIndex = -1;
        private int m_TopIndex = 0;
        /// <summary>
        /// Usually equal to m_SelectedIndex; it differs only while a SelByMove press drags the
        /// highlight over other rows.
        /// </summary>
        private int m_HotIndex = -1;
        private int m_ScrollBarWidth = 20;
        private bool m_SelByMove = false;
        /// <summary>
        /// Set only in SelByMove mode when a press lands on a row, so OnMouseMove and OnMouseUp do
        /// nothing for other presses.
        /// </summary>
        private bool m_Pressed = false;

        public ListBox()
        {
            InitializeComponent();
            BackColor = Color.White;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                // Clearing the events drops the list's references to its subscribers' handlers.
                SelectedIndexChanged = null;
                ItemClicked = null;
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// A list shown as a window of its own (ComboBox adds it to the form) sets this false.
        /// </summary>
        public void SetAlpha(bool alpha)
        {
            IsAlpha = alpha;
        }

        public List<string> Items
        {
            get { return m_Items; }
            // Replacing the list moves it back to the top row; adding to the list returned by the
            // getter neither scrolls nor repaints.
            set
            {
                m_Items = value;
                m_TopIndex = 0;
                Invalidate();
            }
        }

        /// <summary>
        /// Setting it in code raises no event; the row is scrolled into view.
        /// </summary>
        public int SelectedIndex
        {
            get { return m_SelectedIndex; }
            set
            {
                // With 3 items, a value of 5 or -2 becomes -1 and clears the selection.
                if (value < -1 || value >= m_Items.Count)
                    value = -1;
                m_SelectedIndex = value;
                m_HotIndex = value;
                if (value >= 0)
                {
                    // Scrolls only as far as needed: with RowCount 4, m_TopIndex 0 and value 6,
                    // m_TopIndex becomes 3, so rows 3 to 6 show with 6 at the bottom.
                    if (value < m_TopIndex)
                        m_TopIndex = value;
                    else if (value >= m_TopIndex + RowCount)
                        m_TopIndex = value - RowCount + 1;
                }
                Invalidate();
            }
        }

        public int ScrollBarWidth
        {
            get { return m_ScrollBarWidth; }
            set
            {
                m_ScrollBarWidth = value;
                Invalidate();
            }
        }

        public bool SelByMove
        {
            get { return m_SelByMove; }
            set { m_SelByMove = value; }
        }

        private int RowHeight
        {
            // The minimum of 1 keeps RowCount and RowAt from dividing by zero.
            get { return Math.Max(1, Font.Height); }
        }

        /// <summary>
        /// Whole rows that fit; at least one.
        /// </summary>
        private int RowCount
        {
            // A partly visible row does not count: height 100 with a 13-pixel font gives 7 rows.
            get { return Math.Max(1, ClientSize.Height / RowHeight); }
        }

        private bool HasScrollBar
        {
            get { return m_Items.Count > RowCount; }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            DrawList(pe.Graphics, ClientRectangle);
            base.OnPaint(pe);
        }

        public override void Draw(Graphics gx)
        {
            DrawList(gx, CtrlRect);
        }

        private void DrawList(Graphics g, Rectangle rect)
        {
            g.FillRectangle(GlobalFunctions.GetBrush(BackColor), rect);
            // Rows are narrowed by the bar width so their highlight does not run under the bar.
            int textWidth = rect.Width - (HasScrollBar ? m_ScrollBarWidth : 0);
            // Stops at whichever comes first, the last whole row or the last item.
            for (int i = 0; i < RowCount && m_TopIndex + i < m_Items.Count; i++)
            {
                int idx = m_TopIndex + i;
                Rectangle row = new Rectangle(rect.Left, rect.Top + i * RowHeight, textWidth, RowHeight);
                Brush fore = GlobalFunctions.GetBrush(ForeColor);
                if (idx == m_HotIndex)
                {
                    g.FillRectangle(GlobalFunctions.GetBrush(SystemColors.Highlight), row);
                    fore = GlobalFunctions.GetBrush(SystemColors.HighlightText);
                }
                g.DrawString(m_Items[idx], Font, fore, row.Left + 2, row.Top);
            }
            if (HasScrollBar)
            {
                Rectangle bar = new Rectangle(rect.Right - m_ScrollBarWidth, rect.Top, m_ScrollBarWidth, rect.Height);
                g.FillRectangle(GlobalFunctions.GetBrush(SystemColors.Control), bar);
                // The arrow boxes are square unless the bar is short: width 20 and height 30 give
                // h 15, so the two boxes meet in the middle.
                int h = Math.Min(m_ScrollBarWidth, bar.Height / 2);
                DrawArrow(g, new Rectangle(bar.Left, bar.Top, bar.Width, h), true);
                DrawArrow(g, new Rectangle(bar.Left, bar.Bottom - h, bar.Width, h), false);
            }
            // Width and height minus one keep the 1-pixel outline inside rect.
            g.DrawRectangle(GlobalFunctions.GetPen(Color.Black, 1f), rect.Left, rect.Top, rect.Width - 1, rect.Height - 1);
        }

        private void DrawArrow(Graphics g, Rectangle r, bool up)
        {
            g.DrawRectangle(GlobalFunctions.GetPen(SystemColors.ControlDark, 1f), r.Left, r.Top, r.Width - 1, r.Height - 1);
            // The triangle is inset a quarter of the box on each side, pointing to the top edge
            // for up and to the bottom edge for down.
            int xl = r.Left + r.Width / 4, xr = r.Right - r.Width / 4, xm = r.Left + r.Width / 2;
            int yt = r.Top + r.Height / 4, yb = r.Bottom - r.Height / 4;
            Point[] pts = up ? new Point[] { new Point(xl, yb), new Point(xr, yb), new Point(xm, yt) }
                             : new Point[] { new Point(xl, yt), new Point(xr, yt), new Point(xm, yb) };
            g.FillPolygon(GlobalFunctions.GetBrush(Color.Black), pts);
        }

        /// <summary>
        /// Row under a point in the control's own coordinates, -1 on the scroll bar or below the
        /// items.
        /// </summary>
        private int RowAt(int x, int y)
        {
            if (HasScrollBar && x >= ClientSize.Width - m_ScrollBarWidth)
                return -1;
            // Integer division truncates toward zero, so y = -5 would give m_TopIndex; the y < 0
            // test below rejects that case.
            int idx = m_TopIndex + y / RowHeight;
            if (y < 0 || idx >= m_Items.Count)
                return -1;
            return idx;
        }

        private Point ToLocal(MouseEventArgs e)
        {
            // Subtracts CtrlPos so the point is measured from the list's own corner, which RowAt
            // and the bar test expect.
            if (IsAlpha)
                return new Point(e.X - CtrlPos.X, e.Y - CtrlPos.Y);
            return new Point(e.X, e.Y);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Point p = ToLocal(e);
            // The bar is split at half the client height, not at the arrow boxes, so a press
            // between the arrows also scrolls. The Min keeps the last page full: 10 items and 4
            // rows give at most m_TopIndex 6, and HasScrollBar guarantees this bound is positive.
            if (HasScrollBar && p.X >= ClientSize.Width - m_ScrollBarWidth)
            {
                // The upper half of the bar scrolls up one row, the lower half down one row.
                if (p.Y < ClientSize.Height / 2)
                    m_TopIndex = Math.Max(0, m_TopIndex - 1);
                else
                    m_TopIndex = Math.Min(m_Items.Count - RowCount, m_TopIndex + 1);
                Invalidate();
                // Returning here means a press on the bar never changes the selection.
                return;
            }
            int idx = RowAt(p.X, p.Y);
            if (idx < 0)
                return;
            if (m_SelByMove)
            {
                // The selection is left unchanged here; only the highlight moves until the pointer
                // is released.
                m_Pressed = true;
                m_HotIndex = idx;
                Invalidate();
            }
            else
            {
                Choose(idx);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!m_Pressed)
                return;
            Point p = ToLocal(e);
            int idx = RowAt(p.X, p.Y);
            // Moving over the bar or below the items keeps the last highlighted row.
            if (idx >= 0 && idx != m_HotIndex)
            {
                m_HotIndex = idx;
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!m_Pressed)
                return;
            // Cleared before Choose so the press ends even when the release is not over a row, in
            // which case nothing is chosen.
            m_Pressed = false;
            Point p = ToLocal(e);
            int idx = RowAt(p.X, p.Y);
            if (idx >= 0)
                Choose(idx);
        }

        private void Choose(int idx)
        {
            // Choosing the row that is already selected raises ItemClicked and leaves the
            // selection and both events' other path untouched.
            if (idx == m_SelectedIndex)
            {
                if (ItemClicked != null)
                    ItemClicked();
                return;
            }
            // The fields are updated before the event is raised, so a handler reading
            // SelectedIndex already sees idx.
            m_SelectedIndex = idx;
            m_HotIndex = idx;
            Invalidate();
            if (SelectedIndexChanged != null)
                SelectedIndexChanged(idx);
        }
    }
}
