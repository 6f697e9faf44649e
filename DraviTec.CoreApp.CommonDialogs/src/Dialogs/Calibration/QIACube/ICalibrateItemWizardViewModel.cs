using System.Collections.Generic;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using DraviTec.Common.ObjectModel.Calibration;
using DraviTec.CoreApp.Controls;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.QIACube
{
  /// <summary>
  /// CN : View-Model interface for the calibrate item wizard.
  /// </summary>
  public interface ICalibrateItemWizardViewModel : IViewModel
  {
    /// <summary>
    /// Initializes the calibrate item wizard with the specified data.
    /// </summary>
    /// <param name="title">The title.</param>
    /// <param name="calibrationWorkTableTO">The calibration work table to.</param>
    /// <param name="calibrationWorkList">The calibration work list.</param>
    void Initialize(string title, IRalsatraObservableList<CalibrationWorkTableTO> calibrationWorkTableTO, List<CalibrationWorkList> calibrationWorkList);

    /// <summary>
    /// Gets or sets a value indicating whether [close].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [close]; otherwise, <c>false</c>.
    /// </value>
    bool Close { get; set; }
  }
}
