using System.Windows;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using DraviTec.CoreApp.CommonDialogs.TransferObject;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.Advanced
{
  /// <summary>
  /// CN : View-Model interface for post test view.
  /// </summary>
  public interface ITestSetupViewModel : IViewModel
  {
    /// <summary>
    /// CN : Returns the ShowDialog Result
    /// </summary>
    /// <param name="caption">The caption to the message.</param>
    /// <param name="procedure">The procedure to be followed.</param>
    /// <param name="isPostTestRequired">if set to <c>true</c> [is post test required].</param>
    /// <returns>The value which user has selected</returns>
    MessageBoxResult ShowDialog(string caption, string procedure, bool isPostTestRequired);

    /// <summary>
    /// CN : Test Option to decide whether the test should be skipped or performed
    /// </summary>
    TestOption TestOption { get; set; }
  }
}
