/*
 * View model for a labware filter sub-dialog. It holds the selectable filter lists and the user's
 * current filter choice, and on apply it asks a core-engine proxy for the adapters, plates or
 * tubes that match that choice. Initialize is meant to run first: it puts an "All" entry with id
 * -1 at the front of each list from the core engine and resets the choice to match. StepLabel
 * decides which labware kind is queried and which typed FilterBasedResultEvent is published. The
 * result is published from a finally block, so listeners get a possibly empty list even when the
 * query fails, and the proxy is closed afterwards.
 */
#pragma warning disable 1591

using Microsoft.Practices.Composite.Events;
using Unity;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Utility;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.Labware;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.CoreApp.Configuration.Events;
using DraviTec.CoreApp.Configuration.Resources;
using DraviTec.CoreApp.Configuration.Utility;
using DraviTec.CoreApp.Infrastructure.Utility;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Linq;

namespace DraviTec.CoreApp.Configuration.Dialogs.LabwareManager.SubDialogs
{
  public class LabwareManagerFilterOptionsViewModel : ViewModelBase, ILabwareManagerFilterOptionsViewModel, IViewModel
  {
    /// <summary>
    /// Lists the user can pick from, each headed by an "All" entry once Initialize has run.
    /// </summary>
    private LabwareManagerFilterValues _filterCriteria;
    /// <summary>
    /// The current selection sent to the proxy. ResetFilterOption changes its properties in place
    /// rather than replacing the object.
    /// </summary>
    private LabwareManagerFilterOption _filterOption;
    private IEventAggregator _eventAggregator;
    /// <summary>
    /// This field and the next are resolved anew on each apply. The helpers and HandleWcfException
    /// read them, so they are null until ApplyFilterCommandExecute has run.
    /// </summary>
    private IErrorDialogViewModel _errorDialogViewModel;
    private IInformationDialogViewModel _informationDialogViewModel;

    public LabwareManagerFilterOptionsViewModel(IUnityContainer container)
      : base(container)
    {
      this._filterCriteria = new LabwareManagerFilterValues();
      this._filterOption = new LabwareManagerFilterOption();
      this.DisplayName = Utility.Constants.LabwareManagerFilterOptionsViewModel;
      this.CreateLocalCommands();
    }

    protected override void OnActivate()
    {
      base.OnActivate();
      this.GetLogger().Log((RalsatraLogLevel) 4, (RalsatraLogCategory) 2, new RalsatraMessage(Resources.LogMessages.MessageKeys.LabwareBrowser_OnActivate_msg, new object[]
      {
        this.DisplayName
      }));
    }

    protected override void OnDeactivate()
    {
      base.OnDeactivate();
      this.GetLogger().Log((RalsatraLogLevel) 4, (RalsatraLogCategory) 2, new RalsatraMessage(Resources.LogMessages.MessageKeys.LabwareBrowser_OnDeactivate_msg, new object[]
      {
        this.DisplayName
      }));
    }

    public LabwareManagerFilterValues FilterCriteria
    {
      get
      {
        return this._filterCriteria;
      }
      set
      {
        // Change notification is raised only when a different value is assigned.
        if (this._filterCriteria != value)
        {
          this._filterCriteria = value;
          this.OnPropertyChanged(nameof (FilterCriteria));
        }
      }
    }

    public LabwareManagerFilterOption FilterOption
    {
      get
      {
        return this._filterOption;
      }
      set
      {
        if (this._filterOption != value)
        {
          this._filterOption = value;
          this.OnPropertyChanged(nameof (FilterOption));
        }
      }
    }

    public string StepLabel { get; set; }

    public RalsatraCommand ResetFilterCommand { get; private set; }

    public RalsatraCommand ApplyFilterCommand { get; private set; }

    /// <summary>
    /// Snapshot of the selection taken after a query that did not throw. It is a deep clone, so
    /// later edits to FilterOption leave it unchanged.
    /// </summary>
    public LabwareManagerFilterOption PreviousFilterOption { get; private set; }

