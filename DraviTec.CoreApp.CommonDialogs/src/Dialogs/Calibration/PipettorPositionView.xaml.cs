/*
 * Switches the perform-calibration button between two resource styles according to the view
 * model's PerformCalibrationChanged flag. When the view loads, it applies the style once and
 * subscribes to the view model's PropertyChanged event, reapplying the style only when that
 * property is reported.
 */
using System.ComponentModel;
using System.Windows;
using Ralsatra.ApplicationFramework.Foundation.Model;
using Ralsatra.ApplicationFramework.Foundation.Utility;
using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration
{
  public partial class PipettorPositionView : MitavikViewBase, IPipettorPositionView, IView
  {
    private const string DefaultPerformCalibrationStyleKey = "PerformCalibrationDefaultStyle";
    private const string ChangedPerformCalibrationStyleKey = "PerformCalibrationChangedStyle";

    public PipettorPositionView()
    {
      this.InitializeComponent();
      // The view model is read in the Loaded handler rather than here, so it is fetched when the
      // view loads, not during construction.
      this.Loaded += new RoutedEventHandler(this.PipettorPositionView_Loaded);
    }

    private PipettorPositionViewModel LocalViewModel
    {
      get
      {
        // Throws InvalidCastException if the assigned view model is of another type.
        return (PipettorPositionViewModel) base.ViewModel;
      }
    }

    private void PipettorPositionView_Loaded(object sender, RoutedEventArgs e)
    {
      this.SetPerformCalibrationButtonStyle();
      this.LocalViewModel.PropertyChanged += new PropertyChangedEventHandler(this.LocalViewModel_PropertyChanged);
    }

    private void LocalViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // The name is derived from the lambda, so the comparison follows the property's actual name;
      // notifications for other properties are ignored.
      if (PropertyHelper.GetPropertyName<PipettorPositionViewModel>(x => x.PerformCalibrationChanged) != e.PropertyName)
        return;
      this.SetPerformCalibrationButtonStyle();
    }

    private void SetPerformCalibrationButtonStyle()
    {
      // SetResourceReference resolves the style by key from the resource lookup, so a style that
      // is redefined later is picked up as well.
      if (!this.LocalViewModel.PerformCalibrationChanged)
        this.btnPerformCalibration.SetResourceReference(FrameworkElement.StyleProperty, DefaultPerformCalibrationStyleKey);
      else
        this.btnPerformCalibration.SetResourceReference(FrameworkElement.StyleProperty, ChangedPerformCalibrationStyleKey);
    }
  }
}
