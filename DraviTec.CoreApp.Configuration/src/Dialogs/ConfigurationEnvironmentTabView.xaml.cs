/*
 * Code-behind for the configuration environment's tab control. It lets the Labware Manager and
 * Settings tabs veto being left. On each selection change it checks whether the previously
 * selected tab, identified by its view model's DisplayName, is one of those two. If so, it
 * publishes a deactivate event and restores the old selection when a subscriber sets
 * CancelDeactivation.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using DraviTec.CoreApp.Configuration.Events;
using DraviTec.CoreApp.Configuration.Resources;
using DraviTec.CoreApp.Infrastructure.Events;

using Ralsatra.ApplicationFramework.Presentation.MVVM;

using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Presentation.Events;
using CommonServiceLocator;

namespace DraviTec.CoreApp.Configuration.Dialogs
{
    /// <summary>
    /// Interaction logic for ConfigurationEnvironmentTabView.xaml
    /// </summary>
    public partial class ConfigurationEnvironmentTabView : QiaViewBase, IConfigurationEnvironmentTabView
    {
        #region Private Fields

        /// <summary>
        /// Index of the tab selected before the current change. The constructor sets it to 0 after
        /// InitializeComponent, so the first change treats tab 0 as the one being left.
        /// </summary>
        private int _prevSelectedTabIndex = -1;

        #endregion


        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurationEnvironmentTabView"/> class.
        /// </summary>
        public ConfigurationEnvironmentTabView()
        {
            this.InitializeComponent();
            _prevSelectedTabIndex = 0;
        }

        #endregion

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Guards the index into Items, for example when tabs were removed and the stored index
            // is now out of range.
            if ((_prevSelectedTabIndex >= 0) && (_prevSelectedTabIndex < tabControl.Items.Count))
            {
                // If user navigates away from the Labware Manager Tab, tell the Labware Manager to de-activate
                //  so it can clean up and de-activate as it needs to, based on what it was doing at the time.
                if (((this.tabControl.Items[_prevSelectedTabIndex] as IView).ViewModel).DisplayName == Labels.LabwareManagerTabItemHeader_ti)
                {
                    // Fires only when moving to a different tab. A null selection, or reselecting
                    // the same tab, publishes nothing.
                    if (tabControl.SelectedItem != null && ((tabControl.SelectedItem as IView).ViewModel).DisplayName != Labels.LabwareManagerTabItemHeader_ti)
                    {
                        DeactivateLabwareManagerEventArguments deactivateLabwareEventArgs = new DeactivateLabwareManagerEventArguments();
                        // CancelDeactivation is read immediately after Publish, so only a
                        // subscriber that sets it during the Publish call can block the change.
                        ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<DeactivateLabwareManagerEvent>().Publish(deactivateLabwareEventArgs);

                        if (deactivateLabwareEventArgs.CancelDeactivation)
                        {
                            this.tabControl.SelectedIndex = _prevSelectedTabIndex;
                        }
                    }
                }

                if (((this.tabControl.Items[_prevSelectedTabIndex] as IView).ViewModel).DisplayName == Labels.SettingsTabItemHeader_ti)
                {
                    if (tabControl.SelectedItem != null && ((tabControl.SelectedItem as IView).ViewModel).DisplayName != Labels.SettingsTabItemHeader_ti)
                    {
                        DeactivateSettingsEventArgs deactivateSettingsEventArgs = new DeactivateSettingsEventArgs();
                        ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<DeactivateSettingsEvent>().Publish(deactivateSettingsEventArgs);

                        // Same veto check as for the Labware Manager, applied to the Settings tab.
                        if (deactivateSettingsEventArgs.CancelDeactivation)
                        {
                            this.tabControl.SelectedIndex = _prevSelectedTabIndex;
                        }
                    }
                }
            }

            // Records the index that is finally selected, which is the restored one when the
            // change was cancelled.
            _prevSelectedTabIndex = this.tabControl.SelectedIndex;
        }
    }
}
