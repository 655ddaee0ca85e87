/*
 * A button-style control that, when run, drives zooming and paging on a HistoricalTrendBox reached
 * through its Target. The Function property picks one of seven actions and defaults to ZoomOut.
 * DoControl maps the chosen action to the matching call on the box, then runs the base behaviour.
 */
using System.Windows.Forms;
using System.ComponentModel;
using DesignTimeTool;
using System.Windows.Forms.Design;
using System.Drawing.Design;

namespace ControlsLib
{
    public class HistoricalTrendControl : ControlButtonBase
    {
        private System.ComponentModel.IContainer components;

        public enum TrendFuncs { ZoomAll, ZoomIn, ZoomOut, FirstPage, PreviousPage, NextPage, LastPage };
        /// <summary>
        /// ZoomOut stays the action until Function is set in the designer.
        /// </summary>
        TrendFuncs m_TrendFuncs = TrendFuncs.ZoomOut;

        public HistoricalTrendControl()
            : base()
        {
            InitializeComponent();
        }

        [GlobalizedCategory("Behavior")]
        public TrendFuncs Function 
        {
            get
            {
                return m_TrendFuncs;
            }
            set
            {
                m_TrendFuncs = value;
            }
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
        {

            base.OnPaint(pe);
        }

        public override void DoControl()
        {

            // The as-cast yields null when the resolved target is not a HistoricalTrendBox. In
            // that case no trend action runs, but base.DoControl still does.
            HistoricalTrendBox box = GlobalFunctions.GetTarget(this, this.Target) as HistoricalTrendBox;
            if (box != null)
            {
                if (Function == TrendFuncs.ZoomAll)
                {
                    box.SetZoomAll();
                }
                else if (Function == TrendFuncs.ZoomIn)
                {
                    box.ZoomIn();
                }
                else if (Function == TrendFuncs.ZoomOut)
                {
                    box.ZoomOut();
                }
                else if (Function == TrendFuncs.FirstPage)
                {
                    box.FirstPage();
                }
                else if (Function == TrendFuncs.PreviousPage)
                {
                    box.PreviousPage();
                }
                else if (Function == TrendFuncs.NextPage)
                {
                    box.NextPage();
                }
                else if (Function == TrendFuncs.LastPage)
                {
                    box.LastPage();
                }
            }
            // This runs after the trend action, whether or not a box was found.
            base.DoControl();
        }

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The container is only disposed on an explicit Dispose, not from the finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼
        /// <summary> 
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器
        /// 修改這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

    }
}
