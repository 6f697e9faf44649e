using DraviTec.Common.Infrastructure;
using ExperimentStatus = DraviTec.CoreApp.ObjectModel.DataType.ExperimentStatus;
using Ralsatra.ApplicationFramework.Presentation.Undo;

namespace DraviTec.CoreApp.Infrastructure.Services
{
    /// <summary>
    /// What the whole application shares: the connected instrument and its state, the state of
    /// the active experiment and the undo manager of the active view.
    /// </summary>
    public interface IGlobalVariableService
    {
        Instrument Instrument { get; set; }

        InstrumentState InstrumentState { get; set; }

        ExperimentStatus ActiveExperimentStatus { get; set; }

        IUndoManager ActiveUndoManager { get; set; }

        bool RunCompleted { get; set; }
    }
}
