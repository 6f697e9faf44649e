/*
 * Code-behind for the user settings view. It builds tooltips for the browse buttons from
 * translated messages when they open, and re-runs the view model's save validations on each text
 * change. It stops mouse-wheel scrolling on the standard directories view and moves focus into the
 * view once it loads.
 */
using System.Linq;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Utility;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Foundation.Composite.Events;
using DraviTec.CoreApp.ObjectModel.Settings.User;
using System.Windows.Input;
using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Settings.UserSetting;
using System.Windows.Controls;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Settings.UserSetting
{
  /// <summary>
  /// Interaction logic for UserSettingView.xaml
  /// </summary>
  public partial class UserSettingView : QiaViewBase, IUserSettingView
  {
    public UserSettingView()
    {
      InitializeComponent();
    }

    #region Property implementation

    /// <summary>
    /// Casts the base ViewModel, so it throws if the view model is another type.
    /// </summary>
    private UserSettingViewModel ViewModelObject
    {
      get
      {
        return (UserSettingViewModel)ViewModel;
      }
    }
    #endregion

    #region Events

    private void Button_ToolTipOpening(object sender, ToolTipEventArgs e)
    {
      Button button = (Button)sender;
      EnumTranslator<DirectoryType> directoryType = new EnumTranslator<DirectoryType>();
      // The button's CommandParameter must be a StandardDirectory. Its DirectoryType selects the
      // matching translated name, which is inserted into the tooltip message.
      ValueTranslation<DirectoryType> type = directoryType.TranslationList.Where(t => t.Value == (button.CommandParameter as StandardDirectory).DirectoryType).FirstOrDefault();
      button.ToolTip = new RalsatraMessage(DraviTec.QCHTAppPlugins.QIACubeHT.Resources.Labels.MessageKeys.Configuration_Settings_UserSettings_Browse_validation_msg,type.Translation);
    }

    private void XsltButton_ToolTipOpening(object sender, ToolTipEventArgs e)
    {
      Button button = (Button)sender;
      button.ToolTip = new RalsatraMessage(DraviTec.QCHTAppPlugins.QIACubeHT.Resources.Labels.MessageKeys.Configuration_Settings_UserSettings_Xslt_Browse_validation_msg);
    }

    private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
    {
      // Runs on every keystroke in a bound text box, so validation state follows each edit.
      ViewModelObject.OnSaveValidations();
    }

    private void StandardDirectoriesView_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
    {
      // Marking the wheel event handled keeps it from scrolling this view.
      e.Handled = true;
    }

    private void QiaViewBase_Loaded(object sender, System.Windows.RoutedEventArgs e)
    {
      FocusUtilities.FindFocusableChild(this).Focus();
    }

    #endregion
  }
}
