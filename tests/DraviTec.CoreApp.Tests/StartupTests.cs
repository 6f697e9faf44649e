namespace DraviTec.CoreApp.Tests
{
    using System;
    using System.Linq;

    using Microsoft.Practices.Composite.Events;
    using Ralsatra.ApplicationFramework.Presentation.Environments;

    using DraviTec.CoreApp.Dialogs.Environments;
    using DraviTec.CoreApp.Dialogs.Environments.Experiments;
    using DraviTec.CoreApp.Dialogs.Environments.Service;
    using DraviTec.CoreApp.Instrument;
    using Xunit;

    public class StartupTests
    {
        /// <summary>
        /// The bootstrapper's configuration task: the four standard environments in their order,
        /// then the instrument environment in the cycler group, each with the view model it shows.
        /// </summary>
        [Fact]
        public void ConfigurationRegistersTheStandardAndTheInstrumentEnvironments()
        {
            // The environments' icons are pack URIs; WPF registers the scheme when it starts.
            if (!UriParser.IsKnownScheme("pack"))
            {
                UriParser.Register(new GenericUriParser(GenericUriParserOptions.GenericAuthority), "pack", -1);
            }

            var registry = new EnvironmentRegistry();
            var provider = new EnvironmentConfigurationProvider(registry, new EventAggregator());

            provider.ConfigureBasicEnvironments();
            provider.ConfigureInstrumentEnvironments();

            Assert.Equal(
                new[]
                {
                    "Home StandardEnvironments " + typeof(IHomeEnvironmentViewModel).Name,
                    "Experiment StandardEnvironments " + typeof(IExperimentsEnvironmentViewModel).Name,
                    "Service StandardEnvironments " + typeof(IServiceEnvironmentViewModel).Name,
                    "Config StandardEnvironments " + typeof(IConfigEnvironmentViewModel).Name,
                    "Instrument CyclerEnvironments " + typeof(ICyclerEnvironmentViewModel).Name,
                },
                registry.RegisteredEnvironments.Select(e => e.EnvironmentKey + " " + e.GroupName + " " + e.ViewModelType.Name));
        }
    }
}
