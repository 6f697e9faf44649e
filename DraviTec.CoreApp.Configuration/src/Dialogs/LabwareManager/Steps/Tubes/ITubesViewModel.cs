/*
 * Contract for the tubes step: a fixed page view model exposing filter results typed to worktable
 * Tube.
 */
using Microsoft.Practices.Composite.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using DraviTec.CoreApp.Configuration.Dialogs.LabwareManager.SubDialogs.LabwareFilterResults;
using DraviTec.Common.ObjectModel.Labware;
using DraviTec.Common.ObjectModel.Worktable;

namespace DraviTec.CoreApp.Configuration.Dialogs.LabwareManager.Steps.Tubes
{
    public interface ITubesViewModel : IFixedPageViewModel
    {
        /// <summary>
        /// The Tube type argument keeps this results view model distinct from the plate and adapter
        /// variants.
        /// </summary>
        ILabwareManagerFilterResultsViewModel<DraviTec.Common.ObjectModel.Worktable.Tube> FilterResultsViewModel { get; }
    }
}
