namespace DraviTec.CoreApp.Tests
{
    using System;
    using System.IO;
    using System.Linq;

    using CommonServiceLocator;
    using DraviTec.CoreApp.Dialogs;
    using DraviTec.CoreApp.Dialogs.Environments.Experiments;
    using DraviTec.CoreApp.Infrastructure.Services;
    using DraviTec.CoreApp.Utility.ContextHelp;
    using Microsoft.Practices.Composite.Events;
    using Mono.Cecil;
    using Mono.Cecil.Cil;
    using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
    using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.ContextHelp;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Presentation.Commands;
    using Ralsatra.ApplicationFramework.Presentation.Environments;
    using Ralsatra.ApplicationFramework.TestSupport.Mocks;
    using Ralsatra.ApplicationFramework.TestSupport.Utility;
    using Unity;
    using Xunit;

    // Sets the service locator, which is static, as InstrumentEnvironmentTests does: not side by side.
    [Collection("The service locator")]
    public class EnvironmentSelectorTests
    {
        /// <summary>
        /// With an experiment open, choosing the Experiment environment in the selector enables
        /// File > Save: what the selector stores as its active environment (read from its IL: its
        /// constructor names WPF types), taken from the Experiment environment as the shell
        /// registers it, is what the main region hands to the menu bar, and the menu bar enables
        /// Save for "Experiment".
        /// </summary>
        [Fact]
        public void ChoosingExperimentInTheSelectorEnablesSave()
        {
            // The environments' icons are pack URIs; WPF registers the scheme when it starts.
            if (!UriParser.IsKnownScheme("pack"))
            {
                UriParser.Register(new GenericUriParser(GenericUriParserOptions.GenericAuthority), "pack", -1);
            }

            var container = new UnityContainer();
            container.RegisterInstance<IRalsatraLoggerFacade>(new ConsoleLogger());
            container.RegisterInstance<IEventAggregator>(new EventAggregator());
            container.RegisterInstance<IGlobalVariableService>(new GlobalVariableService());
            container.RegisterInstance<IHelpWrapper>(new HelpWrapService(container.Resolve<IEventAggregator>(), container.Resolve<IRalsatraLoggerFacade>()));
            container.RegisterFactory<ISessionController>(c => null);
            container.RegisterFactory<IXmlSerializationService>(c => null);
            ServiceLocator.SetLocatorProvider(() => new ServiceLocatorMock(container));
            var registry = new EnvironmentRegistry();
            new EnvironmentConfigurationProvider(registry, container.Resolve<IEventAggregator>()).ConfigureBasicEnvironments();
            ApplicationEnvironment experiment = registry.RegisteredEnvironments.Single(environment => environment.ViewModelType == typeof(IExperimentsEnvironmentViewModel));

            var resolver = new DefaultAssemblyResolver();
            resolver.AddSearchDirectory(AppDomain.CurrentDomain.BaseDirectory);
            Instruction store = AssemblyDefinition.ReadAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DraviTec.CoreApp.exe"), new ReaderParameters { AssemblyResolver = resolver }).MainModule
                .GetType("DraviTec.CoreApp.Dialogs.EnvironmentSelectorViewModel").Methods.Single(method => method.Name == "SelectEnvironmentExecute").Body.Instructions
                .Single(instruction => (instruction.Operand as MethodReference)?.Name == "set_ActiveEnvironment");
            string stored = (string)typeof(ApplicationEnvironment).GetProperty(((MethodReference)store.Previous.Operand).Name.Substring("get_".Length)).GetValue(experiment);

            var menuBar = container.Resolve<MenuBarViewModel>();
            menuBar.TabCount = 1;
            menuBar.CurrentEnvironment = stored;

            Assert.True(menuBar.SaveExperimentFromMenu.CanExecute(EmptyCommandArgument.Empty));
        }
    }
}
