/*
 * Calibration view code-behind; the constructor loads its XAML-defined layout via
 * InitializeComponent.
 */
using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.Configuration.Dialogs.Calibration
{
  public partial class CalibrationView : QiaViewBase, ICalibrationView
  {
    public CalibrationView()
    {
      this.InitializeComponent();
    }
  }
}
