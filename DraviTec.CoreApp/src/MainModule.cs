/*
 * Registers this module's views, view models and services with the Unity container when the module
 * loader calls Initialize, and sets up context-sensitive help from the application configuration.
 * Initialize hands off to RegisterViewsAndServices. That method sets up help first, then runs a
 * series of small helpers. Each helper maps an interface to an implementation and, for dialogs,
 * pairs a concrete view model with its concrete view; environment view models also get a preview
 * view model. The container passed to the constructor is the one shared object every helper writes
 * to. Most registrations are transient, and the few marked ContainerControlledLifetimeManager hand
 * out one shared instance.
 */
using System;
using DraviTec.Common.Infrastructure;
using Ralsatra.ApplicationFramework.Foundation.Security;
using Microsoft.Practices.Composite.Events;
using Unity; using Unity.Lifetime;
using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.ContextHelp;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Security;
using Ralsatra.ApplicationFramework.Presentation.Utility;
using InstrumentType = DraviTec.Common.Infrastructure.InstrumentType;
using Ralsatra.ApplicationFramework.Presentation.Environments;

namespace DraviTec.CoreApp
{
    /// <summary>
    /// Implements IModule so the module loader can call Initialize; the same container is also
    /// passed on to ModuleBase.
    /// </summary>
    public class MainModule : Infrastructure.ModuleBase, Microsoft.Practices.Composite.Modularity.IModule
    {
        //variables
        private readonly IUnityContainer container;

        //methods
        public MainModule(IUnityContainer container)
            : base(container)
        {
            // Kept so every registration helper adds to the same container the base class
            // received.
            this.container = container;
        }


        /// <summary>
        /// The only entry point, so none of the types below can be resolved from this container
        /// until this call has run.
        /// </summary>
        public void Initialize()
        {
            // Register views and services
            RegisterViewsAndServices();
        }


        private void RegisterViewsAndServices()
        {
            // Help setup runs before any view registration and resolves IEventAggregator and the
            // logger facade, so both must already be registered in the container or Resolve fails
            // here.
            InitializeContextSensitiveHelp();

            RegisterMainRegionView();
            RegisterAboutDialogView();
            RegisterMenuBarView();
            RegisterStatusBarView();
            RegisterEnvironmentSelectorView();
            RegisterChangePasswordView();
            RegisterCyclerStatusView();

            // services
            RegisterSessionController();
            // No lifetime manager is given, so Unity's default transient lifetime applies and each
            // resolve builds a new TimeoutTimer.
            RegisterTimeoutTimer();
            RegisterPermissionProvider();
            RegisterDefaultScreenSelectorService();
            RegisterXmlSerializationService();
            // Home environment 
            container.RegisterType<Dialogs.Environments.IConfigEnvironmentViewModel, Dialogs.Environments.ConfigEnvironmentViewModel>();
            container.RegisterType<Dialogs.Environments.IConfigEnvironmentView, Dialogs.Environments.ConfigEnvironmentView>();
            // The pairing uses the concrete view model and view classes, not the interfaces
            // registered just above, so both kinds of registration are kept.
            container.InjectAssociatedViewType<Dialogs.Environments.ConfigEnvironmentViewModel, Dialogs.Environments.ConfigEnvironmentView>();
            // The Config, Home, Service and Experiments environments all share
            // DefaultEnvironmentPreviewViewModel as their preview view model.
            container.InjectAssociatedPreviewViewModelType<Dialogs.Environments.ConfigEnvironmentViewModel, DefaultEnvironmentPreviewViewModel>();

            container.RegisterType<Dialogs.Environments.IHomeEnvironmentViewModel, Dialogs.Environments.HomeEnvironmentViewModel>();
            container.RegisterType<Dialogs.Environments.IHomeEnvironmentView, Dialogs.Environments.HomeEnvironmentView>();
            container.InjectAssociatedViewType<Dialogs.Environments.HomeEnvironmentViewModel, Dialogs.Environments.HomeEnvironmentView>();
            container.InjectAssociatedPreviewViewModelType<Dialogs.Environments.HomeEnvironmentViewModel, DefaultEnvironmentPreviewViewModel>();

            // DraviTecIS (Experiments)
            RegisterExperimentsEnvironment();

            // Service environment
            container.RegisterType<Dialogs.Environments.Service.IServiceEnvironmentViewModel, Dialogs.Environments.Service.ServiceEnvironmentViewModel>();
            container.RegisterType<Dialogs.Environments.Service.IServiceEnvironmentView, Dialogs.Environments.Service.ServiceEnvironmentView>();
            container.InjectAssociatedViewType<Dialogs.Environments.Service.ServiceEnvironmentViewModel, Dialogs.Environments.Service.ServiceEnvironmentView>();
            container.InjectAssociatedPreviewViewModelType<Dialogs.Environments.Service.ServiceEnvironmentViewModel, DefaultEnvironmentPreviewViewModel>();

            // Service environment / Service Menu Tab
            container.RegisterType<Dialogs.Environments.Service.IServiceEnvironmentTabViewModel, Dialogs.Environments.Service.ServiceEnvironmentTabViewModel>();
            container.RegisterType<Dialogs.Environments.Service.IServiceEnvironmentTabView, Dialogs.Environments.Service.ServiceEnvironmentTabView>();
            // The tab pair gets no preview view model, unlike the Service environment itself.
            container.InjectAssociatedViewType<Dialogs.Environments.Service.ServiceEnvironmentTabViewModel, Dialogs.Environments.Service.ServiceEnvironmentTabView>();

            // Container-controlled, so every consumer of IPasswordGeneratorInfo receives the same
            // PasswordGeneratorInfo for the container's lifetime.
            container.RegisterType<IPasswordGeneratorInfo, Utility.PasswordGeneratorInfo>(new ContainerControlledLifetimeManager());
        }