    /// <summary>
    /// Builds the criteria lists with the sentinel entries first. For example, core-engine
    /// categories [A, B] become [All(-1), A, B], and the reset that follows selects id -1, which is
    /// the All entry.
    /// </summary>
    public void Initialize(LabwareManagerFilterValues filterCriteriaValueFromCoreEngine, string stepLabel)
    {
      this.StepLabel = stepLabel;
      LabwareManagerFilterValues managerFilterValues = new LabwareManagerFilterValues();
      managerFilterValues.Category.Add(new Category()
      {
        Id = -1,
        Name = Labels.All_lbl
      });
      managerFilterValues.Manufacturer.Add(new Manufacturer()
      {
        ManufacturerId = -1,
        Name = Labels.All_lbl
      });
      managerFilterValues.Socket.Add(new Socket()
      {
        Id = -1,
        Name = Labels.All_lbl
      });
      // The core-engine entries are appended after the sentinel, so "All" stays the first item in
      // each list.
      managerFilterValues.Category.AddRange(filterCriteriaValueFromCoreEngine.Category);
      managerFilterValues.Manufacturer.AddRange(filterCriteriaValueFromCoreEngine.Manufacturer);
      managerFilterValues.Socket.AddRange(filterCriteriaValueFromCoreEngine.Socket);
      this.FilterCriteria = managerFilterValues;
      // Runs after FilterCriteria is replaced, so the selected ids point at the newly added All
      // entries.
      this.ResetFilterOption();
    }

    private void ResetFilterOption()
    {
      this.FilterOption.CategoryId = -1;
      this.FilterOption.ManufacturerId = -1;
      this.FilterOption.InstrumentId = -1;
      this.FilterOption.SocketName = Labels.All_lbl;
      this.FilterOption.Name = string.Empty;
      this.FilterOption.PartNumber = string.Empty;
      this.FilterOption.TubeSize = TubeSize.None;
      // AvailableLabwareOnly is forced to true for every step except the adapter step. On the
      // adapter step it keeps whatever value it already had.
      if (this.StepLabel != Labels.AdapterName_lbl)
        this.FilterOption.AvailableLabwareOnly = true;
      // The properties were changed on the existing object, so the FilterOption setter never
      // fires; this raises the notification by hand.
      this.OnPropertyChanged(nameof (FilterOption));
    }

    private void CreateLocalCommands()
    {
      this.ResetFilterCommand = new RalsatraCommand(this, new Action<EmptyCommandArgument>(this.ResetFilterCommandExecute));
      this.ApplyFilterCommand = new RalsatraCommand(this, new Action<EmptyCommandArgument>(this.ApplyFilterCommandExecute));
    }

    public void ResetFilterCommandExecute(EmptyCommandArgument args)
    {
      this.ResetFilterOption();
    }

