using System.Windows;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Utility;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.Labware.SubDialogs
{
  /// <summary>
  /// A calibration View that guides the user to complete a labware calibration
  /// Interaction logic for SocketLabwareCalibrationForZAxisView.xaml
  /// </summary>
  public partial class SocketLabwareCalibrationForZAxisView: ISocketLabwareCalibrationForZAxisView
  {
    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="SocketLabwareCalibrationForZAxisView"/> class.
    /// </summary>
    public SocketLabwareCalibrationForZAxisView()
    {
      // Builds the named XAML controls; none of them exist before this call returns.
      InitializeComponent();
    }

    #endregion

    #region Event handler

    /// <summary>
    /// Wired to Loaded in the XAML, because keyboard focus can only move once the view is in the
    /// visual tree.
    /// </summary>
    private void QiaViewBase_Loaded(object sender, RoutedEventArgs e)
    {
      FocusUtilities.FindFocusableChild(this).Focus();
    }

    #endregion
  }
}
