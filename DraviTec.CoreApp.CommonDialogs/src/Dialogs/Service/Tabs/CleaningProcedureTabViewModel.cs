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
  public class CleaningProcedureTabViewModel : ViewModelBase, ICleaningProcedureTabViewModel
  {
    /// <summary>
    /// Resolved on the first activation that finds a matching core plugin and then reused. If none
    /// is found it stays null and the next activation searches again.
    /// </summary>
    private Infrastructure.Interfaces.ICleaningProcedureWizardViewModel cleaningProcedureViewModel;
    private readonly IEventAggregator eventAggregator;

    private readonly DraviTec.CoreApp.Infrastructure.Services.IGlobalVariableService globalVariableService;
    /// <summary>
    /// Initializes a new instance of the <see cref="CleaningProcedureTabViewModel"/> class.
    /// Constructs an instance of the CleaningProcedureTabViewModel
    /// </summary>
    /// <param name="container">Unity container object</param>
    /// <param name="eventAggregator">Event aggregator service</param>
    /// <param name="globalVariableService">Global variable service</param>
    public CleaningProcedureTabViewModel(
      IUnityContainer container,
      IEventAggregator eventAggregator,
      DraviTec.CoreApp.Infrastructure.Services.IGlobalVariableService globalVariableService)
      : base(container)
    {
      // Initialize local commands
      this.CreateLocalCommands();
      this.DisplayName = "CleaningAndDisinfection";
      this.globalVariableService = globalVariableService;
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
      // Both subscriptions live from prepare until OnRelease, so access keeps tracking instrument
      // and display changes while the tab is deactivated.
      this.eventAggregator.GetEvent<Infrastructure.Events.ExclusiveDisplayEvent>().Subscribe(this.OnExclusiveDisplayEvent);
      this.eventAggregator.GetEvent<Infrastructure.Events.InstrumentStatus.InstrumentStatusEvent>().Subscribe(this.OnInstrumnetStateChange);
    }

    /// <summary>
    /// Called when the Activate() method is called
    /// </summary>
    protected override void OnActivate()
    {
      base.OnActivate();

      // A running or starting instrument blocks the wizard and any other state allows it.
      // OnInstrumnetStateChange applies the same rule when the state changes later.
      if (this.globalVariableService.InstrumentState == Common.Infrastructure.InstrumentState.Running || this.globalVariableService.InstrumentState == Common.Infrastructure.InstrumentState.Starting)
      {
        this.UserCanActivate = false;
      }
      else
      {
        this.UserCanActivate = true;
      }

      /* Resolve the cleaning procedure wizard view model from the plugin manager and call prepare */
      if (this.cleaningProcedureViewModel == null)
      {
        IEnumerable<Infrastructure.Interfaces.IPluginModule> plugins =
          this.Container.Resolve<Infrastructure.Interfaces.IPluginManager>().CorePlugins;
        // Takes the first core plugin offered in the "Virtual Instrument" environment whose
        // instrument name equals the DynamicInstrumentVersion setting. The comparison is
        // case-sensitive, and a missing setting matches nothing.
        Infrastructure.Interfaces.IPluginModule corePlugin = plugins.Where(
              p => p.AvailableInEnvironments.Any(d => d == "Virtual Instrument")
                  && p.PluginKey.Instrument.ToString().Equals(ConfigurationManager.AppSettings["DynamicInstrumentVersion"])).FirstOrDefault();

        /* No core plugin for this instrument: the tab stays without a wizard */
        if (corePlugin == null)
          return;

        CoreApp.ObjectModel.Plugin.CorePluginKey cKey = corePlugin.PluginKey as CoreApp.ObjectModel.Plugin.CorePluginKey;
        this.cleaningProcedureViewModel =
          this.Container.Resolve<Infrastructure.Interfaces.IPluginManager>().Resolve<Infrastructure.Interfaces.ICleaningProcedureWizardViewModel>(cKey);

        // Prepare is called only once, when the wizard is first resolved. Later activations skip
        // this block and only activate it.
        this.cleaningProcedureViewModel.Prepare(this.ScopedRegionManager, "LoadingSpinnerRegionName");
      }

      // The wizard starts only when its own state and the user access rule both allow it.
      // Otherwise the tab opens without activating it.
      if (this.cleaningProcedureViewModel.CanActivate && this.UserCanActivate)
        this.cleaningProcedureViewModel.Activate();
      }

    /// <summary>
    /// Called when the Deactivate() method is called
    /// </summary>
    protected override void OnDeactivate()
    {
      base.OnDeactivate();

      /* Deactivate the cleaning procedure wizard view model */
      if ((this.cleaningProcedureViewModel != null) && (this.cleaningProcedureViewModel.CanDeactivate))
        this.cleaningProcedureViewModel.Deactivate();
    }

    /// <summary>
    /// Called when the Release() method is called
    /// </summary>
    protected override void OnRelease()
    {
      base.OnRelease();

      /* Release the cleaning procedure wizard view model */
      if ((this.cleaningProcedureViewModel != null) && (this.cleaningProcedureViewModel.CanRelease))
        this.cleaningProcedureViewModel.Release();

      // These unsubscribe calls mirror the two subscriptions made in OnPrepare and run after the
      // wizard has been released.
      this.eventAggregator.GetEvent<Infrastructure.Events.InstrumentStatus.InstrumentStatusEvent>().Unsubscribe(this.OnInstrumnetStateChange);
      this.eventAggregator.GetEvent<Infrastructure.Events.ExclusiveDisplayEvent>().Unsubscribe(this.OnExclusiveDisplayEvent);
    }

    public bool CanShutdown
    {
      // With no wizard resolved there is nothing to block shutdown. Otherwise the wizard decides.
      get { return cleaningProcedureViewModel == null || cleaningProcedureViewModel.CanShutdown; }
    }

    private void OnExclusiveDisplayEvent(Infrastructure.Events.ExclusiveDisplayEventArgs args)
    {
      if (!IsActive)
      {
        // Exclusive display changes access only while the tab is inactive, so an active tab keeps
        // its current access.
        UserCanActivate = args.EnableAccess;
      }
    }

    #region Private methods

    private void OnInstrumnetStateChange(Infrastructure.Events.InstrumentStatus.InstrumentStatusEventArgs args)
    {
      // Access starts blocked and is allowed again for every state except running and starting.
      UserCanActivate = false;

      if (args.InstrumentState != Common.Infrastructure.InstrumentState.Running
              && args.InstrumentState != Common.Infrastructure.InstrumentState.Starting)
      {
        UserCanActivate = true;
      }
    }
    #endregion Private methods
  }
}
