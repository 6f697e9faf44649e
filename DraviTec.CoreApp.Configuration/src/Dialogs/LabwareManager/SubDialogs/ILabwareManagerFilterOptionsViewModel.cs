/*
 * Contract for a filter options sub-dialog view model that is initialized with filter values and a
 * step label, then holds the current and previous filter option.
 */
using Microsoft.Practices.Composite.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using DraviTec.Common.ObjectModel.Labware;
using Ralsatra.ApplicationFramework.Presentation.Utility;

namespace DraviTec.CoreApp.Configuration.Dialogs.LabwareManager.SubDialogs
{
    public interface ILabwareManagerFilterOptionsViewModel : IViewModel
    {
        void Initialize(LabwareManagerFilterValues filterCriteriaValueFromCoreEngine, string stepLabel);

        LabwareManagerFilterOption FilterOption { get; set; }

        /// <summary>
        /// Read-only, unlike FilterOption, so only implementations set it.
        /// </summary>
        LabwareManagerFilterOption PreviousFilterOption { get; }
    }
}
