/*
 * Contract for a filter results view model, generic over the labware kind, that loads a list of
 * labware availability for a named step and tracks which entries are to be saved.
 */
using System.Windows;
using Microsoft.Practices.Composite.Presentation.Commands;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using DraviTec.Common.ObjectModel.Labware;
using Xceed.Wpf.DataGrid;
using Ralsatra.ApplicationFramework.Presentation.Utility;

using System.Collections.Generic;

namespace DraviTec.CoreApp.Configuration.Dialogs.LabwareManager.SubDialogs.LabwareFilterResults
{
    public interface ILabwareManagerFilterResultsViewModel<T> : IViewModel
    {
        void Initialize(IList<LabwareAvailability> labwareAvailableList, string stepName);

        void ResetLastSaveData();

        void RebindLastSavedData(IList<LabwareAvailability> savedLabwares);

        /// <summary>
        /// No setter: callers may read or alter the collection's contents but cannot swap the
        /// instance.
        /// </summary>
        RalsatraObservableCollection<LabwareAvailability> LabwareToBeSaved { get; }

        string StepLabel { get; set; }
    }
}
