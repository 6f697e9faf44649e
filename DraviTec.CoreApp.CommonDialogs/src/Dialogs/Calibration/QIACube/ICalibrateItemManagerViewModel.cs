using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using System.Collections.Generic;
using System.Windows;
using DraviTec.Common.ObjectModel.Calibration;
using DraviTec.CoreApp.Controls;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.QIACube
{
  /// <summary>
  /// CN : View-Model interface for Calibrate Item Manager.
  /// </summary>
  public interface ICalibrateItemManagerViewModel : IViewModel
  {
    /// <summary>
    /// Shows the dialog with the specified data.
    /// </summary>
    /// <param name="title">The title.</param>
    /// <param name="calibrationWorkTableTO">The calibration work table to.</param>
    /// <param name="calibrationWorkList">The calibration work list.</param>
    /// <returns></returns>
    MessageBoxResult ShowDialog(string title,
                                IRalsatraObservableList<CalibrationWorkTableTO> calibrationWorkTableTO,
                                List<CalibrationWorkList> calibrationWorkList);
  }
}
