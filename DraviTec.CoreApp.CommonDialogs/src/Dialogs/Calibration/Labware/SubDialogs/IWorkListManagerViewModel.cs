using System.Collections.Generic;
using System.Windows;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using DraviTec.Common.ObjectModel.Calibration;
using DraviTec.CoreApp.Controls;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.Labware.SubDialogs
{
  /// <summary>
  /// View-Model interface for the work list manager: the dialog that shows the work list wizard.
  /// </summary>
  public interface IWorkListManagerViewModel : IViewModel
  {
    /// <summary>
    /// Shows the dialog with the specified data.
    /// </summary>
    /// <param name="title">The title.</param>
    /// <param name="calibrationWorkTableTO">The calibration work table to.</param>
    /// <param name="calibrationWorkList">The calibration work list.</param>
    /// <returns>The result the dialog closed with.</returns>
    MessageBoxResult ShowDialog(string title,
                                IRalsatraObservableList<CalibrationWorkTableTO> calibrationWorkTableTO,
                                List<CalibrationWorkList> calibrationWorkList);
  }
}
