#region Namespaces;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using DraviTec.CoreApp.Controls;
#endregion
namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.Labware.SubDialogs
{
  /// <summary>
  /// Flexible wizard page for socket labware calibration. Initialize supplies the worktable, and
  /// InitializeRegions names the region the page fills.
  /// </summary>
  public interface ISocketLabwareCalibrationViewModel : IFlexiblePageViewModel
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
