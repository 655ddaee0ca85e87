/*
 * EventColumn holds per-column settings. RealtimeAlarmBox is an AlarmBase control with column,
 * string and paging entry points. Its Columns list, its count and change-flag overrides, and its
 * latest-alarm summary are all write-only, and initialization, painting and disposal call into the
 * base class.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using SymbolFactoryDotNet;
using DataStore;

namespace ControlsLib
{
    /// <summary>
    /// Per-column display settings: whether the column is shown and how wide it is.
    /// </summary>
    public class EventColumn
    {
        public bool Visible { set { } }

        public int Width { set { } }
    }
    
    public class RealtimeAlarmBox : AlarmBase
    {
        #region Constructor/Destructor
        public RealtimeAlarmBox()
        {
        }
        #endregion Constructor/Destructor

        #region Properties
        /// <summary>
        /// Overrides the AlarmBase alarm count, which here can only be set.
        /// </summary>
        public override int AlarmListCount
        {
            set { }
        }

        public override int ChangeFlg
        {
            set { }
        }

        /// <summary>
        /// Takes an AlarmSummaryData record for the most recent alarm.
        /// </summary>
        public AlarmSummaryData LatestAlarm
        {
            set { }
        }

        /// <summary>
        /// An untyped ArrayList, so its elements are not checked against EventColumn by the
        /// compiler.
        /// </summary>
        public ArrayList Columns
        {
            set { }
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        #endregion

        #region AlarmBox Initial Routine
        /// <summary>
        /// 初始化显示字符串内容
        /// </summary>
        public override void InitStringList()
        {
        }

        /// <summary>
        /// Overrides the AlarmBase string update, which takes the new display strings as a list.
        /// </summary>
        public override void UpdateStrings(List<string> pStrList)
        {
        }

        public void UpdateColumns()
        {
        }

        public override void InitialControl()
        {
            base.InitialControl();
        }
        #endregion AlarmBox Initial Routine

        #region Navigation Key Handler
        /// <summary>
        /// Paging entry points: the first page, the last page, and one page forward or back.
        /// </summary>
        public void FirstPage()
        {
        }
        public void LastPage()
        {
        }
        public void PageDown()
        {
        }
        public void PageUp()
        {
        }
        #endregion Navigation Key Handler

        #region Paint/Drawing Routine

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }
        #endregion Paint/Drawing Routine
    }
}
