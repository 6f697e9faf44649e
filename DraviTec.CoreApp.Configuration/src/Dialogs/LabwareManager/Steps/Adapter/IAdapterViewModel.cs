/*
 * Contract for the adapter step: a fixed page view model exposing filter results typed to
 * worktable Adapter.
 */
using Microsoft.Practices.Composite.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using DraviTec.CoreApp.Configuration.Dialogs.LabwareManager.SubDialogs.LabwareFilterResults;
using DraviTec.Common.ObjectModel.Labware;
using DraviTec.Common.ObjectModel.Worktable;

namespace DraviTec.CoreApp.Configuration.Dialogs.LabwareManager.Steps.Adapter
{
    public interface IAdapterViewModel : IFixedPageViewModel
    {
        /// <summary>
        /// Fully qualified because inside this namespace a bare Adapter would bind to the enclosing
        /// Steps.Adapter namespace.
        /// </summary>
        ILabwareManagerFilterResultsViewModel<DraviTec.Common.ObjectModel.Worktable.Adapter> FilterResultsViewModel { get; }
    }
}
