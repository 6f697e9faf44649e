/*
 * View-model contract exposing a worktable and a tip rack summary as settable properties, so a
 * view and its caller can exchange both.
 */
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using DraviTec.CoreApp.Controls.TransferObject.PlateControl;
using DraviTec.CoreApp.Controls.TransferObject.WorkTable;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.Labware.SubDialogs
{
  public interface ICommonTipRackViewModel : IViewModel
  {
    /// <summary>
    /// Worktable
    /// </summary>
    WorkTableTO Worktable { get; set; }

    /// <summary>
    /// TipsList
    /// </summary>
    WellTipRackSummaryTO TipsList { get; set; }
  }
}