        // DraviTecIS (Experiments)
        private void RegisterExperimentsEnvironment()
        {
            // Follows the same four steps as the other environments: view model, view, view
            // pairing, then preview view model.
            container.RegisterType<Dialogs.Environments.Experiments.IExperimentsEnvironmentViewModel, Dialogs.Environments.Experiments.ExperimentsEnvironmentViewModel>();
            container.RegisterType<Dialogs.Environments.Experiments.IExperimentsEnvironmentView, Dialogs.Environments.Experiments.ExperimentsEnvironmentView>();
            container.InjectAssociatedViewType<Dialogs.Environments.Experiments.ExperimentsEnvironmentViewModel, Dialogs.Environments.Experiments.ExperimentsEnvironmentView>();
            container.InjectAssociatedPreviewViewModelType<Dialogs.Environments.Experiments.ExperimentsEnvironmentViewModel, DefaultEnvironmentPreviewViewModel>();

            // Environment / Experiments Tab
            container.RegisterType<Dialogs.Environments.Experiments.IExperimentsEnvironmentTabViewModel, Dialogs.Environments.Experiments.ExperimentsEnvironmentTabViewModel>();
            container.RegisterType<Dialogs.Environments.Experiments.IExperimentsEnvironmentTabView, Dialogs.Environments.Experiments.ExperimentsEnvironmentTabView>();
            container.InjectAssociatedViewType<Dialogs.Environments.Experiments.ExperimentsEnvironmentTabViewModel, Dialogs.Environments.Experiments.ExperimentsEnvironmentTabView>();
        }


        private void RegisterCyclerStatusView()
        {
            // Here the view is registered before the view model, the reverse of some other
            // helpers; each mapping uses its own key, so the order does not matter.
            container.RegisterType<Dialogs.ICyclerStatusView, Dialogs.CyclerStatusView>();
            container.RegisterType<Dialogs.ICyclerStatusViewModel, Dialogs.CyclerStatusViewModel>();
            container.InjectAssociatedViewType<Dialogs.CyclerStatusViewModel, Dialogs.CyclerStatusView>();
        }



        private void RegisterTimeoutTimer()
        {
            container.RegisterType<ITimeoutTimer, TimeoutTimer>();
        }

        private void RegisterSessionController()
        {
            // One SessionController per container, so every component that resolves
            // ISessionController sees the same session state.
            container.RegisterType<ISessionController, SessionController>(new ContainerControlledLifetimeManager());
        }

        private void RegisterPermissionProvider()
        {
            // Shared single instance, so whatever the permission provider loads is held once and
            // used by every consumer.
            container.RegisterType<IPermissionProvider, Utility.PermissionProvider>(new ContainerControlledLifetimeManager());
        }

        private void RegisterDefaultScreenSelectorService()
        {
            // Transient, so each resolve builds a fresh DefaultScreenSelectorService.
            container.RegisterType<Utility.IDefaultScreenSelectorService, Utility.DefaultScreenSelectorService>();
        }

        private void RegisterChangePasswordView()
        {
            container.RegisterType<IChangePasswordViewModel, ChangePasswordViewModel>();
            container.RegisterType<IChangePasswordView, ChangePasswordView>();
            container.InjectAssociatedViewType<ChangePasswordViewModel, ChangePasswordView>();
        }