    /// <summary>
    /// The lists start out empty so that the finally block has something to publish if the query
    /// throws.
    /// </summary>
    public void ApplyFilterCommandExecute(EmptyCommandArgument args)
    {
      IList<Adapter> adapterList = new List<Adapter>();
      IList<Plate> plateList = new List<Plate>();
      IList<Tube> tubeList = new List<Tube>();
      // Resolution happens outside the try, so a failure here is not turned into a
      // connection-error dialog.
      this._errorDialogViewModel = this.Container.Resolve<IErrorDialogViewModel>();
      this._informationDialogViewModel = this.Container.Resolve<IInformationDialogViewModel>();
      ICoreEngineLabwareManagementProxy managementProxy = this.Container.Resolve<ICoreEngineLabwareManagementProxy>();
      try
      {
        using (new WaitCursorBlock())
        {
          // A single message instance is handed to whichever helper runs and is shown when the
          // result is empty.
          RalsatraMessage ralsatraMessage = new RalsatraMessage(Resources.Messages.MessageKeys.FilterResultsEmpty_msg, new object[0]);
          // StepLabel is compared against localized labels. If it matches none of them, no query
          // runs, yet PreviousFilterOption is still updated.
          if (this.StepLabel.Equals(Labels.AdapterName_lbl))
            adapterList = this.ApplyFilterAdapterHelper(adapterList, managementProxy, ralsatraMessage);
          else if (this.StepLabel.Equals(Labels.PlateName_lbl))
            plateList = this.ApplyFilterPlateHelper(plateList, managementProxy, ralsatraMessage);
          else if (this.StepLabel.Equals(Labels.TubeName_lbl))
            tubeList = this.ApplyFilterTubeFilter(tubeList, managementProxy, ralsatraMessage);
          // Reached only when the query did not throw, so a failed query leaves the earlier
          // snapshot in place.
          this.PreviousFilterOption = this.FilterOption.DeepClone();
        }
      }
      catch (EndpointNotFoundException ex)
      {
        // EndpointNotFoundException derives from CommunicationException, so this clause has to
        // come before the next one. All three handlers report the same connection-failed message.
        this.HandleWcfException(ex, new RalsatraMessage(Resources.ErrorMessages.MessageKeys.CoreEngine_Connection_Failed_msg, new object[0]));
      }
      catch (CommunicationException ex)
      {
        this.HandleWcfException(ex, new RalsatraMessage(Resources.ErrorMessages.MessageKeys.CoreEngine_Connection_Failed_msg, new object[0]));
      }
      catch (TimeoutException ex)
      {
        this.HandleWcfException(ex, new RalsatraMessage(Resources.ErrorMessages.MessageKeys.CoreEngine_Connection_Failed_msg, new object[0]));
      }
      finally
      {
        // Runs on success and after a handled WCF failure, so the result view is refreshed either
        // way; after a failure it receives an empty list.
        try
        {
          this._eventAggregator = this.Container.Resolve<IEventAggregator>();
          if (this.StepLabel.Equals(Labels.AdapterName_lbl))
          {
            FilterBasedResultEventArguments<Adapter> basedResultEventArguments = new FilterBasedResultEventArguments<Adapter>();
            // Only the adapter list is null-checked, because the adapter helper passes a null
            // proxy result straight through.
            if (adapterList != null)
              basedResultEventArguments.Result.AddRange(adapterList);
            this._eventAggregator.GetEvent<FilterBasedResultEvent<Adapter>>().Publish(basedResultEventArguments);
          }
          else if (this.StepLabel.Equals(Labels.PlateName_lbl))
          {
            FilterBasedResultEventArguments<Plate> basedResultEventArguments = new FilterBasedResultEventArguments<Plate>();
            basedResultEventArguments.Result.AddRange(plateList);
            this._eventAggregator.GetEvent<FilterBasedResultEvent<Plate>>().Publish(basedResultEventArguments);
          }
          else if (this.StepLabel.Equals(Labels.TubeName_lbl))
          {
            FilterBasedResultEventArguments<Tube> basedResultEventArguments = new FilterBasedResultEventArguments<Tube>();
            basedResultEventArguments.Result.AddRange(tubeList);
            this._eventAggregator.GetEvent<FilterBasedResultEvent<Tube>>().Publish(basedResultEventArguments);
          }
        }
        catch (NullReferenceException ex)
        {
          // A NullReferenceException during publishing is logged rather than rethrown, so the
          // connection below is still closed.
          this.GetLogger().Log((RalsatraLogCategory) 3, ex);
        }
        // The proxy is closed after the event is published, whatever the outcome of the query.
        this.CloseConnection(managementProxy);
      }
    }

