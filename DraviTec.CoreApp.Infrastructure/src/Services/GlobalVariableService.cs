/*
 * Holds the application-wide values in mutable properties that any holder of the instance can read
 * and set. The class does no checks and sends no change notices.
 */
using DraviTec.Common.Infrastructure;
using ExperimentStatus = DraviTec.CoreApp.ObjectModel.DataType.ExperimentStatus;
using Ralsatra.ApplicationFramework.Presentation.Undo;

namespace DraviTec.CoreApp.Infrastructure.Services
{
    /// <summary>
    /// The one instance of what the application shares (registered by
    /// <see cref="CoreAppInfrastructureModule"/>).
    /// </summary>
    public class GlobalVariableService : IGlobalVariableService
    {
        public Instrument Instrument { get; set; }

        /// <summary>
        /// The state starts as NotConnected until something assigns another state.
        /// </summary>
        public InstrumentState InstrumentState { get; set; } = InstrumentState.NotConnected;

        public ExperimentStatus ActiveExperimentStatus { get; set; }

        public IUndoManager ActiveUndoManager { get; set; }

        /// <summary>
        /// Defaults to false, and nothing here resets it.
        /// </summary>
        public bool RunCompleted { get; set; }
    }
}
