/*
 * Keeps one pending-draw flag per symbol in an ArrayList of bools, with ThumbCount holding the
 * number of set flags. Setting the first flag starts a 10 ms WinForms timer, whose Tick runs on
 * the UI thread. Each tick closes the category file, then DrawSomeThumbs reopens it, draws up to 8
 * pending cells outward from the selected index, and closes it. A flag is cleared when its
 * thumbnail is drawn, found off-screen, unreadable or throws, and the timer stops when ThumbCount
 * reaches zero.
 */
namespace SymbolFactoryNetEngine
{
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Windows.Forms;

    using NetToolKit;

    public class ThumbQueue : IDisposable
    {
        private int queueSize;
        protected ArrayList QueueList;
        protected SymbolView symbolView;
        private int thumbCount;

        private System.Windows.Forms.Timer timerThumbDraw;

        /// <summary>
        /// This overload creates the timer at once. The SymbolView overload leaves it null until
        /// SetQueueBit first needs it.
        /// </summary>
        public ThumbQueue()
        {
            symbolView = null;
            QueueList = null;
            QueueSize = 0;
            ThumbCount = 0;
            timerThumbDraw = new System.Windows.Forms.Timer();
            timerThumbDraw.Interval = 10;
            timerThumbDraw.Tick += new EventHandler(StartThumbThread);
        }

        public ThumbQueue(SymbolView sym)
        {
            this.symbolView = sym;
            QueueList = null;
            QueueSize = 0;
            ThumbCount = 0;
        }

        protected int QueueSize
        {
            get
            {
                return this.queueSize;
            }
            set
            {
                this.queueSize = value;
            }
        }

        protected int ThumbCount
        {
            get
            {
                return this.thumbCount;
            }
            set
            {
                this.thumbCount = value;
            }
        }

        /// <summary>
        /// Discards the old queue and makes n cleared flags. Zero leaves the list null and returns
        /// true, while a negative size returns false with an empty queue.
        /// </summary>
        public bool CreateNewQueue(int newQueueSize)
        {
            DeleteCurrentQueue();

            this.QueueSize = newQueueSize;
            if (this.QueueSize == 0)
            {
                QueueList = null;
                return true;
            }

            if (this.QueueSize > 0)
            {
                QueueList = new ArrayList(this.QueueSize);
            }

            if (QueueList != null && this.QueueSize > 0)
            {
                for (int i = 0; i < this.QueueSize; i++)
                {
                    bool val = false;
                    QueueList.Add(val);
                }
                return true;
            }

            this.QueueSize = 0;
            QueueList = null;
            return false;
        }

        public void DeleteCurrentQueue()
        {
            // The timer is stopped only when flags are pending, since it is stopped otherwise.
            if (this.ThumbCount > 0 && timerThumbDraw != null)
            {
                timerThumbDraw.Stop();
            }

            if (QueueList != null)
            {
                QueueList.Clear();
                QueueList = null;
            }

            this.QueueSize = 0;
            this.ThumbCount = 0;
        }

        public void QueueThumb(int index)
        {
            if (index < 0 || index >= this.QueueSize || QueueList == null)
            {
                return;
            }
            SetQueueBit(index);
        }

        /// <summary>
        /// ThumbCount rises only on a false-to-true change, so queuing a cell twice counts once.
        /// The handler is removed before it is added, so the timer never holds two subscriptions.
        /// </summary>
        protected void SetQueueBit(int index)
        {
            if (index < 0 || index >= this.QueueSize)
            {
                return;
            }

            bool startPeriodic = false;
            if (this.ThumbCount == 0)
            {
                startPeriodic = true;
            }
            if ((bool)this.QueueList[index] == false)
            {
                this.ThumbCount += 1;
            }
            this.QueueList[index] = true;

            if (startPeriodic)
            {
                if (timerThumbDraw == null)
                {
                    timerThumbDraw = new System.Windows.Forms.Timer();
                }

                timerThumbDraw.Interval = 10;
                timerThumbDraw.Tick -= new EventHandler(StartThumbThread);
                timerThumbDraw.Tick += new EventHandler(StartThumbThread);
                timerThumbDraw.Start();
            }
        }

        protected bool GetQueueBit(int index)
        {
            if (index < 0 || index >= this.QueueSize)
            {
                return false;
            }

            return (bool)this.QueueList[index];
        }

        /// <summary>
        /// Only a set flag lowers ThumbCount. Because the count can only rise through SetQueueBit,
        /// the timer exists whenever the count reaches zero here.
        /// </summary>
        protected void ResetQueueBit(int index)
        {
            if (index < 0 || index >= this.QueueSize)
            {
                return;
            }

            if ((bool)this.QueueList[index])
            {
                this.ThumbCount -= 1;
            }
            this.QueueList[index] = false;

            if (this.ThumbCount == 0)
            {
                timerThumbDraw.Stop();
            }
        }

        /// <summary>
        /// Closes the category file before drawing, because DrawSomeThumbs returns early whenever
        /// the file reports itself open.
        /// </summary>
        private void StartThumbThread(System.Object sender, System.EventArgs e)
        {
            if (symbolView != null && symbolView.SymbolViewCategory != null)
            {
                symbolView.SymbolViewCategory.CloseFile();
            }

            DrawSomeThumbs();
        }

