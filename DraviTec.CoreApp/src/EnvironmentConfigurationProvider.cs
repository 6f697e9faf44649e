/*
 * Registers the application's selectable environments with the environment registry. One method
 * adds four standard pages, each tied to a view model interface, a localized label and a set of
 * active, enabled and disabled icons. The other adds a single instrument page without icons.
 * Labels become plain strings in the culture that is current when each method runs, so a later
 * culture change does not alter them.
 */
using System.Globalization;
using Microsoft.Practices.Composite.Events;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Environments;
using DraviTec.CoreApp.Dialogs;
using DraviTec.CoreApp.Dialogs.Environments;
using DraviTec.CoreApp.Dialogs.Environments.Experiments;
using DraviTec.CoreApp.Dialogs.Environments.Service;
using DraviTec.CoreApp.Instrument;
using DraviTec.CoreApp.Resources.Icons.Environments;
using Labels = DraviTec.CoreApp.Resources.Labels;

namespace DraviTec.CoreApp
{
    /// <summary>
    ///   The EnvironmentConfigurationProvider does the configuration of the application.
    /// </summary>
    /// <remarks>
    ///   Registers the environments (page view models) of the application.
    /// </remarks>
    /// <Trace>
    ///   SRS_GUI_001
    /// </Trace>
    public class EnvironmentConfigurationProvider : IEnvironmentConfigurationProvider
    {
        /// <summary>
        /// Receives every environment built here; it is stored at construction and used by both
        /// configure methods.
        /// </summary>
        private readonly IEnvironmentRegistry environmentRegistry;
        private readonly IEventAggregator eventAggregator;

        /// <summary>
        /// Initializes a new instance of the <see cref="EnvironmentConfigurationProvider"/> class.
        /// </summary>
        /// <param name="environmentRegistry">The environment registry.</param>
        /// <param name="eventAggregator">The event aggregator.</param>
        /// <Trace>
        ///   SRS_GUI_001
        /// </Trace>
        public EnvironmentConfigurationProvider(IEnvironmentRegistry environmentRegistry, IEventAggregator eventAggregator)
        {
            this.environmentRegistry = environmentRegistry;
            this.eventAggregator = eventAggregator;
        }

        public void ConfigureBasicEnvironments()
        {
            // The message key is turned into a string now, in the current culture, and stored as a
            // fixed DisplayName.
            var displayName = new RalsatraMessage(Labels.MessageKeys.EnvironmentSelctor_HomeLbl);
            // The constructor argument is the environment's key name. The same pattern of key,
            // view model type and three icon URIs repeats below for Experiment, Service and
            // Config.
            var environment = new SimpleIconSetApplicationEnvironment("Home")
            {
                DisplayName = displayName.ToString(CultureInfo.CurrentCulture),
                GroupName = "StandardEnvironments",
                ViewModelType = typeof(IHomeEnvironmentViewModel),
                ActiveIconUri = EnvironmentSelectorIconPaths.HomeActiveIconUri,
                EnabledIconUri = EnvironmentSelectorIconPaths.HomeEnabledIconUri,
                DisabledIconUri = EnvironmentSelectorIconPaths.HomeDisabledIconUri
            };

            // Each environment is added right after it is built, so reassigning the environment
            // variable below loses no entry. The entries are added in the order Home, Experiment,
            // Service, Config.
            this.environmentRegistry.AddEnvironment(environment);

            displayName = new RalsatraMessage(Labels.MessageKeys.EnvironmentSelctor_ExperimentLbl);
            environment = new SimpleIconSetApplicationEnvironment("Experiment")
            {
                DisplayName = displayName.ToString(CultureInfo.CurrentCulture),
                GroupName = "StandardEnvironments",
                ViewModelType = typeof(IExperimentsEnvironmentViewModel),
                ActiveIconUri = EnvironmentSelectorIconPaths.ExperimentsActiveIconUri,
                EnabledIconUri = EnvironmentSelectorIconPaths.ExperimentsEnabledIconUri,
                DisabledIconUri = EnvironmentSelectorIconPaths.ExperimentsDisabledIconUri
            };

            this.environmentRegistry.AddEnvironment(environment);

            // All four standard entries share the group name StandardEnvironments; only the key,
            // label key, view model type and icons differ between them.
            displayName = new RalsatraMessage(Labels.MessageKeys.EnvironmentSelctor_ServiceLbl);
            environment = new SimpleIconSetApplicationEnvironment("Service")
            {
                DisplayName = displayName.ToString(CultureInfo.CurrentCulture),
                GroupName = "StandardEnvironments",
                ViewModelType = typeof(IServiceEnvironmentViewModel),
                ActiveIconUri = EnvironmentSelectorIconPaths.ServiceActiveIconUri,
                EnabledIconUri = EnvironmentSelectorIconPaths.ServiceEnabledIconUri,
                DisabledIconUri = EnvironmentSelectorIconPaths.ServiceDisabledIconUri
            };

            this.environmentRegistry.AddEnvironment(environment);

            displayName = new RalsatraMessage(Labels.MessageKeys.EnvironmentSelctor_ConfigLbl);
            environment = new SimpleIconSetApplicationEnvironment("Config")
            {
                DisplayName = displayName.ToString(CultureInfo.CurrentCulture),
                GroupName = "StandardEnvironments",
                ViewModelType = typeof(IConfigEnvironmentViewModel),
                ActiveIconUri = EnvironmentSelectorIconPaths.ConfigurationActiveIconUri,
                EnabledIconUri = EnvironmentSelectorIconPaths.ConfigurationEnabledIconUri,
                DisabledIconUri = EnvironmentSelectorIconPaths.ConfigurationDisabledIconUri
            };

            this.environmentRegistry.AddEnvironment(environment);
        }

        /// <summary>
        /// Registers the instrument page as a plain ApplicationEnvironment in its own group,
        /// CyclerEnvironments, with Position 1. Unlike the standard pages, it sets no icon URIs.
        /// </summary>
        public void ConfigureInstrumentEnvironments()
        {
            var displayName = new RalsatraMessage(Labels.MessageKeys.InstrumentEnvironment_DisplayName_lbl);
            var environment = new ApplicationEnvironment("Instrument")
                {
                    DisplayName = displayName.ToString(CultureInfo.CurrentCulture),
                    GroupName = "CyclerEnvironments",
                    Position = 1,
                    ViewModelType = typeof(ICyclerEnvironmentViewModel)
                };
            // This method is separate from ConfigureBasicEnvironments, so the caller decides
            // whether and when the instrument page is registered.
            this.environmentRegistry.AddEnvironment(environment);
        }
    }
}
