namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Tabs
{
  using System.Linq;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Configuration;

  using Microsoft.Practices.Composite.Events;
  using Unity; using Unity.Lifetime; using Unity.Resolution;

  using Ralsatra.ApplicationFramework.Internationalization;
  using Ralsatra.ApplicationFramework.Presentation.MVVM;

  using DraviTec.CoreApp.Infrastructure.Events;
  /// <summary>
  /// A view model that resides over the base
  /// </summary>
  public class MaintenanceTabViewModel : ViewModelBase, IMaintenanceTabViewModel
  {
    /// <summary>
    /// Resolved from the core plugin on the first activation, then reused by later activations and
    /// released in OnRelease.
    /// </summary>
    private IViewModel exercisePumpViewModel;
    private readonly IEventAggregator eventAggregator;
    /// <summary>
    /// Initializes a new instance of the <see cref="MaintenanceTabViewModel"/> class.
    /// Constructs an instance of the MaintenanceTabViewModel
    /// </summary>
    /// <param name="container">Unity container object</param>
    /// <param name="eventAggregator">Event aggregator service</param>
    public MaintenanceTabViewModel(
      IUnityContainer container,
      IEventAggregator eventAggregator)
      : base(container)
    {
      // Initialize local commands
      this.CreateLocalCommands();
      this.DisplayName = "Maintenance";
      this.eventAggregator = eventAggregator;
    }

    /// <summary>
    /// A method for creating local commands
    /// </summary>
    private void CreateLocalCommands()
    {
    }

    /// <summary>
    /// A method to test if the commands can execute.
    /// </summary>
    protected override void ReevaluateCommandsCanExecute()
    {
      base.ReevaluateCommandsCanExecute();
    }

    /// <summary>
    /// Called during the Prepare process
    /// </summary>
    protected override void OnPrepare()
    {
      base.OnPrepare();
      // Only exclusive display affects access here. This subscription is removed again in
      // OnRelease.
      this.eventAggregator.GetEvent<Infrastructure.Events.ExclusiveDisplayEvent>().Subscribe(this.OnExclusiveDisplayEvent);
    }

    /// <summary>
    /// Called when the Activate() method is called
    /// </summary>
    protected override void OnActivate()
    {
      base.OnActivate();

      /* Resolve the maintenance wizard view model from the plugin manager and call prepare */
      if (this.exercisePumpViewModel == null)
      {
        IEnumerable<Infrastructure.Interfaces.IPluginModule> plugins =
          this.Container.Resolve<Infrastructure.Interfaces.IPluginManager>().CorePlugins;
        // Takes the first core plugin offered in the "Virtual Instrument" environment whose
        // instrument name equals the DynamicInstrumentVersion setting. The comparison is
        // case-sensitive.
        Infrastructure.Interfaces.IPluginModule corePlugin = plugins.Where(
              p => p.AvailableInEnvironments.Any(d => d == "Virtual Instrument")
                  && p.PluginKey.Instrument.ToString().Equals(ConfigurationManager.AppSettings["DynamicInstrumentVersion"])).FirstOrDefault();

        CoreApp.ObjectModel.Plugin.CorePluginKey cKey = corePlugin.PluginKey as CoreApp.ObjectModel.Plugin.CorePluginKey;


        this.exercisePumpViewModel =
          this.Container.Resolve<Infrastructure.Interfaces.IPluginManager>().Resolve<Infrastructure.Interfaces.IMaintenanceWizardViewModel>(cKey);
        // Prepare is called only once, with its own spinner region name. Later activations skip
        // this block.
        this.exercisePumpViewModel.Prepare(this.ScopedRegionManager, "PipetteVolumeTestLoadingSpinnerRegionName");
      }

      // Activation depends only on the wizard's CanActivate. UserCanActivate is not consulted
      // here.
      if (this.exercisePumpViewModel.CanActivate)
        this.exercisePumpViewModel.Activate();
    }

    /// <summary>
    /// Called when the Deactivate() method is called
    /// </summary>
    protected override void OnDeactivate()
    {
      base.OnDeactivate();

      /* Deactivate the maintenance wizard view model */
      if ((this.exercisePumpViewModel != null) && (this.exercisePumpViewModel.CanDeactivate))
        this.exercisePumpViewModel.Deactivate();
    }

    /// <summary>
    /// Called when the Release() method is called
    /// </summary>
    protected override void OnRelease()
    {
      base.OnRelease();

      /* Release the maintenance wizard view model */
      if ((this.exercisePumpViewModel != null) && (this.exercisePumpViewModel.CanRelease))
        this.exercisePumpViewModel.Release();

      this.eventAggregator.GetEvent<Infrastructure.Events.ExclusiveDisplayEvent>().Unsubscribe(this.OnExclusiveDisplayEvent);
    }

    private void OnExclusiveDisplayEvent(Infrastructure.Events.ExclusiveDisplayEventArgs args)
    {
      // Access is updated only while the tab is inactive, so an open tab keeps its current access.
      if (!IsActive)
      {
        UserCanActivate = args.EnableAccess;
      }
    }
  }
}
