/*
 * Lays out the symbols of one category as a scrollable grid of square thumbnail cells on a host
 * control. It hooks the control's paint, resize, mouse and double-click events, and docks its own
 * vertical scrollbar inside the control. Each cell spans ThumbnailWidth+1 pixels each way, and
 * FirstSymbolIndex is the top-left cell, set by ScrollToRow to a multiple of the column count.
 * Painting does not draw thumbnails: it marks visible cells in ThumbQueue, which draws them later
 * from a timer, and painting then redraws the selection frame. Selecting a cell reads that symbol
 * from the category file into a new Symbol, replaces and disposes the previous CurrentSymbol, and
 * fires callbackNotifySymbolView.
 */
namespace SymbolFactoryNetEngine
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using NetToolKit;

    public class SymbolView : IDisposable
    {
        private VScrollBar vScrollBar;
        private ToolTip toolTip;

        /// <summary>
        /// The last cell whose description was shown as a tooltip, or -1. Moving within the same
        /// cell then does not reread the file.
        /// </summary>
        private int tooltipCatIndex = -1;

        /// <summary>
        /// Receives the cell indexes to draw. It is created with a back-reference to this view and
        /// reads its selection, category and geometry.
        /// </summary>
        private ThumbQueue thumbQueue;

        public delegate void NotifySymbolViewSelChangedDelegate();
        /// <summary>
        /// Invoked after a selection change, if set.
        /// </summary>
        public NotifySymbolViewSelChangedDelegate callbackNotifySymbolView;

        public delegate void NotifySymbolViewDoubleClickDelegate();
        public NotifySymbolViewDoubleClickDelegate callbackNotifySymbolViewDoubleClick;

        private Control symbolViewBaseControl;
        private Category symbolViewCategory;
        
        private Symbol currentSymbol;

        /// <summary>
        /// Cells are square, so this width is also the cell height. The default 64 matches
        /// DefaultValues.DefaultThumbWidth, which the scrollbar math uses instead.
        /// </summary>
        private int thumbnailWidth = 64;
        private int padding;

        private int numberOfColumns;
        private int numberOfRows;
        private int viewCapacity;
        /// <summary>
        /// How many rows the view can scroll past. ScrollToRow clamps to it.
        /// </summary>
        private int extraRows;
        private int firstSymbolIndex;
        private int selectedIndex;
        private int symbolCount;
        private Color backColor;
        /// <summary>
        /// The last row scrolled to. OnScroll compares against it to skip scroll events that stay
        /// on the same row.
        /// </summary>
        private int clickedLocation;

        /// <summary>
        /// Leaves the host control, scrollbar and queue unset. SetCategory and the layout methods
        /// dereference them, so only the Control overload gives a working view.
        /// </summary>
        public SymbolView()
        {
        }

        public SymbolView(Control symbolView)
        {
            symbolViewBaseControl = symbolView;
            // Each handler added here has a matching removal in Dispose.
            symbolViewBaseControl.Paint += new PaintEventHandler(OnPaint);
            symbolViewBaseControl.Resize += new EventHandler(OnResize);
            symbolViewBaseControl.MouseDown += new MouseEventHandler(OnClickMouse);
            symbolViewBaseControl.MouseMove += new MouseEventHandler(OnMouseMove);
            symbolViewBaseControl.DoubleClick += new EventHandler(OnSymbolDoubleClick);

            toolTip = new ToolTip();
            toolTip.AutoPopDelay = 2000;
            toolTip.InitialDelay = 1000;
            toolTip.ReshowDelay = 500;
            toolTip.ShowAlways = false;

            this.BackColor = symbolViewBaseControl.BackColor;
            vScrollBar = new VScrollBar();
            vScrollBar.Dock = System.Windows.Forms.DockStyle.Right;
            vScrollBar.Visible = false;
            vScrollBar.Scroll += new ScrollEventHandler(OnScroll);
            // The scrollbar becomes a child of the host and starts hidden. OnResize shows it only
            // when not all rows fit.
            symbolViewBaseControl.Controls.Add(vScrollBar);
            thumbQueue = new ThumbQueue(this);
        }

        public Control SymbolViewBaseControl
        {
            get
            {
                return this.symbolViewBaseControl;
            }

            set
            {
                this.symbolViewBaseControl = value;
            }
        }

        public Category SymbolViewCategory
        {
            get
            {
                return this.symbolViewCategory;
            }

            set
            {
                this.symbolViewCategory = value;
            }
        }

        public Symbol CurrentSymbol
        {
            get
            {
                return this.currentSymbol;
            }

            set
            {
                this.currentSymbol = value;
            }
        }

        public int ThumbnailWidth
        {
            get
            {
                return this.thumbnailWidth;
            }

            set
            {
                this.thumbnailWidth = value;
            }
        }

        public int Padding
        {
            get
            {
                return this.padding;
            }

            set
            {
                this.padding = value;
            }
        }

        public int NumberOfColumns
        {
            get
            {
                return this.numberOfColumns;
            }

            set
            {
                this.numberOfColumns = value;
            }
        }

        public int NumberOfRows
        {
            get
            {
                return this.numberOfRows;
            }

            set
            {
                this.numberOfRows = value;
            }
        }

        public int ViewCapacity
        {
            get
            {
                return this.viewCapacity;
            }

            set
            {
                this.viewCapacity = value;
            }
        }

        public int ExtraRows
        {
            get
            {
                return this.extraRows;
            }

            set
            {
                this.extraRows = value;
            }
        }

        public int FirstSymbolIndex
        {
            get
            {
                return this.firstSymbolIndex;
            }

            set
            {
                this.firstSymbolIndex = value;
            }
        }

        public int SelectedIndex
        {
            get
            {
                return this.selectedIndex;
            }

            set
            {
                this.selectedIndex = value;
            }
        }

        public int SymbolCount
        {
            get
            {
                return this.symbolCount;
            }

            set
            {
                this.symbolCount = value;
            }
        }

        public Color BackColor
        {
            get
            {
                return this.backColor;
            }

            set
            {
                this.backColor = value;
            }
        }

        /// <summary>
        /// The accessor and setter for clickedLocation are a pair of method overloads rather than a
        /// property.
        /// </summary>
        private int ClickedLocation()
        {
            return clickedLocation;
        }

        private void ClickedLocation(int val)
        {
            clickedLocation = val;
        }

        /// <summary>
        /// Loads a category and shows it scrolled to firstRow with index selected, returning
        /// Success on both paths. The category file is read whole and closed before any layout
        /// happens. SymbolCount must be set before OnResize, because ExtraRows and scrollbar
        /// visibility depend on it. The queue is resized so that old pending flags are discarded.
        /// </summary>
        public int SetCategory(Category cat, int firstRow, int index)
        {
            this.symbolViewCategory = cat;

            if (cat == null)
            {
                thumbQueue.DeleteCurrentQueue();
                this.SymbolCount = 0;
                this.SelectedIndex = 0;
                this.FirstSymbolIndex = 0;
                // Selecting -1 overrides the 0 just stored, leaving SelectedIndex at -1 and
                // disposing CurrentSymbol.
                this.SelectByIndex(-1);
                return (int)ReturnResults.Success;
            }

            cat.OpenFile(System.IO.FileAccess.Read);
            cat.ReadCategoryFile(true);
            cat.CloseFile();
            SymbolCount = cat.SymbolCount;
            thumbQueue.CreateNewQueue(SymbolCount);

            OnResize(symbolViewBaseControl.ClientRectangle);

            // Clamped here as well as in ScrollToRow. With ExtraRows 3, a requested row 10 becomes
            // row 3.
            if (firstRow > ExtraRows)
            {
                firstRow = ExtraRows;
            }
            ScrollToRow(firstRow);

            if (SymbolCount > 0)
            {
                SelectedIndex = index;
                SelectByIndex(SelectedIndex);
            }
            else
            {
                SelectByIndex(-1);
            }
            SymbolViewBaseControl.Invalidate();

            return (int)ReturnResults.Success;
        }

        /// <summary>
        /// Indexes are zero-based and below SymbolCount. The negative SymbolSelectionOptions
        /// sentinels always fail.
        /// </summary>
        public bool IsValidIndex(int index)
        {
            if (index >= 0 && index < SymbolCount)
            {
                return true;
            }
            return false;
        }

        public bool IsSymbolVisible(int index)
        {
            if (!IsValidIndex(index))
            {
                return false;
            }

            // The visible window is FirstSymbolIndex up to FirstSymbolIndex+ViewCapacity,
            // exclusive. With First 12 and capacity 12, that is 12 to 23.
            if (index >= FirstSymbolIndex && index < FirstSymbolIndex + this.ViewCapacity)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The view owns CurrentSymbol: the previous object is disposed before the new reference is
        /// stored, and null just clears it.
        /// </summary>
        public void SetSymbol(Symbol sym)
        {
            if (CurrentSymbol != null)
            {
                CurrentSymbol.Dispose();
                CurrentSymbol = null;
            }
            CurrentSymbol = sym;
        }

        public Size GetDefaultThumbnailSize()
        {
            return new Size((int)DefaultValues.DefaultThumbWidth, (int)DefaultValues.DefaultThumbHeight);
        }

        /// <summary>
        /// The SelectedSymbol sentinel (-2) is first replaced by SelectedIndex. The file is opened
        /// read-only and closed afterwards even if opening failed. The result is the category's
        /// code, or Failure when nothing was read.
        /// </summary>
        public int ReadSymbolFromFile(ref Symbol sym, int index, long flags)
        {
            int code = (int)ReturnResults.Failure;

            if (SymbolViewCategory == null || sym == null)
            {
                return ((int)ReturnResults.Failure);
            }

            if (index == (int)SymbolSelectionOptions.SelectedSymbol)
            {
                index = this.SelectedIndex;
            }

            if (!IsValidIndex(index))
            {
                return ((int)ReturnResults.Failure);
            }

            if (SymbolViewCategory.OpenFile(System.IO.FileAccess.Read) == (int)ReturnResults.Success)
            {
                code = SymbolViewCategory.ReadSymbolFromFile(index, ref sym, flags);
            }
            SymbolViewCategory.CloseFile();

            return code;
        }

        /// <summary>
        /// Passing -1 clears the selection, and any other invalid index is ignored. An off-screen
        /// target is scrolled into view before the highlight moves.
        /// </summary>
        public void SelectByIndex(int index)
        {
            if (index == (int)SymbolSelectionOptions.NoSymbol)
            {
                this.SelectedIndex = (int)SymbolSelectionOptions.NoSymbol;
                this.SetSymbol(null);
                return;
            }

            if (!IsValidIndex(index))
            {
                return;
            }

            if (!IsSymbolVisible(index))
            {
                if (index < FirstSymbolIndex)
                {
                    // When the target is above the view, its row becomes the top row.
                    int row = index / NumberOfColumns;
                    ScrollToRow(row);
                }
                else
                {
                    // When the target is below, its row becomes the bottom row. With 4 columns and
                    // 3 rows, index 17 is in row 4, so ScrollToRow(2) gives First 8 and shows
                    // cells 8 to 19.
                    int row = index / NumberOfColumns;
                    ScrollToRow(row - (NumberOfRows - 1));
                }
            }

            // Undo the hilite
            HiliteOneByIndex(SelectedIndex, false);

            // Hilite the new one
            HiliteOneByIndex(index, true);

            // Copy the selected symbol to selected symbol object
            SelectedIndex = index;

            // The read goes into a temporary Symbol, and a new Symbol is then built from its Data,
            // with handle, type, category name and index copied. If the read fails, SelectedIndex
            // and the frame have already moved but CurrentSymbol is unchanged.
            Symbol tempSym = new Symbol();

            if (ReadSymbolFromFile(ref tempSym, SelectedIndex, (long)CategoryDataFlag.AllFlag) == (int)ReturnResults.Failure)
            {
                return;
            }

            string symData = tempSym.Data;

            Symbol newSym = new Symbol(symData);
            newSym.SymbolHandle = tempSym.SymbolHandle;
            newSym.SymbolType = tempSym.SymbolType;
            newSym.CategoryName = tempSym.CategoryName;
            newSym.SymbolIndex = tempSym.SymbolIndex;

            SetSymbol(newSym);

            // A mouse selection reaches this callback here and again in OnNewSelection.
            if (callbackNotifySymbolView != null)
            {
                callbackNotifySymbolView();
            }
        }

        /// <summary>
        /// Handles of zero or below are rejected. The category maps the handle to an index, which
        /// must still be valid in this view.
        /// </summary>
        public bool SelectByHandle(long handle)
        {
            if (SymbolViewCategory == null || handle <= 0)
            {
                return false;
            }

            int index = SymbolViewCategory.GetIndexFromHandle(handle);
            if (IsValidIndex(index))
            {
                SelectByIndex(index);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the full cell, frame included, relative to the top-left visible cell, and an
        /// empty rectangle for an invalid index. With 4 columns, First 8, width 64 and index 13,
        /// the offset is 5, so col 1 and row 1 give (65, 65, 65, 65). Indexes above First give
        /// negative coordinates.
        /// </summary>
        public Rectangle GetBounds(int index)
        {
            if (index == (int)SymbolSelectionOptions.SelectedSymbol)
            {
                index = this.SelectedIndex; // ==> default to SelectedSymbol
            }

            if (!IsValidIndex(index))
            {
                return new Rectangle(0, 0, 0, 0);
            }

            int col = (index - FirstSymbolIndex) % NumberOfColumns;
            int row = (index - FirstSymbolIndex) / NumberOfColumns;

            int left = col * (ThumbnailWidth + 1);
            int top = row * (ThumbnailWidth + 1);

            return new Rectangle(left, top, ThumbnailWidth + 1, ThumbnailWidth + 1);
        }

        /// <summary>
        /// Inverse of GetBounds. It returns -1 for negative points, points past the last column or
        /// row, and cells beyond the last symbol. With width 64, the point (130, 70) is col 2 and
        /// row 1, so 4 columns give First+6.
        /// </summary>
        public int GetIndexFromPoint(Point point)
        {
            int row = 0;
            int col = 0;
            int index = 0;
            int defaultReturn = -1;

            if (point.X < 0 || point.Y < 0)
            {
                return defaultReturn;
            }

            col = point.X / (ThumbnailWidth + 1);

            if (col >= NumberOfColumns)
            {
                return defaultReturn;
            }

            row = point.Y / (ThumbnailWidth + 1);
            if (row >= NumberOfRows)
            {
                return defaultReturn;
            }

            index = row * NumberOfColumns + col;

            if (!IsValidIndex(FirstSymbolIndex + index))
            {
                return defaultReturn;
            }

            return FirstSymbolIndex + index;
        }

        private void OnPaint(object sender, PaintEventArgs e)
        {
            DrawSymbolView(sender, e);
        }

        /// <summary>
        /// Only cells whose padded rectangle meets the clip region are queued, and their thumbnails
        /// appear on later timer ticks. The selection frame is drawn last so that it sits on top of
        /// the cleared cells.
        /// </summary>
        public void DrawSymbolView(System.Object sender, PaintEventArgs e)
        {
            if (sender == null || e == null)
            {
                return;
            }

            if (SymbolViewCategory == null)
            {
                return;
            }

            for (int i = 0; (FirstSymbolIndex + i < SymbolCount) && (i < ViewCapacity); i++)
            {
                Rectangle rect = GetBounds(FirstSymbolIndex + i);
                rect.Inflate(-Padding, -Padding);

                if (rect.IntersectsWith(e.ClipRectangle))
                {
                    thumbQueue.QueueThumb(FirstSymbolIndex + i);
                }
            }

            if (IsValidIndex(this.SelectedIndex))
            {
                this.HiliteOneByIndex(this.SelectedIndex, true);
            }
        }

        private void OnResize(object sender, EventArgs e)
        {
            OnResize(((Control)sender).ClientRectangle);
        }

        /// <summary>
        /// Columns are width/(w+1)-1, at least 1, and rows count a partial bottom row. With a
        /// 400x200 client area and w 64, that gives 5 columns and 1+199/65 = 4 rows. allRows is 2 +
        /// (count-1)/cols + 1, so 23 symbols give 7 rows and ExtraRows 3. With zero symbols,
        /// (0-1)/5 truncates to 0, giving 3 rows.
        /// </summary>
        private void OnResize(Rectangle clientRectangle)
        {
            NumberOfColumns = clientRectangle.Width / (ThumbnailWidth + 1) - 1;
            if (NumberOfColumns < 1)
            {
                NumberOfColumns = 1;
            }

            NumberOfRows = 1 + (clientRectangle.Height - 1) / (ThumbnailWidth + 1);

            int numCols = NumberOfColumns;
            int numRows = NumberOfRows;

            ViewCapacity = NumberOfRows * NumberOfColumns;

            int allRows;

            allRows = 2 + (SymbolCount - 1) / this.NumberOfColumns + 1;

            ExtraRows = allRows - NumberOfRows;

            if (ExtraRows < 0)
            {
                ExtraRows = 0;
            }

            if (ViewCapacity < SymbolCount || ExtraRows != 0)
            {
                vScrollBar.Visible = true;

                // Scrollbar units are pixels at DefaultThumbWidth+1 per row, for example 7 rows
                // give a Maximum of 457. LargeChange and SmallChange use +2 per row instead.
                vScrollBar.Maximum = allRows * ((int)DefaultValues.DefaultThumbWidth + 1) + 2;
                vScrollBar.Minimum = 0;
                vScrollBar.LargeChange = NumberOfRows * ((int)DefaultValues.DefaultThumbWidth + 2);
                vScrollBar.SmallChange = (int)DefaultValues.DefaultThumbWidth + 2;
            }
            else
            {
                vScrollBar.Visible = false;
            }
        }

        /// <summary>
        /// Clamps the row to 0 through ExtraRows, records it for OnScroll, and sets
        /// FirstSymbolIndex to row times columns. It does not invalidate, so callers repaint.
        /// </summary>
        public void ScrollToRow(int rowNumber)
        {
            if (rowNumber < 0)
            {
                rowNumber = 0;
            }

            if (rowNumber > ExtraRows)
            {
                rowNumber = ExtraRows;
            }

            this.ClickedLocation(rowNumber);

            int currRow = FirstSymbolIndex / NumberOfColumns;

            if (rowNumber == currRow)
            {
                return;
            }

            // A positive value means the view moves toward the top.
            int numRowsScrolled = (currRow - rowNumber) * ((int)DefaultValues.DefaultThumbWidth + 1);

            if (numRowsScrolled > 0)
            {
                Rectangle clientRectangle = symbolViewBaseControl.ClientRectangle;

                // Starts just below the last row (y = rows*(w+1)) and paints the remaining strip
                // with BackColor.
                Rectangle rect = new Rectangle(new Point(0, NumberOfRows * (ThumbnailWidth + 1)), clientRectangle.Size);
                Graphics g = symbolViewBaseControl.CreateGraphics();
                if (g != null)
                {
                    SolidBrush b = new SolidBrush(this.BackColor);
                    g.FillRectangle(b, rect);
                    b.Dispose();
                    b = null;

                    g.Dispose();
                    g = null;
                }
            }

            vScrollBar.Value = rowNumber * ((int)DefaultValues.DefaultThumbWidth + 1);
            // The value ends 5 past the row start, and OnScroll still maps it to the same row. For
            // example, row 2 is 130, plus 5 is 135, and 135/65 = 2.
            vScrollBar.Value = vScrollBar.Value + 5;
            FirstSymbolIndex = rowNumber * NumberOfColumns;
        }

        private void OnScroll(object sender, ScrollEventArgs e)
        {
            // Converts the scrollbar's pixel position back to a row and ignores events that land
            // on the row already shown.
            int newValue = (int)(e.NewValue / ((int)DefaultValues.DefaultThumbWidth + 1));

            if (ClickedLocation() == newValue)
            {
                return;
            }

            this.ClickedLocation(newValue);

            ScrollToRow(newValue);

            SymbolViewBaseControl.Invalidate();
        }

        /// <summary>
        /// Paints a 2-pixel frame straight onto the control, in Highlight color to mark a cell or
        /// Window color to erase one. Being outside Paint, it is lost on repaint and restored by
        /// DrawSymbolView.
        /// </summary>
        private void HiliteOneByIndex(int index, bool hilite)
        {
            if (index == -1)
            {
                return;
            }

            if (!IsValidIndex(index))
            {
                return;
            }

            Color borderColor;

            if (hilite)
            {
                borderColor = Color.FromKnownColor(KnownColor.Highlight);
            }
            else
            {
                borderColor = Color.FromKnownColor(KnownColor.Window);
            }

            Rectangle rect = GetBounds(index);
            Graphics g = symbolViewBaseControl.CreateGraphics();

            if (g != null)
            {
                int borderWidth = 2;

                SolidBrush b = new SolidBrush(borderColor);

                // draw left border
                g.FillRectangle(b, rect.Left, rect.Top, borderWidth, rect.Height);

                // draw top border
                g.FillRectangle(b, rect.Left, rect.Top, rect.Width, borderWidth);

                // draw right border
                g.FillRectangle(b, rect.Right - borderWidth, rect.Top, borderWidth, rect.Height);

                // draw bottom border
                g.FillRectangle(b, rect.Left, rect.Bottom - borderWidth, rect.Width, borderWidth);

                b.Dispose();
                b = null;

                g.Dispose();
                g = null;
            }
        }

        private void OnClickMouse(object sender, MouseEventArgs e)
        {
            // Only the left button changes the selection.
            if (e.Button == MouseButtons.Left)
            {
                OnNewSelection(sender, e);
            }
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (SymbolViewCategory != null)
            {
                int index = GetIndexFromPoint(new Point(e.X, e.Y));
                // Off the grid, the tooltip is cleared. tooltipCatIndex stays as it is, so
                // returning to the same cell shows nothing new.
                if (index < 0)
                {
                    toolTip.SetToolTip(SymbolViewBaseControl, "");
                    return;
                }

                if (tooltipCatIndex == index)
                {
                    return;
                }

                tooltipCatIndex = index;
                // Reads the description from the category file each time the pointer enters a new
                // cell.
                string displayString = this.SymbolViewCategory.ReadSymDesc(index);
                toolTip.SetToolTip(SymbolViewBaseControl, displayString);
            }
        }

        private void OnNewSelection(object sender, MouseEventArgs e)
        {
            int index = GetIndexFromPoint(new Point(e.X, e.Y));
            if (!IsValidIndex(index))
            {
                return;
            }

            SelectByIndex(index);

            if (this.callbackNotifySymbolView != null)
            {
                this.callbackNotifySymbolView();
            }
        }

        /// <summary>
        /// Removing handlers with new delegate instances works because delegate equality compares
        /// target and method. The queue's timer is stopped through its own Dispose.
        /// </summary>
        public void Dispose()
        {
            if (vScrollBar != null)
            {
                vScrollBar.Scroll -= new ScrollEventHandler(OnScroll);
                vScrollBar.Dispose();
            }
            if (SymbolViewBaseControl != null)
            {
                SymbolViewBaseControl.Paint -= new PaintEventHandler(OnPaint);
                SymbolViewBaseControl.Resize -= new EventHandler(OnResize);
                SymbolViewBaseControl.MouseDown -= new MouseEventHandler(OnClickMouse);
                SymbolViewBaseControl.MouseMove -= new MouseEventHandler(OnMouseMove);
                SymbolViewBaseControl.DoubleClick -= new EventHandler(OnSymbolDoubleClick);
            }

            if (thumbQueue != null)
            {
                thumbQueue.Dispose();
            }
        }

        private void OnSymbolDoubleClick(System.Object sender, System.EventArgs e)
        {
            if (this.callbackNotifySymbolViewDoubleClick != null)
            {
                this.callbackNotifySymbolViewDoubleClick();
            }
        }
    }
}
