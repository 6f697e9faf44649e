/*
 * Contract for the plates step: a fixed page view model exposing filter results typed to worktable
 * Plate, mirroring the adapter and tubes steps.
 */
using Microsoft.Practices.Composite.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using DraviTec.CoreApp.Configuration.Dialogs.LabwareManager.SubDialogs.LabwareFilterResults;
using DraviTec.Common.ObjectModel.Labware;
using DraviTec.Common.ObjectModel.Worktable;
using Ralsatra.ApplicationFramework.Presentation.Utility;

namespace DraviTec.CoreApp.Configuration.Dialogs.LabwareManager.Steps.Plates
{
    public interface IPlatesViewModel : IFixedPageViewModel
    {
        /// <summary>
        /// Getter only, so callers read the results view model but cannot replace it.
        /// </summary>
        ILabwareManagerFilterResultsViewModel<DraviTec.Common.ObjectModel.Worktable.Plate> FilterResultsViewModel { get; }
    }
}
