using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using DraviTec.CoreApp.Controls;
using System;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.QIACube
{
  /// <summary>
  /// CN : View-Model interface for the labware XY calibration page.
  /// </summary>
  public interface ILabwareXYCalibrationViewModel : IFlexiblePageViewModel
  {
    /// <summary>
    /// Initializes the specified calibration work table to.
    /// </summary>
    /// <param name="calibrationWorkTableTO">The calibration work table to.</param>
    void Initialize(CalibrationWorkTableTO calibrationWorkTableTO);

    /// <summary>
    /// Initializes the regions.
    /// </summary>
    /// <param name="regionNameValue">The region name.</param>
    void InitializeRegions(string regionNameValue);

    /// <summary>
    /// Performs the calibration.
    /// </summary>
    /// <param name="performCalibration">The perform calibration.</param>
    void PerformCalibrationStart(Action performCalibration);
  }
}
