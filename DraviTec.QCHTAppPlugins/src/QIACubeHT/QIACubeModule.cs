/*
 * Registers the QIAcubeHT instrument plugin with the application. The constructor sets its key,
 * assembly, environments, display name and image. Initialize builds a child of the injected Unity
 * container, fills it with view, view-model and service mappings, and adds the plugin to the
 * plugin manager partway through. Initialize also subscribes four handlers: two on the aggregator
 * the child container resolves (template conversion and the deactivate-run check) and two on the
 * parent container's (global settings and user detail changes). The handlers share
 * LoadGlobalSettings, which fetches QCHTGlobalSettings from the QIAcubeHT settings core plugin,
 * and UpdateUserSettings, which rewrites one user's mail notification flags. Handlers that resolve
 * from ChildContainer depend on Initialize having run first.
 */
namespace DraviTec.QCHTAppPlugins.QIACubeHT
{
  using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.Features;
  using DraviTec.QCHTAppPlugins.QIACubeHT.Icons;
  using System;
  using System.Configuration;
  using System.Diagnostics.CodeAnalysis;
  using System.Linq;
  using System.Reflection;
  using System.Windows;
  using System.Windows.Controls;
  using System.ServiceModel;
  using Ralsatra.ApplicationFramework.Foundation.Controllers;
  using Ralsatra.ApplicationFramework.Foundation.Logging;
  using Ralsatra.ApplicationFramework.Presentation;
  using Ralsatra.ApplicationFramework.Presentation.Events;
  using Ralsatra.ApplicationFramework.Presentation.Undo;
  using Ralsatra.ApplicationFramework.Presentation.Utility;
  using Microsoft.Practices.Composite.Events;
  using Microsoft.Practices.Composite.Presentation.Commands;
  using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;
  using Microsoft.Practices.Unity.InterceptionExtension;
  using Ralsatra.ApplicationFramework.DataExchange.Interfaces;
  using Ralsatra.ApplicationFramework.DataExchange.Services;
  using DraviTec.Common.Infrastructure;
  using DraviTec.Common.ObjectModel;
  using DraviTec.CoreApp.Infrastructure;
  using Events = DraviTec.CoreApp.Infrastructure.Events;
  using DraviTec.CoreApp.Infrastructure.Events;
  using DraviTec.CoreApp.Infrastructure.Events.Service;
  using DraviTec.CoreApp.Infrastructure.Interfaces;
  using DraviTec.CoreApp.Infrastructure.Resources;
  using DraviTec.CoreApp.Infrastructure.Services;
  using DraviTec.CoreApp.ObjectModel.Plugin;
  using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs;
  using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel;
  using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.ApplicationSettings;
  using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;
  using DraviTec.QCHTAppPlugins.QIACubeHT.Services;
  using DraviTec.QCHTCorePlugins.ObjectModel.Settings;
  using Ralsatra.GalteLin.Services;
  using DraviTec.CoreApp.Infrastructure.Events.ExperimentHandling;
  /// <summary>
  /// Module for QIAcubeHT
  /// </summary>
  [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "For good Maintainability")]
  public class QIACubeModule : PluginBase
  {
    /// <summary>
    /// Instrument Name
    /// </summary>
    private const string INSTRUMENT_NAME = "QIAcubeHT";

    /// <summary>
    /// Environment the core plugin that serves the global settings (the settings plugin) is available in
    /// </summary>
    private const string CORE_ENGINE_ENVIRONMENT = "Config";

    /// <summary>
    /// The Unity container
    /// </summary>
    private IUnityContainer container;

    /// <summary>
    /// Initializes a new instance of the QIACubeModule class.
    /// </summary>
    /// <param name="container">The Unity container.</param>
    public QIACubeModule(IUnityContainer container)
    {
      // Kept for application-wide services (plugin manager, logger, user management, event
      // aggregator) and as the parent for the child container; the constructor does not set
      // ChildContainer, Initialize does.
      this.container = container;

      // The key's Name and the Name override both come from INSTRUMENT_NAME, the same value
      // OnDeactivateRun compares with the ApplicationName app setting.
      this.PluginKey = new AppPluginKey
      {
        Name = QIACubeModule.INSTRUMENT_NAME,
        Instrument = DraviTec.CoreApp.ObjectModel.DataType.Instrument.QIAcubeHT,
        PublicToken = "36436f35916f2ba7"
      };
      // GetType returns the runtime type, so a derived class declared in another assembly would
      // report that assembly rather than this one.
      this.PluginAssembly = Assembly.GetAssembly(this.GetType());

      // This plugin is available from all environments; the shell's look-ups compare environment
      // names and read no wildcard, and its experiment tab looks for it in "Experiment".
      this.AvailableInEnvironments.Add("*");
      this.AvailableInEnvironments.Add("Experiment");

      // Set the display name and image of the plugin.
      this.DisplayName = Resources.Labels.QIACubeHT_DisplayName;
      this.HomeImage = QIACubeHTIcons.HomeImage;
    }

    /// <summary>
    /// Checks if experiment is running and defers the deactivate/close of plug-in
    /// </summary>
    /// <param name="argument">The DeactivateRunCheckEventArgs</param>
    private void OnDeactivateRun(DeactivateRunCheckEventArgs argument)
    {
      // With the safety cabinet feature active the handler changes nothing, and the deactivate or
      // close proceeds as the arguments already stand.
      if (!ApplicationFeatures.IsSafetyCabinetActive)
      {
        // A missing ApplicationName key reads as null, which never equals the instrument name, so
        // the handler also returns early in that case.
        if (ConfigurationManager.AppSettings["ApplicationName"] != QIACubeModule.INSTRUMENT_NAME)
        {
          // current plug-in is not active one
          return;
        }

        // A deferral already set by another subscriber is left in place; this handler never clears
        // it on entry.
        if (argument.IsDeactivateRun)
        {
          return;
        }

        // Settings are loaded on every call that gets this far, including when the application is
        // not exiting; in that case neither branch below runs and IsDeactivateRun stays false.
        QCHTGlobalSettings settings = this.LoadGlobalSettings();

        // Shutdown goes ahead without the cleaning step only when settings loaded and
        // ConfirmCleaningBeforeShutdown is off. When exiting, null settings fall through to the
        // next branch and are handled as if the flag were on.
        if (argument.IsApplicationExiting && settings != null && !settings.ConfirmCleaningBeforeShutdown)
        {
          argument.IsDeactivateRun = false;
        }
        else if (argument.IsApplicationExiting)
        {
          // Shutdown is deferred first. The shell is then asked to switch to the Service
          // environment and open its cleaning tab, with the two events published in that order, so
          // the tab request follows the environment switch.
          argument.IsDeactivateRun = true;
          // This same args object is published below and read back afterwards, so subscribers
          // report their result through it.
          ActivateServiceEnvironmentCleaningTabEventArgs args = new ActivateServiceEnvironmentCleaningTabEventArgs(true);
          this.ChildContainer.Resolve<IEventAggregator>().GetEvent<SwitchEnvironmentEvent>().Publish(new SwitchEnvironmentArguments("Service"));
          this.ChildContainer.Resolve<IEventAggregator>().GetEvent<ActivateServiceEnvironmentCleaningTabEvent>().Publish(args);

          // The flag is read as soon as Publish returns, so the deferral is kept only if a
          // subscriber sets IsServiceEnvironmentActive during publication; otherwise shutdown
          // continues.
          if (!args.IsServiceEnvironmentActive)
          {
            argument.IsDeactivateRun = false;
          }
        }
      }
    }

    /// <summary>
    /// Loads the global settings
    /// </summary>
    /// <returns>Global settings model</returns>
    private QCHTGlobalSettings LoadGlobalSettings()
    {
      // Resolved from the parent container on every call; nothing is cached between calls.
      IPluginManager pluginManager = this.container.Resolve<IPluginManager>();
      // Picks the first core plugin that lists the Config environment, is named Settings and
      // belongs to QIAcubeHT. With no match, corePlugin is null and reading its PluginKey on the
      // next line throws to the caller.
      IPluginModule corePlugin = pluginManager.CorePlugins.Where(p => p.AvailableInEnvironments.Any(environment => environment == QIACubeModule.CORE_ENGINE_ENVIRONMENT) && p.Name == "Settings" && p.PluginKey.Instrument == DraviTec.CoreApp.ObjectModel.DataType.Instrument.QIAcubeHT).FirstOrDefault();
      // The key is cast with as, so a key of another type reaches Resolve as null; the loaded
      // settings come back typed as object.
      object globalSettingsObject = pluginManager.Resolve<ISettingsService>((corePlugin.PluginKey as DraviTec.CoreApp.ObjectModel.Plugin.CorePluginKey)).LoadGlobalSettings();
      // Returns null when the loaded object is not a QCHTGlobalSettings.
      return globalSettingsObject as QCHTGlobalSettings;
    }

    /// <summary>
    /// Initializes this module
    /// </summary>
    public override void Initialize()
    {
      // Any exception is logged and swallowed, so Initialize returns normally. Every step after
      // the failing one is skipped, including AddPlugin and the event subscriptions if the failure
      // comes before them.
      try
      {
        // Parent container is injected by core engine via constructor injection.
        this.ChildContainer = this.container.CreateChildContainer();
        // All registrations below go into the child container, so they stay local to this plugin
        // while parent registrations can still be resolved through it.
        this.RegisterExperimentWizardView();

        this.RegisterSetupView();

        this.RegisterPlateSelectionView();

        this.RegisterPlateAssignmentView();

        this.RegisterWorkTableView();
        this.RegisterWasteBottleView();
        this.RegisterTipChuteView();
        this.RegisterFilterPlateView();
        this.RegisterInputPlateView();
        this.RegisterRunView();
        this.RegisterOutputPlateView();
        this.RegisterTipRackView();
        this.RegisterReagentView();

        this.RegisterPlateBarcodeDialogView();

        this.RegisterSampleDialogView();

        this.RegisterKitBarcodeDialogView();

        this.RegisterQIACubeHTController();

        // Each experiment's controller and each dialog that records undo steps (samples, kit
        // barcode, clogged wells) gets an undo manager of its own, as deep as UndoManager's default.
        this.ChildContainer.RegisterType<IUndoManager, UndoManager>(new InjectionConstructor(typeof(IEventAggregator), 10));
        this.RegisterKitConfigurationService();
        this.RegisterBarcodeValidationService();
        // The rack file, user settings, template, barcode generation and CSV reader mappings are
        // added after this call, so they are not yet in the container while AddPlugin runs.
        this.container.Resolve<IPluginManager>().AddPlugin(this);
        this.RegisterRackFileService();
        // The settings handlers resolve the IUserSettingService that is registered here.
        this.RegisterUserSettingsView();
        this.RegisterConverToTemplateService();
        this.ChildContainer.RegisterType<IBarcodeGenerationService, BarcodeGenerationService>(new Interceptor<TransparentProxyInterceptor>(), new InterceptionBehavior<PolicyInjectionBehavior>());
        // Both of these subscriptions use the aggregator resolved through the child container,
        // while the settings and user events below use the parent container's aggregator.
        this.ChildContainer.Resolve<IEventAggregator>().GetEvent<UseAsTemplateForExperimentEvent>().Subscribe(this.OnUseAsTemplateForExperiment);
        this.ChildContainer.Resolve<IEventAggregator>().GetEvent<DeactivateRunCheckEvent>().Subscribe(this.OnDeactivateRun);

        this.container.Resolve<IEventAggregator>().GetEvent<GlobalSettingsChangedEvent>().Subscribe(this.OnGlobalSettingsChanged);
        this.container.Resolve<IEventAggregator>().GetEvent<UserDetailsUpdatedEvent>().Subscribe(this.OnUserDetailsUpdatedEvent);
        // This mapping is registered last, so a failure in any earlier step leaves the CSV reader
        // unregistered.
        this.ChildContainer.RegisterType<ICSVReaderService, CSVReaderService>(new Interceptor<TransparentProxyInterceptor>(), new InterceptionBehavior<PolicyInjectionBehavior>());
      }
      catch (Exception e)
      {
        // The logger comes from the parent container, which also works when the failure happened
        // before or during creation of the child container.
        IRalsatraLoggerFacade logger = this.container.Resolve<IRalsatraLoggerFacade>();
        logger.Log(RalsatraLogCategory.Error, e);
      }
    }

    /// <summary>
    /// Registers the user settings view
    /// </summary>
    private void RegisterUserSettingsView()
    {
      // The view, its view model and the user setting service are registered here; the service is
      // mapped from the CoreApp infrastructure interface to this plugin's UserSettingService.
      this.ChildContainer.RegisterType<Dialogs.Settings.UserSetting.IUserSettingView, Dialogs.Settings.UserSetting.UserSettingView>();
      this.ChildContainer.RegisterType<IUserSettingsViewModel, Dialogs.Settings.UserSetting.UserSettingViewModel>();
      this.ChildContainer.RegisterType<DraviTec.CoreApp.Infrastructure.Services.IUserSettingService, Services.UserSettingService>();
      this.ChildContainer.InjectAssociatedViewType<Dialogs.Settings.UserSetting.UserSettingViewModel, Dialogs.Settings.UserSetting.UserSettingView>();
    }

    /// <summary>
    /// Registers the View for Run View
    /// </summary>
    private void RegisterRunView()
    {
      // The callback context wraps a new CoreEngineCallback and is registered on the parent
      // container, not the child, so the whole application resolves it. RegisterInstance keeps
      // this one instance for every resolve, and a later InstanceContext registration would
      // replace it.
      InstanceContext callbackContext = new InstanceContext(new DraviTec.CoreApp.Infrastructure.CoreEngineProxy.CoreEngineCallback());
      this.container.RegisterInstance<InstanceContext>(callbackContext);
      this.ChildContainer.RegisterType<Dialogs.Steps.Run.IRunView, Dialogs.Steps.Run.RunView>();
      this.ChildContainer.RegisterType<Dialogs.Steps.Run.IRunViewModel, Dialogs.Steps.Run.RunViewModel>();
      this.ChildContainer.InjectAssociatedViewType<Dialogs.Steps.Run.RunViewModel, Dialogs.Steps.Run.RunView>();
    }

    /// <summary>
    /// Registers the View for Sample Dialog View
    /// </summary>
    private void RegisterSampleDialogView()
    {
      this.ChildContainer.RegisterType<Dialogs.Steps.PlateSelection.ISampleDialogView, Dialogs.Steps.PlateSelection.SampleDialogView>();
      this.ChildContainer.RegisterType<Dialogs.Steps.PlateSelection.ISampleDialogViewModel, Dialogs.Steps.PlateSelection.SampleDialogViewModel>();
      this.ChildContainer.InjectAssociatedViewType<Dialogs.Steps.PlateSelection.SampleDialogViewModel, Dialogs.Steps.PlateSelection.SampleDialogView>();
    }

    /// <summary>
    /// Registers the View for Plate Barcode Dialog View
    /// </summary>
    private void RegisterPlateBarcodeDialogView()
    {
      this.ChildContainer.RegisterType<Dialogs.Steps.PlateSelection.IPlateBarcodeDialogView, Dialogs.Steps.PlateSelection.PlateBarcodeDialogView>();
      this.ChildContainer.RegisterType<Dialogs.Steps.PlateSelection.IPlateBarcodeDialogViewModel, Dialogs.Steps.PlateSelection.PlateBarcodeDialogViewModel>();
      this.ChildContainer.InjectAssociatedViewType<Dialogs.Steps.PlateSelection.PlateBarcodeDialogViewModel, Dialogs.Steps.PlateSelection.PlateBarcodeDialogView>();
    }

    /// <summary>
    /// Register the event for convert experiment as experiment template
    /// </summary>
    /// <param name="args">Arguments containing the experiment and file path</param>
    private void OnUseAsTemplateForExperiment(UseAsTemplateForExperimentEventArgs args)
    {
      // Resolved from the child container for each event; because the mapping is intercepted, the
      // call runs through the policy-injection proxy.
      IConvertToTemplateService convertToTemplateService = this.ChildContainer.Resolve<IConvertToTemplateService>();
      // The event arguments supply both the destination path and the experiment; nothing is
      // returned to the publisher.
      convertToTemplateService.SaveAsExperimentTemplate(args.FilePath, args.Experiment);
    }

    /// <summary>
    /// Registers the rack file service
    /// </summary>
    private void RegisterRackFileService()
    {
      // A plain mapping, without the interception that most service mappings in this class get.
      this.ChildContainer.RegisterType<IRackFileService, RackFileService>();
    }

    /// <summary>
    /// The Register convert to template service
    /// </summary>
    private void RegisterConverToTemplateService()
    {
      // With interception, Unity returns a transparent proxy, so policy-injection call handlers
      // run around each call while consumers still see IConvertToTemplateService.
      this.ChildContainer.RegisterType<IConvertToTemplateService, ConvertToTemplateService>(new Interceptor<TransparentProxyInterceptor>(), new InterceptionBehavior<PolicyInjectionBehavior>());
    }
    /// <summary>
    /// Registers the QIACubeHT controller
    /// </summary>
    private void RegisterQIACubeHTController()
    {
      // Proxied like the other intercepted services; with no lifetime manager, each resolve
      // creates a new controller.
      this.ChildContainer.RegisterType<IQIACubeHTController, QIACubeHTController>(new Interceptor<TransparentProxyInterceptor>(), new InterceptionBehavior<PolicyInjectionBehavior>());
    }

    /// <summary>
    /// Registers the BarcodeValidation Service for reagents, kit and plates
    /// </summary>
    private void RegisterBarcodeValidationService()
    {
      // Intercepted like the other services, so every validation call passes through the
      // policy-injection handlers.
      this.ChildContainer.RegisterType<IBarcodeValidationService, BarcodeValidationService>(new Interceptor<TransparentProxyInterceptor>(), new InterceptionBehavior<PolicyInjectionBehavior>());
    }

    /// <summary>
    /// Registers the kit configuration service
    /// </summary>
    private void RegisterKitConfigurationService()
    {
      this.ChildContainer.RegisterType<IKitConfigurationService, KitConfigurationService>(new Interceptor<TransparentProxyInterceptor>(), new InterceptionBehavior<PolicyInjectionBehavior>());
    }

    /// <summary>
    /// Registers the View for Setup View
    /// </summary>
    private void RegisterSetupView()
    {
      // Every view registration method follows this pattern: view interface to view, view-model
      // interface to view model, then InjectAssociatedViewType on the concrete pair.
      this.ChildContainer.RegisterType<Dialogs.Steps.Setup.ISetupView, Dialogs.Steps.Setup.SetupView>();
      this.ChildContainer.RegisterType<Dialogs.Steps.Setup.ISetupViewModel, Dialogs.Steps.Setup.SetupViewModel>();
      this.ChildContainer.InjectAssociatedViewType<Dialogs.Steps.Setup.SetupViewModel, Dialogs.Steps.Setup.SetupView>();
    }
    /// <summary>
    /// Registers the View for PlateSelection View
    /// </summary>
    private void RegisterPlateSelectionView()
    {
      // The view type comes from the PlateSelection namespace rather than
      // Dialogs.Steps.PlateSelection, and the association call below must name that same type.
      this.ChildContainer.RegisterType<Dialogs.Steps.PlateSelection.IPlateSelectionView, PlateSelection.PlateSelectionView>();
      this.ChildContainer.RegisterType<Dialogs.Steps.PlateSelection.IPlateSelectionViewModel, Dialogs.Steps.PlateSelection.PlateSelectionViewModel>();
      this.ChildContainer.InjectAssociatedViewType<Dialogs.Steps.PlateSelection.PlateSelectionViewModel, PlateSelection.PlateSelectionView>();
    }

    /// <summary>
    /// Registers the View for PlateAssignment View
    /// </summary>
    private void RegisterPlateAssignmentView()
    {
      this.ChildContainer.RegisterType<Dialogs.Steps.PlateAssignment.IPlateAssignmentView, Dialogs.Steps.PlateAssignment.PlateAssignmentView>();
      this.ChildContainer.RegisterType<Dialogs.Steps.PlateAssignment.IPlateAssignmentViewModel, Dialogs.Steps.PlateAssignment.PlateAssignmentViewModel>();
      this.ChildContainer.InjectAssociatedViewType<Dialogs.Steps.PlateAssignment.PlateAssignmentViewModel, Dialogs.Steps.PlateAssignment.PlateAssignmentView>();
    }

    /// <summary>
    /// Registers the View for Work Table View
    /// </summary>
    private void RegisterWorkTableView()
    {
      this.ChildContainer.RegisterType<Dialogs.Steps.WorkTable.IWorkTableView, Dialogs.Steps.WorkTable.WorkTableView>();
      this.ChildContainer.RegisterType<Dialogs.Steps.WorkTable.IWorkTableViewModel, Dialogs.Steps.WorkTable.WorkTableViewModel>();
      this.ChildContainer.InjectAssociatedViewType<Dialogs.Steps.WorkTable.WorkTableViewModel, Dialogs.Steps.WorkTable.WorkTableView>();
    }

    /// <summary>
    /// Registers the View for Waste Bottle View
    /// </summary>
    private void RegisterWasteBottleView()
    {
      this.ChildContainer.RegisterType<Dialogs.Steps.WorkTable.IWasteBottleView, Dialogs.Steps.WorkTable.WasteBottleView>();
      this.ChildContainer.RegisterType<Dialogs.Steps.WorkTable.IWasteBottleViewModel, Dialogs.Steps.WorkTable.WasteBottleViewModel>();
      this.ChildContainer.InjectAssociatedViewType<Dialogs.Steps.WorkTable.WasteBottleViewModel, Dialogs.Steps.WorkTable.WasteBottleView>();
    }

    /// <summary>
    /// Registers the View for Tip Chute View
    /// </summary>
    private void RegisterTipChuteView()
    {
      this.ChildContainer.RegisterType<Dialogs.Steps.WorkTable.ITipChuteView, Dialogs.Steps.WorkTable.TipChuteView>();
      this.ChildContainer.RegisterType<Dialogs.Steps.WorkTable.ITipChuteViewModel, Dialogs.Steps.WorkTable.TipChuteViewModel>();
      this.ChildContainer.InjectAssociatedViewType<Dialogs.Steps.WorkTable.TipChuteViewModel, Dialogs.Steps.WorkTable.TipChuteView>();
    }

    /// <summary>
    /// Registers the View for Filter Plate View
    /// </summary>
    private void RegisterFilterPlateView()
    {
      this.ChildContainer.RegisterType<Dialogs.Steps.WorkTable.IFilterPlateView, Dialogs.Steps.WorkTable.FilterPlateView>();
      this.ChildContainer.RegisterType<Dialogs.Steps.WorkTable.IFilterPlateViewModel, Dialogs.Steps.WorkTable.FilterPlateViewModel>();
      this.ChildContainer.InjectAssociatedViewType<Dialogs.Steps.WorkTable.FilterPlateViewModel, Dialogs.Steps.WorkTable.FilterPlateView>();

      // This method registers a second pattern for the filter output plate, so it covers two
      // views.
      this.ChildContainer.RegisterType<Dialogs.Steps.WorkTable.IFilterOutputPlateView, Dialogs.Steps.WorkTable.FilterOutputPlateView>();
      this.ChildContainer.RegisterType<Dialogs.Steps.WorkTable.IFilterOutputPlateViewModel, Dialogs.Steps.WorkTable.FilterOutputPlateViewModel>();
      this.ChildContainer.InjectAssociatedViewType<Dialogs.Steps.WorkTable.FilterOutputPlateViewModel, Dialogs.Steps.WorkTable.FilterOutputPlateView>();
    }

    /// <summary>
    /// Registers the View for Input Plate View
    /// </summary>
    private void RegisterInputPlateView()
    {
      this.ChildContainer.RegisterType<Dialogs.Steps.WorkTable.IInputPlateView, Dialogs.Steps.WorkTable.InputPlateView>();
      this.ChildContainer.RegisterType<Dialogs.Steps.WorkTable.IInputPlateViewModel, Dialogs.Steps.WorkTable.InputPlateViewModel>();
      this.ChildContainer.InjectAssociatedViewType<Dialogs.Steps.WorkTable.InputPlateViewModel, Dialogs.Steps.WorkTable.InputPlateView>();
    }

    /// <summary>
    /// Registers the View for Output Plate View
    /// </summary>
    private void RegisterOutputPlateView()
    {
      this.ChildContainer.RegisterType<Dialogs.Steps.WorkTable.IOutputPlateView, Dialogs.Steps.WorkTable.OutputPlateView>();
      this.ChildContainer.RegisterType<Dialogs.Steps.WorkTable.IOutputPlateViewModel, Dialogs.Steps.WorkTable.OutputPlateViewModel>();
      this.ChildContainer.InjectAssociatedViewType<Dialogs.Steps.WorkTable.OutputPlateViewModel, Dialogs.Steps.WorkTable.OutputPlateView>();
    }

    /// <summary>
    /// Registers the View for Tip Rack View
    /// </summary>
    private void RegisterTipRackView()
    {
      this.ChildContainer.RegisterType<Dialogs.Steps.WorkTable.ITipRackView, Dialogs.Steps.WorkTable.TipRackView>();
      this.ChildContainer.RegisterType<Dialogs.Steps.WorkTable.ITipRackViewModel, Dialogs.Steps.WorkTable.TipRackViewModel>();
      this.ChildContainer.InjectAssociatedViewType<Dialogs.Steps.WorkTable.TipRackViewModel, Dialogs.Steps.WorkTable.TipRackView>();
    }

    /// <summary>
    /// Registers the View for Reagent View
    /// </summary>
    private void RegisterReagentView()
    {
      this.ChildContainer.RegisterType<Dialogs.Steps.WorkTable.IReagentView, Dialogs.Steps.WorkTable.ReagentView>();
      this.ChildContainer.RegisterType<Dialogs.Steps.WorkTable.IReagentViewModel, Dialogs.Steps.WorkTable.ReagentViewModel>();
      this.ChildContainer.InjectAssociatedViewType<Dialogs.Steps.WorkTable.ReagentViewModel, Dialogs.Steps.WorkTable.ReagentView>();
    }

    /// <summary>
    /// Registers the View for Experiment Wizard View
    /// </summary>
    private void RegisterExperimentWizardView()
    {
      // One ExperimentWizardViewModel class serves three interface mappings. With the default
      // transient lifetime, each interface resolve builds a separate instance, so state is not
      // shared between them.
      this.ChildContainer.RegisterType<IExperimentWizardViewModel, DraviTec.QCHTAppPlugins.QCHTAppPlugins.Dialogs.ExperimentWizardViewModel>();

      // Register the Presenter Plugin ViewModel
      this.ChildContainer.RegisterType<IPluginViewModel, DraviTec.QCHTAppPlugins.QCHTAppPlugins.Dialogs.ExperimentWizardViewModel>();
      this.ChildContainer.RegisterType<IExperimentViewModel, DraviTec.QCHTAppPlugins.QCHTAppPlugins.Dialogs.ExperimentWizardViewModel>();

      this.ChildContainer.RegisterType<IExperimentWizardView, Dialogs.ExperimentWizardView>();

      this.ChildContainer.InjectAssociatedViewType<DraviTec.QCHTAppPlugins.QCHTAppPlugins.Dialogs.ExperimentWizardViewModel, Dialogs.ExperimentWizardView>();
    }

    /// <summary>
    /// Registers the View for Kit Barcode Dialog View
    /// </summary>
    private void RegisterKitBarcodeDialogView()
    {
      this.ChildContainer.RegisterType<Dialogs.Steps.Setup.IKitBarcodeDialogView, Dialogs.Steps.Setup.KitBarcodeDialogView>();
      this.ChildContainer.RegisterType<Dialogs.Steps.Setup.IKitBarcodeDialogViewModel, Dialogs.Steps.Setup.KitBarcodeDialogViewModel>();
      this.ChildContainer.InjectAssociatedViewType<Dialogs.Steps.Setup.KitBarcodeDialogViewModel, Dialogs.Steps.Setup.KitBarcodeDialogView>();
    }

    /// <summary>
    /// Called when global settings are changed, and it is propagated via event aggregator
    /// </summary>
    /// <param name="args">Passed arguments</param>
    private void OnGlobalSettingsChanged(GlobalSettingsChangedEventArgs args)
    {
      // With the safety cabinet feature active, users' mail settings are left untouched.
      if (ApplicationFeatures.IsSafetyCabinetActive)
      {
        return;
      }

      // Only QIAcubeHT global settings changes are handled; events for other instruments are
      // ignored.
      if (args.InstrumentType == InstrumentType.QIAcubeHT)
      {
        IUserManagementService userManagementService = this.container.Resolve<IUserManagementService>();
        IUserSettingService service = this.ChildContainer.Resolve<DraviTec.CoreApp.Infrastructure.Services.IUserSettingService>();
        // Loaded once before the loop, so every user is judged against the same settings.
        QCHTGlobalSettings settings = this.LoadGlobalSettings();

        foreach (string user in userManagementService.AllUserNames)
        {
          // For example, with notifications enabled, a user with an empty email gets false and a
          // user with an address gets true; with notifications disabled, every user gets false.
          bool isMailConfigured = settings.EnableEmailNotifications && !string.IsNullOrEmpty(userManagementService.GetUser(user).Email);
          // Every user's four mail flags are overwritten, replacing any per-user choices.
          this.UpdateUserSettings(service, user, isMailConfigured);
        }
      }
    }

    /// <summary>
    ///  On user details updated event
    /// </summary>
    /// <param name="args">User details updated event arguments</param>
    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "All exceptions are handled in the same way.")]
    private void OnUserDetailsUpdatedEvent(UserDetailsUpdatedEventArgs args)
    {
      if (!ApplicationFeatures.IsSafetyCabinetActive)
      {
        // A failed refresh is logged and does not stop the mail settings update below.
        try
        {
          // Refresh users from the local user management
          IRemoteStateMonitorController controller = this.container.Resolve<IRemoteStateMonitorController>();
          controller.UpdateUsersFromLocalUserManagement();
        }
        catch (Exception e)
        {
          IRalsatraLoggerFacade logger = this.container.Resolve<IRalsatraLoggerFacade>();
          logger.Log(RalsatraLogCategory.Error, e);
        }

        IUserManagementService userManagementService = this.container.Resolve<IUserManagementService>();
        IUserSettingService service = this.ChildContainer.Resolve<DraviTec.CoreApp.Infrastructure.Services.IUserSettingService>();
        QCHTGlobalSettings settings = this.LoadGlobalSettings();

        // Only the user named by the event's UserId is updated, unlike the global-settings
        // handler, which walks every user.
        Ralsatra.GalteLin.Model.UserInfo user = userManagementService.GetUser(args.UserId);

        // The same rule as the global-settings handler: mail is on only when notifications are
        // enabled globally and this user has a non-empty email.
        bool isMailConfigured = settings.EnableEmailNotifications && !string.IsNullOrEmpty(user.Email);
        this.UpdateUserSettings(service, user.UserName, isMailConfigured);
      }
    }

    /// <summary>
    /// Updates the User settings based on the Global settings configuration
    /// </summary>
    /// <param name="userSettingsService">The user settings service</param>
    /// <param name="user">Current user name</param>
    /// <param name="isMailConfigured">Bool to know whether global settings and User settings are configured and has valid email</param>
    private void UpdateUserSettings(IUserSettingService userSettingsService, string user, bool isMailConfigured)
    {
      InstrumentType type = InstrumentType.QIAcubeHT;

      // The fetched object is cast with as, so a result that is not PluginSettings becomes null.
      PluginSettings pluginSettings = userSettingsService.FetchUserSettings(type, user) as PluginSettings;

      // All four notification kinds take the same value; no kind is chosen separately.
      pluginSettings.MailNotificationSettings.IsErrorMail = isMailConfigured;
      pluginSettings.MailNotificationSettings.IsRunCompletedMail = isMailConfigured;
      pluginSettings.MailNotificationSettings.IsUserInteractionMail = isMailConfigured;
      pluginSettings.MailNotificationSettings.IsWarningMail = isMailConfigured;

      // Saved under the same instrument type and user name it was fetched with, so this replaces
      // that user's stored settings.
      userSettingsService.SaveUserSettings(type, pluginSettings, user);
    }
    /// <summary>
    /// Gets the Instrument name
    /// </summary>
    public override string Name
    {
      get
      {
        // The same constant used for the plugin key name and the ApplicationName comparison in the
        // deactivate check.
        return INSTRUMENT_NAME;
      }
    }
  }
}