        /// <summary>
        /// The down cursor starts at the selection and the up cursor just above it, so with
        /// selection 5 the cells are tried in the order 5, 4, 6, 3, 7, 2 and so on. With no
        /// selection (-1), the down cursor starts at -1, which reads as not pending. The batch ends
        /// once 8 attempts report 1.
        /// </summary>
        public void DrawSomeThumbs()
        {
            if (symbolView == null)
            {
                return;
            }

            if (symbolView.SymbolViewCategory == null || symbolView.SymbolViewCategory.IsFileOpen())
            {
                return;
            }

            if (symbolView.SymbolViewCategory.OpenFile(System.IO.FileAccess.Read) == (int)ReturnResults.Failure)
            {
                return;
            }

            int countReady = 0;

            int up = symbolView.SelectedIndex - 1;
            int down = symbolView.SelectedIndex;
            int i;

            for (i = up; up >= 0 || down < this.QueueSize; up--, down++)
            {
                if (down < this.QueueSize)
                {
                    if (GetQueueBit(down))
                    {
                        countReady += TryToDrawOne(down);
                    }
                }

                if (up >= 0)
                {
                    if (GetQueueBit(up))
                    {
                        countReady += TryToDrawOne(up);
                    }
                }

                if (countReady >= 8)
                {
                    break;
                }
            }

            symbolView.SymbolViewCategory.CloseFile();
        }

        /// <summary>
        /// Returns 1 when a thumbnail was drawn or an exception occurred, and 0 otherwise.
        /// Off-screen and unreadable cells are cleared without drawing. A zero-sized control or
        /// cell returns 0 and keeps its flag, so the cell is retried on a later tick.
        /// </summary>
        protected int TryToDrawOne(int index)
        {
            try
            {
                if (index < 0 || index >= this.QueueSize)
                {
                    return 0;
                }

                if (symbolView == null || symbolView.SymbolViewCategory == null || symbolView.SymbolViewBaseControl == null)
                {
                    return 0;
                }
                if (symbolView != null && !symbolView.IsSymbolVisible(index))
                {
                    ResetQueueBit(index);
                    return 0;
                }

                Symbol sym = new Symbol();
                if (sym == null)
                {
                    return 0;
                }

                if (symbolView.SymbolViewCategory.ReadSymbolFromFile(index, ref sym, 0xFFFFFFFFL) == (int)ReturnResults.Failure)
                {
                    ResetQueueBit(index);
                    return 0;
                }

                string xamlData = sym.Data;
                // The read data is reapplied with the s314 token before the canvas size is
                // queried.
                sym.SetData(xamlData, DesignTimeTool.ToolText.s314);

                int w = symbolView.SymbolViewBaseControl.Width;
                int h = symbolView.SymbolViewBaseControl.Height;
                if (w == 0 || h == 0)
                {
                    return 0;
                }

                // symSize based on thumbnailSize 
                Size sizeOfTheSymbol = NetRectangle.NetScaleToSize(symbolView.GetDefaultThumbnailSize(), sym.GetCanvasSize());
                Rectangle thumbRect = symbolView.GetBounds(index);
                thumbRect.Inflate(-symbolView.Padding, -symbolView.Padding);

                if (thumbRect.Width == 0 || thumbRect.Height == 0)
                {
                    return 0;
                }

                Point location = new Point((thumbRect.Left + thumbRect.Right) / 2, (thumbRect.Top + thumbRect.Bottom) / 2);
                Rectangle thumbPos = NetRectangle.CenterRect(new Rectangle(new Point(0, 0), sizeOfTheSymbol), location, true, true);


                // Draw the whole symbole off line...
                Bitmap memoryImageOrg = new Bitmap(thumbPos.Width, thumbPos.Height);

                if (memoryImageOrg == null)
                {
                    return 0;
                }

                Graphics memoryGraphicsOrg = Graphics.FromImage(memoryImageOrg);

                if (memoryGraphicsOrg == null)
                {
                    return 0;
                }

                sym.DrawThumb(memoryGraphicsOrg, memoryImageOrg.Size);

                Graphics g = symbolView.SymbolViewBaseControl.CreateGraphics();

                if (g == null)
                {
                    return 0;
                }
                g.DrawImageUnscaled(memoryImageOrg, thumbPos);


                // Clean up
                g.Dispose();
                memoryGraphicsOrg.Dispose();
                memoryImageOrg.Dispose();
                ResetQueueBit(index);
            }
            catch (Exception e)
            {
                // Any exception is swallowed and the method returns 1, so the failed cell counts
                // toward the batch of 8 and its flag is cleared.
                e.ToString();
                ResetQueueBit(index);
            }

            return 1;
        }

        /// <summary>
        /// Stops and releases the timer. The flags themselves are left in place.
        /// </summary>
        public void Dispose()
        {
            if (timerThumbDraw != null)
            {
                timerThumbDraw.Stop();
                timerThumbDraw.Tick -= new EventHandler(StartThumbThread); 
                timerThumbDraw.Dispose();
            }
        }
    }
}
