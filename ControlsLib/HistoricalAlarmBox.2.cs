/*
 * Extends RealtimeAlarmBox into a historical alarm view that takes a Storage source and has an
 * UpdateHistorical entry point. Initialization and disposal go through the base class.
 */
using System.Windows.Forms;
using SymbolFactoryDotNet;
using DataStore;

namespace ControlsLib
{
    public class HistoricalAlarmBox : RealtimeAlarmBox
    {
        #region Constructor/Destructor
        public HistoricalAlarmBox()
        {
        }
        #endregion Constructor/Destructor

        #region Properties
        /// <summary>
        /// Write-only: the storage is supplied by the owner and cannot be read back.
        /// </summary>
        public Storage Storage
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
        public override void InitialControl()
        {
            base.InitialControl();
        }
        #endregion AlarmBox Initial Routine
        public void UpdateHistorical()
        {
        }
    }
}
