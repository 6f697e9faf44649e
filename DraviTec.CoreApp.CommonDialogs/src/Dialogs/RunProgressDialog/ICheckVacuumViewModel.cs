#region Namespaces;

using System.Collections.Generic;
using System.Windows;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using DraviTec.CoreApp.Infrastructure.Events;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.Common.Infrastructure;

#endregion Namespaces;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.RunProgressDialog
{
  /// <summary>
  /// CN : This interface is the view model for the check vacuum dialog.
  /// </summary>
  public interface ICheckVacuumViewModel : IViewModel
  {
    /// <summary>
    /// Shows the dialog.
    /// </summary>
    /// <param name="args">The <see cref="ShowCloggingWellDialogCallbackEventArgs" /> instance containing the event data.</param>
    /// <param name="assignedOutputWells">The assigned output wells.</param>
    /// <returns></returns>
    MessageBoxResult ShowDialog(ShowCloggingWellDialogCallbackEventArgs args,
                                List<Position> assignedOutputWells);

    /// <summary>
    /// Gets or sets the core engine instrument configuration proxy.
    /// </summary>
    /// <value>
    /// The core engine instrument configuration proxy.
    /// </value>
    ICoreEngineRobotAccessProxy CoreEngineInstrumentConfigurationProxy { get; set; }
  }

  
}
