#region Namespaces;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using DraviTec.CoreApp.Controls.TransferObject.PlateControl;
using DraviTec.CoreApp.Controls.TransferObject.WorkTable;

#endregion
namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.QIACube
{
  /// <summary>
  /// Tip selection page. It exposes the same worktable and tips data as ICommonTipRackViewModel and
  /// adds CheckPositionSelection.
  /// </summary>
  public interface ITipSelectionViewModel : IViewModel
  {
    /// <summary>
    /// Worktable
    /// </summary>
    WorkTableTO Worktable { get; set; }

    /// <summary>
    /// TipsList
    /// </summary>
    WellTipRackSummaryTO TipsList { get; set; }

    /// <summary>
    /// CN : Method to check the position selection.
    /// </summary>
    void CheckPositionSelection();
  }
}
