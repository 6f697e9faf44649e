/*
 * Builds the Help menu and the plugin entries each time the menu loads. MenuLoaded takes the
 * help-file commands and the About command from the view model and adds them under a new Help
 * item. It adds one entry per application plugin, taken from the plugin manager resolved through
 * the service locator, to the new-experiment menu. It then removes any matching Help item from the
 * main menu and inserts the new one after the View menu. ViewModel must be a MenuBarViewModel
 * before the menu loads.
 */
using System.Windows;
using System.Windows.Controls;
using CommonServiceLocator;
using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.ContextHelp;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using DraviTec.CoreApp.Resources;

namespace DraviTec.CoreApp.Dialogs
{
	/// <summary>
	/// Interaction logic for MenuBarView.xaml
	/// </summary>
	public partial class MenuBarView: QiaViewBase, IMenuBarView
  {
    #region Constructor
    public MenuBarView ( )
    {
      InitializeComponent ( );
    }
    #endregion

    #region Properties
    #region Local View Model
    /// <summary>
    /// Gets the pertinent view model be way of a property.
    /// </summary>
    private MenuBarViewModel LocalViewModel
    {
      get
      {
        // A ViewModel of another type makes this cast throw; a null ViewModel yields null.
        return ( MenuBarViewModel ) this.ViewModel;
      }
    }
    #endregion
    #endregion
    #region Methods
    private void MenuLoaded(object sender, RoutedEventArgs e)
    {

      MenuItem itmHelp = new MenuItem() { Header = Labels.Menu_Help, VerticalAlignment = VerticalAlignment.Center, VerticalContentAlignment = VerticalAlignment.Center };

      //Add all common Help Entries
      foreach (System.Collections.Generic.KeyValuePair<HelpMenuEntry, RalsatraCommand> pair in LocalViewModel.HelpFileCommands)
      {
        MenuItem itmEntry = new MenuItem() { Header = pair.Key.DisplayName, Command = pair.Value };
        itmHelp.Items.Add ( itmEntry );
      }

      //Add additional entries for plugins and the about screen.
      MenuItem itmAbout = new MenuItem ( ) { Header = Labels.Menu_Help_About, Command = LocalViewModel.ShowAboutDialog };
      itmHelp.Items.Add ( itmAbout );

      // Resolved from the global service locator on each call rather than injected through the
      // constructor.
      IPluginManager plugins = ServiceLocator.Current.GetInstance<IPluginManager>();

      foreach ( IPluginModule module in plugins.ApplicationPlugins )
      {
        // Every plugin item shares PluginMenuCommand and differs only in its CommandParameter,
        // which is the module itself.
        MenuItem item = new MenuItem() { Header = module.DisplayName, Command = LocalViewModel.PluginMenuCommand, CommandParameter = module };
        bool exists = false;
        for (int i = 0; i < mnuNewExperimentMenu.Items.Count; i++)
        {
          MenuItem menuItem = (MenuItem)mnuNewExperimentMenu.Items[i];
          if (menuItem.Header == item.Header)
          {
            exists = true;
          }
        }
        // The item is added only when no existing entry's Header compared equal with ==.
        if(exists == false)
        {
            mnuNewExperimentMenu.Items.Add(item);
        }
      }

      //Clear existing help menu, add new
      for (int i = 0; i < mnuMainMenu.Items.Count; i++)
      {
        System.Windows.Controls.MenuItem item = ( System.Windows.Controls.MenuItem ) mnuMainMenu.Items[i];
        if (item.Header == itmHelp.Header)
        {
          mnuMainMenu.Items.Remove(item);
        }
      }

      int indexOfView = mnuMainMenu.Items.IndexOf(mnuView);
      // IndexOf returns -1 if mnuView is not in the main menu, so Help would then be inserted at
      // index 0.
      mnuMainMenu.Items.Insert(indexOfView + 1, itmHelp);



    }
    #endregion
  }
}
