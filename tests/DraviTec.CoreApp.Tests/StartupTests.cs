namespace DraviTec.CoreApp.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Microsoft.Practices.Composite.Events;
    using Mono.Cecil;
    using Mono.Cecil.Cil;
    using Ralsatra.ApplicationFramework.Presentation.Environments;

    using DraviTec.CoreApp.Dialogs.Environments;
    using DraviTec.CoreApp.Dialogs.Environments.Experiments;
    using DraviTec.CoreApp.Dialogs.Environments.Service;
    using DraviTec.CoreApp.Instrument;
    using Xunit;

    // Registers the "pack" URI scheme when it is not known yet, as InstrumentEnvironmentTests and
    // EnvironmentSelectorTests do: two at once fail on the second registration, so not side by side.
    [Collection("The service locator")]
    public class StartupTests
    {
        /// <summary>The environments the bootstrapper's configuration task registers.</summary>
        private static EnvironmentRegistry ConfiguredEnvironments()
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
            return registry;
        }

        /// <summary>
        /// The bootstrapper's configuration task: the four standard environments in their order,
        /// then the instrument environment in the cycler group, each with the view model it shows.
        /// </summary>
        [Fact]
        public void ConfigurationRegistersTheStandardAndTheInstrumentEnvironments()
        {
            EnvironmentRegistry registry = ConfiguredEnvironments();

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

        /// <summary>
        /// Each sign-in prepares every environment the configuration registers, and preparing one
        /// resolves the preview type injected for its view model: the shell's fixed modules register
        /// each (the instrument environment's too) with a preview. Read from the modules' IL, taken
        /// from the bootstrapper's catalog: they register WPF views, so they don't run under Mono.
        /// </summary>
        [Fact]
        public void EveryEnvironmentTheSignInPreparesHasAPreview()
        {
            EnvironmentRegistry registry = ConfiguredEnvironments();
            var registrations = ServiceEnvironmentTests.Type("DraviTec.CoreApp.exe", "DraviTec.CoreApp.DraviTecBootstrapper")
                .Methods.Single(method => method.Name == "ConfigureModuleCatalog").Body.Instructions
                .Where(instruction => instruction.OpCode.Code == Code.Ldtoken)
                .SelectMany(instruction => Calls(((TypeReference)instruction.Operand).Resolve().Methods.Single(method => method.Name == "Initialize")))
                .OfType<GenericInstanceMethod>().ToList();

            foreach (ApplicationEnvironment environment in registry.RegisteredEnvironments)
            {
                string viewModel = registrations.Single(call => call.Name == "RegisterType" && call.GenericArguments.Count == 2 && call.GenericArguments[0].FullName == environment.ViewModelType.FullName).GenericArguments[1].FullName;
                Assert.Contains(registrations, call => call.Name == "InjectAssociatedPreviewViewModelType" && call.GenericArguments[0].FullName == viewModel);
            }
        }

        /// <summary>The methods a method calls, with what the methods of its own type it calls call.</summary>
        private static IEnumerable<MethodReference> Calls(MethodDefinition method)
        {
            return method.Body.Instructions.Select(instruction => instruction.Operand as MethodReference).Where(called => called != null)
                .SelectMany(called => called.DeclaringType.FullName == method.DeclaringType.FullName && called.Resolve().HasBody ? Calls(called.Resolve()) : new[] { called });
        }
    }
}
