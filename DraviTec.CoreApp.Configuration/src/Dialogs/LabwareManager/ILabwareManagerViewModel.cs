/*
 * Contract for the labware manager's top-level view model, extending IViewModel with a validity
 * flag and a reset of last-saved data.
 */
using System.Windows;
using Microsoft.Practices.Composite.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using DraviTec.Common.ObjectModel.Labware;

namespace DraviTec.CoreApp.Configuration.Dialogs.LabwareManager
{
    #region ILabwareManagerViewModel

    public interface ILabwareManagerViewModel : IViewModel
    {
        /// <summary>
        /// Settable by callers, not only by implementations.
        /// </summary>
        bool IsInvalid { get; set; }
        void ResetLastSaveData();
    }

    #endregion ILabwareManagerViewModel
}