        private void RegisterEnvironmentSelectorView()
        {
            container.RegisterType<Dialogs.IEnvironmentSelectorViewModel, Dialogs.EnvironmentSelectorViewModel>();
            container.RegisterType<Dialogs.IEnvironmentSelectorView, Dialogs.EnvironmentSelectorView>();
            container.InjectAssociatedViewType<Dialogs.EnvironmentSelectorViewModel, Dialogs.EnvironmentSelectorView>();
        }


        private void RegisterStatusBarView()
        {
            container.RegisterType<Dialogs.IStatusBarView, Dialogs.StatusBarView>();
            container.RegisterType<Dialogs.IStatusBarViewModel, Dialogs.StatusBarViewModel>();
            container.InjectAssociatedViewType<Dialogs.StatusBarViewModel, Dialogs.StatusBarView>();
        }


        private void RegisterMenuBarView()
        {
            // Both the menu bar view and its view model are container-controlled, so every resolve
            // returns the same menu bar. The other dialogs get a fresh instance on each resolve.
            container.RegisterType<Dialogs.IMenuBarView, Dialogs.MenuBarView>(new ContainerControlledLifetimeManager());
            container.RegisterType<Dialogs.IMenuBarViewModel, Dialogs.MenuBarViewModel>(new ContainerControlledLifetimeManager());
            container.InjectAssociatedViewType<Dialogs.MenuBarViewModel, Dialogs.MenuBarView>();
        }

        private void RegisterAboutDialogView()
        {
            container.RegisterType<Dialogs.AboutDialog.IAboutDialogView, Dialogs.AboutDialog.AboutDialogView>();
            container.RegisterType<Dialogs.AboutDialog.IAboutDialogViewModel, Dialogs.AboutDialog.AboutDialogViewModel>();
            container.InjectAssociatedViewType<Dialogs.AboutDialog.AboutDialogViewModel, Dialogs.AboutDialog.AboutDialogView>();
        }

        private void RegisterMainRegionView()
        {
            container.RegisterType<Dialogs.IMainRegionView, Dialogs.MainRegionView>();
            container.RegisterType<Dialogs.IMainRegionViewModel, Dialogs.MainRegionViewModel>();
            container.InjectAssociatedViewType<Dialogs.MainRegionViewModel, Dialogs.MainRegionView>();
        }


        private void RegisterXmlSerializationService()
        {
            // Transient registration; each consumer gets its own XmlSerializationService.
            container.RegisterType<Infrastructure.Services.IXmlSerializationService, Infrastructure.Services.XmlSerializationService>();
        }

      
        private void InitializeContextSensitiveHelp()
        {
            // A single HelpWrapService is built here with the event aggregator and logger resolved
            // from the container.
            var helpService = new Utility.ContextHelp.HelpWrapService(container.Resolve<IEventAggregator>(), container.Resolve<IRalsatraLoggerFacade>());
            // The same object is registered under two interfaces, so IHelpWrapper and
            // IQGHelpWrapper resolve to one shared help service.
            container.RegisterInstance<IHelpWrapper>(helpService);
            container.RegisterInstance<Utility.ContextHelp.IQGHelpWrapper>(helpService);

            // Returns the instance registered just above, not a new object.
            var helpWrapper = container.Resolve<Utility.ContextHelp.IQGHelpWrapper>();

            // register the manuals at the help wrapper.
            var manualSection = (Infrastructure.ApplicationConfiguration.ManualConfigurationSection)System.Configuration.ConfigurationManager.GetSection("ManualConfiguration");
            // If the configuration has no "ManualConfiguration" section, GetSection returns null
            // and no manuals are added, but the help file pool is still created below. A section
            // of some other type would instead make the cast above throw.
            if (manualSection != null)
            {
                foreach (Infrastructure.ApplicationConfiguration.ManualElement manual in manualSection.Manuals)
                {
                    // The config enum and the one taken by the menu entry are different types; any
                    // value other than QIAcubeHT, including ones added later, falls back to
                    // DraviTec.
                    InstrumentType instrument = InstrumentType.DraviTec;
                    if (manual.Instrument == Infrastructure.Utility.InstrumentType.QIAcubeHT)
                        instrument = InstrumentType.QIAcubeHT;

                    // The menu entry carries the key, display name and global context straight
                    // from the config element, with the instrument value mapped above.
                    var menuEntry = new Utility.ContextHelp.QGHelpMenuEntry(manual.UniqueKey, manual.DisplayName, manual.GlobalContext, instrument);
                    // The file path, culture and default chapter are passed separately from the
                    // menu entry.
                    helpWrapper.AddGlobalContext(menuEntry, manual.Path, manual.Culture, manual.DefaultChapter);
                }
            }

            // Runs after every configured manual has been added, and also when there are none.
            helpWrapper.CreateHelpFilePool();
        }

    }
}
