#region Namespaces;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using DraviTec.CoreApp.Controls;
#endregion
namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.Labware.SubDialogs
{
  /// <summary>
  /// Flexible wizard page for Z-axis socket labware calibration. It has the same Initialize and
  /// InitializeRegions pair as the XY socket page.
  /// </summary>
  public interface ISocketLabwareCalibrationForZAxisViewModel : IFlexiblePageViewModel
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
  }
}
