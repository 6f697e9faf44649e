#region Namespaces;
using System.Windows;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel;

#endregion Namespaces;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.Maintenance.SubDialogs
{
  /// <summary>
  /// CN : View-Model interface for acknowledging a service task.
  /// </summary>
  public interface IAcknowledgeServiceTaskViewModel : IViewModel
  {
    #region Methods

    /// <summary>
    /// Shows the dialog.
    /// </summary>
    /// <param name="connectedInstrument">The connected instrument.</param>
    /// <param name="scheduleServiceTask">The schedule service task.</param>
    /// <param name="isViewOnly">Set to true to display information in view-only mode.</param>
    /// <returns>The result of the dialog</returns>
    MessageBoxResult ShowDialog(Instrument connectedInstrument, ScheduleServiceTask scheduleServiceTask, bool isViewOnly);

    /// <summary>
    /// CN : Returns the ShowDialog Result.
    /// </summary>
    /// <param name="connectedInstrument">The connected instrument.</param>
    /// <param name="serviceHistory">The service history.</param>
    /// <returns>The value which user has selected</returns>
    MessageBoxResult ShowDialog(Instrument connectedInstrument, ServiceHistory serviceHistory);

    #endregion Methods
  }
}