    /// <summary>
    /// The incoming list is discarded and replaced by the proxy result. The tubes are sorted by
    /// name, and each tube's CompatibleAdapter collection is sorted by clearing it and re-adding
    /// the ordered items, so the tube keeps the same collection instance. For example, adapters [C,
    /// A] become [A, C].
    /// </summary>
    private IList<Tube> ApplyFilterTubeFilter(IList<Tube> tubeList, ICoreEngineLabwareManagementProxy instrumentConfigurationProxy, RalsatraMessage ralsatraMessage)
    {
      tubeList = instrumentConfigurationProxy.GetAllTubeForLabwareManager(this.FilterOption, true);
      if (tubeList.Count == 0)
      {
        // An empty result shows an information dialog and logs the same message, and the empty
        // list is still returned for publishing.
        this._informationDialogViewModel.ShowInformation(ralsatraMessage, Labels.InformationDialog_HeaderName_lbl);
        this.GetLogger().Log((RalsatraLogLevel) 4, (RalsatraLogCategory) 1, ralsatraMessage);
      }
      else
      {
        tubeList = tubeList.OrderBy(tube => tube.Name).ToList();
        foreach (Tube tube in tubeList)
        {
          IList<Adapter> source = tube.CompatibleAdapter.OrderBy(adapter => adapter.Name).ToList();
          tube.CompatibleAdapter.Clear();
          foreach (Adapter adapter in source)
            tube.CompatibleAdapter.Add(adapter);
        }
      }
      return tubeList;
    }

    /// <summary>
    /// Works like the tube helper: plates are sorted by name and each plate's compatible adapters
    /// are re-sorted in place.
    /// </summary>
    private IList<Plate> ApplyFilterPlateHelper(IList<Plate> plateList, ICoreEngineLabwareManagementProxy instrumentConfigurationProxy, RalsatraMessage ralsatraMessage)
    {
      plateList = instrumentConfigurationProxy.GetAllPlateForLabwareManager(this.FilterOption, true);
      if (plateList.Count == 0)
      {
        this._informationDialogViewModel.ShowInformation(ralsatraMessage, Labels.InformationDialog_HeaderName_lbl);
        this.GetLogger().Log((RalsatraLogLevel) 4, (RalsatraLogCategory) 1, ralsatraMessage);
      }
      else
      {
        plateList = plateList.OrderBy(plate => plate.Name).ToList();
        foreach (Plate plate in plateList)
        {
          IList<Adapter> source = plate.CompatibleAdapter.OrderBy(adapter => adapter.Name).ToList();
          plate.CompatibleAdapter.Clear();
          foreach (Adapter adapter in source)
            plate.CompatibleAdapter.Add(adapter);
        }
      }
      return plateList;
    }

    /// <summary>
    /// Adapters have no nested collection to re-sort. A null result from the proxy skips both the
    /// dialog and the sorting and is returned as null.
    /// </summary>
    private IList<Adapter> ApplyFilterAdapterHelper(IList<Adapter> adapterList, ICoreEngineLabwareManagementProxy instrumentConfigurationProxy, RalsatraMessage ralsatraMessage)
    {
      adapterList = instrumentConfigurationProxy.GetAllAdapterForLabwareManager(this.FilterOption);
      if (adapterList != null)
      {
        if (adapterList.Count == 0)
        {
          this._informationDialogViewModel.ShowInformation(ralsatraMessage, Labels.InformationDialog_HeaderName_lbl);
          this.GetLogger().Log((RalsatraLogLevel) 4, (RalsatraLogCategory) 1, ralsatraMessage);
        }
        else
        {
          adapterList = adapterList.OrderBy(adapter => adapter.Name).ToList();
        }
      }
      return adapterList;
    }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "DV: The behavior is same for all exception types.")]
    private void CloseConnection(ICommunicationObject proxy)
    {
      // A null proxy is ignored, so no close is attempted.
      if (proxy == null)
        return;
      ProxyCloseConnection.CloseConnection(proxy, this.GetLogger());
    }

    /// <summary>
    /// Logs the exception, shows the error dialog with the given message, then logs that message,
    /// in that order.
    /// </summary>
    private void HandleWcfException(Exception ex, RalsatraMessage errorMessage)
    {
      this.GetLogger().Log((RalsatraLogCategory) 3, ex);
      this._errorDialogViewModel.ShowError(errorMessage, Labels.ErrorDialog_HeaderName_lbl);
      this.GetLogger().Log((RalsatraLogLevel) 2, (RalsatraLogCategory) 2, errorMessage);
    }

    /// <summary>
    /// Adds nothing to the base re-evaluation of the commands' can-execute state.
    /// </summary>
    protected override void ReevaluateCommandsCanExecute()
    {
      base.ReevaluateCommandsCanExecute();
    }
  }
}
