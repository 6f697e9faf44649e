#region Namespaces;
using System.Windows;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.MVVM;

#endregion Namespaces;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.StartRunConfirmationDialog
{
  /// <summary>
  /// CN : This interface is the view model for the Start Run Confirmation window
  /// </summary>
  public interface IStartRunConfirmationDialogViewModel : IViewModel
  {
    /// <summary>
    /// CN : Pops up the confirmation message to decide whether user wants to Run or Restart the procedure.
    /// </summary>
    /// <param name="message">The message.</param>
    /// <param name="caption">The caption.</param>
    /// <returns></returns>
    MessageBoxResult ShowConfirmation(RalsatraMessageBase message, string caption);


  }
}
