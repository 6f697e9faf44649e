/*
 * Builds the plate lists for the plate-selection wizard step from the labware service and restores
 * the user's earlier input and output selections by matching labware names. PopulatePlates drives
 * the work: it notes the current selections, clears the plate lists, calls FetchPlateResult to
 * fill labwaresFromService, then calls SelectInputPlate and SelectOutputplate to rebuild the
 * lists, and finally stores a clone in LoadedPlateSelectionTO. Service failures are logged and
 * shown in an error dialog, and the Controller's undo manager is then reactivated. DefineSamples
 * lets the user edit samples on a clone in a modal dialog and copies the result back only when the
 * user confirms with OK.
 */
namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.PlateSelection
{
  using Ralsatra.ApplicationFramework.Foundation.Logging;
  using Ralsatra.ApplicationFramework.Internationalization;
  using Ralsatra.ApplicationFramework.Presentation.Commands;
  using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
  using Ralsatra.ApplicationFramework.Presentation.Dialogs;
  using System;
  using System.Collections.Generic;
  using System.Diagnostics.CodeAnalysis;
  using System.Linq;
  using System.ServiceModel;
  using System.Windows;
  using Common.Infrastructure;
  using Common.ObjectModel.Instrument;
  using Common.ObjectModel.Worktable;
  using Comparer;
  using CoreApp.Infrastructure.Events;
  using CoreApp.Infrastructure.Utility;
  using Microsoft.Practices.Composite.Events;
  using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
  using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;
  using Resources;
  using static Resources.ErrorMessages;
  using TransferObjects;

  /// <summary>
  /// Class PlateSelectionViewModel - ViewModel responsible for processing the data.
  /// </summary>
  public partial class PlateSelectionViewModel : FlexiblePageViewModelBase, IPlateSelectionViewModel
  {
    /// <summary>
    /// Gets or sets the scan output plate file command.
    /// </summary>
    /// <value>
    /// The scan output plate file command.
    /// </value>
    public RalsatraCommand ScanOutputPlateFileCommand { get; private set; }

    /// <summary>
    /// Gets or sets the selected plate automatic define command.
    /// </summary>
    /// <value>
    /// The selected plate automatic define command.
    /// </value>
    public RalsatraCommand SelectedPlateAutoDefineCommand { get; private set; }

    /// <summary>
    /// Gets or sets the new input sample selected command.
    /// </summary>
    /// <value>
    /// The new input sample selected command.
    /// </value>
    public RalsatraCommand NewInputSampleSelectedCommand { get; private set; }

    /// <summary>
    /// Gets PlateSelectionTO to give this object to the user.
    /// </summary>
    /// <value>
    /// The plate selection to.
    /// </value>
    public PlateSelectionTO PlateSelectionTO
    {
      get
      {
        return plateSelectionTO;
      }
      set
      {
        // The handlers are moved only when the reference changes: the old object is unsubscribed
        // before it is replaced, so its property changes no longer reach this view model, and a
        // null value is stored without subscribing to anything.
        if (plateSelectionTO != value)
        {
          if (plateSelectionTO != null)
          {
            UnSubscribePlateSelectionTOPropertyChangedEvent();
          }

          plateSelectionTO = value;
          OnPropertyChanged(StringConstants.PlateSelectionChanged);
          if (plateSelectionTO != null)
          {
            SubscribePlateSelectionTOPropertyChangedEvent();
          }
        }
      }
    }

    /// <summary>
    /// Populates the plates.
    /// </summary>
    private void PopulatePlates()
    {
      if (IsInValidationLoad)
      {
        return; //// Dont need population in case of plate loading during validation of qcht. PRD component validation will do that
      }

      // The selections are read before the lists are cleared, because the old entries are removed
      // from InputPlate and OutputPlate. After that, only their LabwareName values are used.
      var selectedInputPlate = PlateSelectionTO.SelectedInputPlate;
      var selectedOutputPlate = PlateSelectionTO.SelectedOutputPlate;
      // The transfer object's samples are copied into the local SampleList here and copied back
      // after the rebuild, so they come through the plate refresh unchanged.
      SampleList.Clear();
      SampleList.AddRange(PlateSelectionTO.SampleList);

      PlateSelectionTO.InputPlate.Clear();
      PlateSelectionTO.OutputPlate.Clear();
      FetchPlateResult();

      selectedInputPlate = SelectInputPlate(selectedInputPlate);
      selectedOutputPlate = SelectOutputplate(selectedOutputPlate);

      PlateSelectionTO.SampleList.Clear();
      PlateSelectionTO.SampleList.AddRange(SampleList);
      // Selections are matched by name rather than by reference because the lists now hold new
      // objects. FirstOrDefault gives null when no entry has that name.
      PlateSelectionTO.SelectedInputPlate = PlateSelectionTO.InputPlate.Where(p => p.LabwareName == selectedInputPlate.LabwareName).FirstOrDefault();
      PlateSelectionTO.SelectedOutputPlate = PlateSelectionTO.OutputPlate.Where(p => p.LabwareName == selectedOutputPlate.LabwareName).FirstOrDefault();
      LoadedPlateSelectionTO = PlateSelectionTO.DeepCloneWithoutPersistenceInformation();
      IsLicenseDependentPopulationDone = true;
    }

    private void ResetPlates(CoreEngineStatusCheckEventArgs arguments)
    {
      if (IsInValidationLoad)
      {
        return; //// Dont need population in case of plate loading during validation of qcht. PRD component validation will do that
      }

      // When the core engine is not running, no plates are loaded; only the unavailability error
      // is shown.
      if (arguments.IsCoreEngineRunning)
      {
        PopulatePlates();

        // Three cases count as no real output plate: no object, no labware id, or the placeholder
        // label used as its name.
        if (PlateSelectionTO.SelectedOutputPlate == null || PlateSelectionTO.SelectedOutputPlate.LabwareId == null
          || PlateSelectionTO.SelectedOutputPlate.LabwareName == Labels.PlateSelection_SelectOutputPlate_lbl)
        {
          Controller.PopulateDefaultOutputPlate(PlateSelectionTO);

          // If the default plate chosen by the Controller is not in the list, it is inserted at
          // the top. This guarantees that the First call below finds an entry with that name.
          if (!PlateSelectionTO.OutputPlate.Any(p => p.LabwareName == PlateSelectionTO.SelectedOutputPlate.LabwareName))
          {
            PlateSelectionTO.OutputPlate.Insert(0, PlateSelectionTO.SelectedOutputPlate);
          }

          PlateSelectionTO.SelectedOutputPlate = PlateSelectionTO.OutputPlate.Where(p => p.LabwareName == PlateSelectionTO.SelectedOutputPlate.LabwareName).First();
          return;
        }
      }
      else
      {
        CoreEngineUnavailabilityError();
      }
    }

    // Selecting the defined input plate, or the default 96 well plate as input plate.
    private LabwareTO SelectInputPlate(LabwareTO selectedInputPlate)
    {
      // When no labware list is held, the service plates and the default plates are skipped. Only
      // the placeholder entries added below end up in the list.
      if (labwaresFromService != null)
      {
        // Labware without a shape is left out of the input plate choices.
        foreach (var labware in labwaresFromService.Where(p => p.Shape != null))
        {
          var labwareTO = new LabwareTO
          {
            LabwareId = labware.PlateId,
            LabwareName = labware.Name,
            DisplayName = labware.Name,
            Shape = labware.Shape,
            RalsatraMaterialNumber = labware.RalsatraMaterialNumber
          };

          labwareTO.Positions.AddRange(labware.Wells);
          // The plate's capacity is the smallest well capacity. For example, wells of 200, 150 and
          // 200 give a capacity of 150.
          labwareTO.Capacity = labware.Wells.Min(well => (double)well.Capacity);
          this.PlateSelectionTO.InputPlate.Add(labwareTO);
        }

        foreach (var plate in defaultPlates)
        {
          this.PlateSelectionTO.InputPlate.Add(plate);
        }
      }

      // A selection whose name is null is replaced by the empty 96-well entry, which is inserted
      // first if it is not already listed.
      if ((selectedInputPlate != null) && selectedInputPlate.LabwareName == null)
      {
        if (!this.PlateSelectionTO.InputPlate.Any(p => p.LabwareName == empty96WellPlate.LabwareName))
        {
          this.PlateSelectionTO.InputPlate.Insert(0, empty96WellPlate);
        }

        selectedInputPlate = this.PlateSelectionTO.InputPlate.Where(p => p.LabwareName == empty96WellPlate.LabwareName).First();
      }

      // A selected plate that the rebuilt list no longer contains is put back at index 0, so the
      // user's choice stays available.
      if (selectedInputPlate != null)
      {
        if (!this.PlateSelectionTO.InputPlate.Any(p => p.LabwareName == selectedInputPlate.LabwareName))
        {
          this.PlateSelectionTO.InputPlate.Insert(0, selectedInputPlate);
        }

        this.PlateSelectionTO.SelectedInputPlate = this.PlateSelectionTO.InputPlate.Where(p => p.LabwareName == selectedInputPlate.LabwareName).First();
      }
      else
      {
        // With no earlier selection, the empty 96-well plate becomes the first entry and is
        // returned as the selection.
        this.PlateSelectionTO.InputPlate.Insert(0, empty96WellPlate);
        selectedInputPlate = this.PlateSelectionTO.InputPlate[0];
      }

      // The empty plate is always added last, after every other entry.
      this.PlateSelectionTO.InputPlate.Insert(this.PlateSelectionTO.InputPlate.Count, emptyPlate);
      return selectedInputPlate;
    }

    /// <summary>
    /// Fetching the Result.
    /// </summary>
    private void FetchPlateResult()
    {
      // During a validation load the service is not called, and labwaresFromService keeps its
      // previous value.
      if (!IsInValidationLoad)
      {
        // This message is used only by the communication and timeout handlers. Endpoint-not-found
        // shows the core-engine-unavailable message instead.
        var resultMessage = new RalsatraMessage(MessageKeys.CoreEngine_Connection_Failed_msg);

        try
        {
          // If the call throws, labwaresFromService is not assigned and keeps whatever it held
          // before.
          labwaresFromService = ((ILabwareManagement)InstrumentConfigurationProxy).GetAllPlateForLabwareManager(ScenarioNameForLabware, false);
        }
        catch (EndpointNotFoundException endpointNotFoundException)
        {
          // EndpointNotFoundException derives from CommunicationException, so it must be caught
          // first; otherwise the general communication handler would take it.
          GetLogger().Log(RalsatraLogCategory.Service, endpointNotFoundException);
          CoreEngineUnavailabilityError();
        }
        catch (CommunicationException communicationException)
        {
          GetLogger().Log(RalsatraLogCategory.Service, communicationException);
          HandleWcfException(communicationException, resultMessage);
        }
        catch (TimeoutException timeoutException)
        {
          GetLogger().Log(RalsatraLogCategory.Service, timeoutException);
          HandleWcfException(timeoutException, resultMessage);
        }
        finally
        {
          // The proxy is closed and the field is cleared after every call, whether it succeeded or
          // failed, so the closed proxy is not left in the field.
          CloseConnection(InstrumentConfigurationProxy);
          instrumentConfigurationProxy = null;
        }
      }
    }

    /// <summary>
    /// Close the wcf connection.
    /// </summary>
    /// <param name="proxy">The Instrument configuration proxy.</param>
    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "DV: The behavior is same for all exception types.")]
    private void CloseConnection(ICommunicationObject proxy)
    {
      // A null proxy is ignored.
      if (proxy != null)
      {
        ProxyCloseConnection.CloseConnection(proxy, GetLogger());
      }
    }

    /// <summary>
    /// Handles the wcf exception.
    /// </summary>
    /// <param name="exeption">The exeption.</param>
    /// <param name="errorMessage">The error message.</param>
    private void HandleWcfException(Exception exeption, RalsatraMessage errorMessage)
    {
      // The exception is logged here under the Exception category, on top of the Service entry the
      // caller already wrote. The dialog is then shown, the message is logged, and the undo
      // manager is reactivated.
      GetLogger().Log(RalsatraLogCategory.Exception, exeption);
      this.Container.Resolve<IErrorDialogViewModel>().ShowError(errorMessage, Labels.ErrorDialog_HeaderName_lbl);
      GetLogger().Log(RalsatraLogLevel.Error, RalsatraLogCategory.Service, errorMessage);
      Controller.ActivateUndoManager();
    }

    private void CoreEngineUnavailabilityError()
    {
      // The same message key is logged and shown to the user, and the undo manager is then
      // reactivated, as in HandleWcfException.
      var errorDialog = this.Container.Resolve<IErrorDialogViewModel>();
      GetLogger().Log(RalsatraLogLevel.Error, RalsatraLogCategory.Service, new RalsatraMessage(MessageKeys.CoreEngineNotAvailable));
      errorDialog.ShowError(new RalsatraMessage(MessageKeys.CoreEngineNotAvailable), Messages.Error);
      Controller.ActivateUndoManager();
    }

    /// <summary>
    /// Define the samples for the samples on the Selected Input Plate.
    /// </summary>
    private void DefineSamples()
    {
      if (!IsInValidationLoad)
      {
        // The sample dialog view model is disposed when this block ends, whatever the dialog
        // result.
        using (var sampleDialogViewModel = Container.Resolve<ISampleDialogViewModel>())
        {
          // Before the dialog opens, the samples are reloaded from the Controller for the selected
          // input plate and their assignment information is filled in.
          PlateSelectionTO.SampleList.Clear();
          var samples = Controller.LoadSampleTOList(PlateSelectionTO.SelectedInputPlate);
          PlateSelectionTO.SampleList.AddRange(samples);
          Controller.PopulateAssignedSamplesInfo(PlateSelectionTO);
          LoadedPlateSelectionTO = PlateSelectionTO.DeepCloneWithoutPersistenceInformation();
          // Only the loaded copy is sorted with VerticalPositionComparer; PlateSelectionTO keeps
          // its original order.
          LoadedPlateSelectionTO.SampleList.Sort(new VerticalPositionComparer<SampleTO>());

          // The dialog edits a clone, so Cancel leaves PlateSelectionTO untouched.
          var plateSelectionTOClone = PlateSelectionTO.DeepCloneWithoutPersistenceInformation();
          var result = sampleDialogViewModel.ShowDialog(
            Labels.PlateSelection_CreateNewSample_TitleCreateNewSample_lbl, plateSelectionTOClone);
          if (result == MessageBoxResult.OK)
          {
            PlateSelectionTO.SampleList.Clear();
            PlateSelectionTO.SampleList.AddRange(
              plateSelectionTOClone.SampleList);

            PlateSelectionTO.CurrentSampleList.Clear();
            PlateSelectionTO.CurrentSampleList.AddRange(
              plateSelectionTOClone.CurrentSampleList);

            // On OK the changes are completed first, then saved through the Controller, and then
            // the sample list is refreshed.
            ChangeComplete();
            Controller.SaveOrUpdatePlateSelection(PlateSelectionTO);
            Controller.RefreshSampleList(PlateSelectionTO);
          }
        }

        // The undo manager is reactivated and validation runs whether the dialog ended with OK or
        // not.
        Controller.ActivateUndoManager();
        Validate();
      }
    }

#region Creating a local copy of Input Plate TO.
    /// <summary>
    /// Function to update contents of the Loaded Plate Selection TO.
    /// </summary>
    private void UpdateLoadedPlateSelectionTO()
    {
      // Select(p => p) passes the same sample objects along, so Controller.LoadedPlateSelectionTO
      // ends up holding the same sample instances as PlateSelectionTO. Nothing is changed when
      // PlateSelectionTO is null.
      if (this.PlateSelectionTO != null)
      {
        Controller.LoadedPlateSelectionTO.SampleList.Clear();
        Controller.LoadedPlateSelectionTO.SampleList.AddRange(this.PlateSelectionTO.SampleList.Select(p => p));
        Controller.LoadedPlateSelectionTO.CurrentSampleList.Clear();
        Controller.LoadedPlateSelectionTO.CurrentSampleList.AddRange(this.PlateSelectionTO.CurrentSampleList.Select(p => p));
      }
    }
#endregion Creating a local copy of Input Plate TO.
  }
}
