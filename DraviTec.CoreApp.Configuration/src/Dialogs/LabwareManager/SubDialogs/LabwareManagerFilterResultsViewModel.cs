/*
 * Lets the user pick labware from filter results and keep the list of labware marked as available,
 * for an adapter, plate or tube step chosen by StepLabel. Results is filled from
 * FilterBasedResultEvent<T>. Add turns the selected result into a LabwareAvailability entry in
 * AvailableResult, and Delete removes one. Each change to that collection, or to an entry's
 * IsCurrentlyAvailable, reruns validation and publishes PageValidationChangedEvent, and each add,
 * delete or toggle is recorded once per LabwareId in LabwareToBeSaved. StepLabel must be set,
 * normally by Initialize, before AvailableResult changes, because validation, Delete and the
 * enable rules all read it; Initialize also takes the deep-cloned snapshot that ResetLastSaveData
 * restores.
 */
using Microsoft.Practices.Composite.Events;
using Unity;
using Unity.Resolution;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Utility;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using DraviTec.CoreApp.Configuration.Dialogs.LabwareManager.SubDialogs.LabwareFilterResults;
using DraviTec.CoreApp.Configuration.Events;
using DraviTec.CoreApp.Infrastructure.Utility;
using DraviTec.CoreApp.Configuration.Utility;
using DraviTec.Common.ObjectModel.Labware;
using DraviTec.Common.ObjectModel.Worktable;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using DraviTec.CoreApp.Configuration.Resources;
using System.Globalization;
using System;
using System.Configuration;
using System.Collections.Specialized;

namespace DraviTec.CoreApp.Configuration.Dialogs.LabwareManager.SubDialogs
{
    /// <summary>
    /// Manages the filter results and the available labware of the labware manager
    /// </summary>
    /// <typeparam name="T">Specifies the type of labware shown in the results</typeparam>
    public class LabwareManagerFilterResultsViewModel<T> : ViewModelBase, ILabwareManagerFilterResultsViewModel<T>
    {
        #region Private Fields

        /// <summary>
        /// Live list bound to the view; its CollectionChanged handler validates the page, and every
        /// entry in it is meant to carry exactly one Labware_PropertyChanged subscription.
        /// </summary>
        private RalsatraObservableCollection<LabwareAvailability> availableResult;

        /// <summary>
        /// Snapshot of the last initialized or saved state; ResetLastSaveData clones from it, so
        /// editing the live entries does not alter it.
        /// </summary>
        private RalsatraObservableCollection<LabwareAvailability> intialAvailableResult;

        private IEventAggregator eventAggregator;

        private IUnityContainer unityContainer;

        /// <summary>
        /// Pending changes, at most one entry per LabwareId, maintained by UpdateLabwareToBeSaved.
        /// </summary>
        private RalsatraObservableCollection<LabwareAvailability> labwareToBeSaved;

        /// <summary>
        /// Compared against the adapter, plate and tube labels to pick the enable and validation
        /// rules; no other value matches any branch.
        /// </summary>
        private string stepLabel;

        private string errorMessage;

        /// <summary>
        /// Names of the plates and tubes compatible with the selected adapter, rebuilt by
        /// SetLabwaresForAdapter on each selection change.
        /// </summary>
        private RalsatraObservableList<string> labwaresForAdapter;

        #endregion Private Fields

        #region Public Properties for UI

        #region LabwaresForAdapter

        /// <summary>
        /// Exposed through the read-only interface type while the class keeps the concrete list.
        /// </summary>
        public IRalsatraObservableList<string> LabwaresForAdapter { get { return this.labwaresForAdapter; } }

        #endregion LabwaresForAdapter

        #region ErrorMessage

        public string ErrorMessage { get { return this.errorMessage; }
            // Raises change notification only when the text really differs, so repeated validation
            // passes with the same result do not refresh the view.
            set { if (this.errorMessage != value) { this.errorMessage = value; OnPropertyChanged("ErrorMessage"); } } }

        #endregion ErrorMessage

        #region LabwareToBeSaved

        /// <summary>
        /// Gets the LabwareToBeSaved
        /// </summary>
        public RalsatraObservableCollection<LabwareAvailability> LabwareToBeSaved { get { return this.labwareToBeSaved; } }

        #endregion LabwareToBeSaved

        #region AvailableResult

        /// <summary>
        /// Gets the AvailableResult
        /// </summary>
        public RalsatraObservableCollection<LabwareAvailability> AvailableResult { get { return this.availableResult; } }
        #endregion AvailableResult

        #region AddCommand

        /// <summary>
        /// Gets or sets the command to Add 
        /// </summary>
        public RalsatraCommand AddCommand { get; private set; }

        #endregion AddCommand

        #region DeleteCommand

        /// <summary>
        /// Gets or sets the command to Delete
        /// </summary>
        public RalsatraParameterCommand<LabwareAvailability> DeleteCommand { get; private set; }

        #endregion DeleteCommand

        #region Results

        /// <summary>
        /// Replaced as a whole by UpdateView each time a filter result event arrives.
        /// </summary>
        private RalsatraObservableCollection<T> results;

        /// <summary>
        /// Gets the Results
        /// </summary>
        public RalsatraObservableCollection<T> Results { get { return this.results; } }

        #endregion Results

        #region SelectedResult

        private T selectedResult;

        /// <summary>
        /// Gets or sets the SelectedResult
        /// </summary>
        public T SelectedResult
        {
            get { return this.selectedResult; }
            // A new selection changes whether Add is allowed (IsAddVisible) and which adapter
            // names are listed, so both are refreshed here after the notification.
            set { if (!EqualityComparer<T>.Default.Equals(this.selectedResult, value)) { this.selectedResult = value; this.OnPropertyChanged("SelectedResult"); ReevaluateCommandsCanExecute(); SetLabwaresForAdapter(); } }
        }

        #endregion SelectedResult

        #region StepLabel

        /// <summary>
        /// Gets or sets the StepLabel
        /// </summary>
        public string StepLabel
        {
            get { return this.stepLabel; }
            // Setting the same label again raises no notification.
            set { if (this.stepLabel != value) { this.stepLabel = value; this.OnPropertyChanged("StepLabel"); } }
        }

        #endregion StepLabel

        #endregion Public Properties for UI

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the LabwareManagerFilterResultsViewModel class
        /// </summary>
        /// <param name="container">Specifies the UnityContainer</param>
        /// <param name="eventAggregator">Specifies the IEventAggregator</param>
        public LabwareManagerFilterResultsViewModel(IUnityContainer container, IEventAggregator eventAggregator)
            : base(container)
        {
            // The container is kept so Add can resolve an information dialog on demand.
            this.eventAggregator = eventAggregator;
            this.unityContainer = container;
            // Commands are created before the collections; their CanExecute reads SelectedResult
            // and AvailableResult only when queried.
            CreateLocalCommands();
            this.DisplayName = Constants.LabwareManagerFilterResultsViewModel;
            this.labwaresForAdapter = new RalsatraObservableList<string>();
            this.results = new RalsatraObservableCollection<T>();
            this.labwareToBeSaved = new RalsatraObservableCollection<LabwareAvailability>();
            this.availableResult = new RalsatraObservableCollection<LabwareAvailability>();
            this.intialAvailableResult = new RalsatraObservableCollection<LabwareAvailability>();
            // Hooked once here and unhooked in OnRelease; every add, remove or clear on
            // AvailableResult triggers validation.
            this.availableResult.CollectionChanged += AvailableResult_CollectionChanged;
            // Filter results of type T are pushed in by event rather than requested by this class.
            this.eventAggregator.GetEvent<FilterBasedResultEvent<T>>().Subscribe(UpdateView);
        }
        #endregion

        #region Override Methods

        /// <summary>
        /// Represents the  Activated call , Logs DisplayName 
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();
            this.GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UI,
                new RalsatraMessage(Resources.LogMessages.MessageKeys.LabwareBrowser_OnActivate_msg, DisplayName));
        }

        /// <summary>
        /// Represents the  Deactivate call , Logs DisplayName 
        /// </summary>
        protected override void OnDeactivate()
        {
            base.OnDeactivate();
            this.GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UI,
                new RalsatraMessage(Resources.LogMessages.MessageKeys.LabwareBrowser_OnDeactivate_msg, DisplayName));
        }

        /// <summary>
        /// Called when the ViewModel is removed from WorkSpace
        /// </summary>
        protected override void OnRelease()
        {
            base.OnRelease();
            // Undoes the two subscriptions made in the constructor, so a released instance no
            // longer validates or receives results.
            this.AvailableResult.CollectionChanged -= AvailableResult_CollectionChanged;
            this.eventAggregator.GetEvent<FilterBasedResultEvent<T>>().Unsubscribe(UpdateView);
        }

        #endregion

        #region Private Action

        private void SetLabwaresForAdapter()
        {
            // Cleared on every selection change, so a plate or tube selection leaves the list
            // empty.
            this.LabwaresForAdapter.Clear();
            if (this.SelectedResult is Adapter)
            {
                foreach (Plate plate in this.AsAdapter(SelectedResult).CompatiblePlates)
                {
                    this.LabwaresForAdapter.Add(plate.Name);
                }
                foreach (Tube tube in this.AsAdapter(SelectedResult).CompatibleTubes)
                {
                    this.LabwaresForAdapter.Add(tube.Name);
                }
                // Names are gathered unsorted, then written back in order so the observable list
                // shows them sorted; duplicates are kept. For example, plates "P2" and "P1" plus
                // tube "T0" end as "P1", "P2", "T0".
                List<string> sortedNames = this.LabwaresForAdapter.OrderBy(x => x).ToList();
                this.LabwaresForAdapter.Clear();
                foreach (string name in sortedNames)
                {
                    this.LabwaresForAdapter.Add(name);
                }
            }
        }

        /// <summary>
        /// This function is called when AvailableResult is changed
        /// </summary>
        /// <param name="sender">Sender of the collection changed event</param>
        /// <param name="e">parameters of collection changed</param>
        private void AvailableResult_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Starts with no error; only the adapter and tube steps can set one, so the plate step
            // and any other label always publish a valid page.
            this.ErrorMessage = null;
            // Needs a non-null StepLabel, since Equals is called on it; this is why Initialize
            // sets the label before touching the collection.
            if (this.StepLabel.Equals(Labels.AdapterName_lbl))
            {
                // Flags record whether any entry in the list offers an M1 or an R1 socket. For
                // example, adapter A with socket M1 and adapter B with socket R1 set both flags,
                // and removing B leaves only m1sect set.
                bool m1sect = false;
                bool r1sect = false;
                foreach (LabwareAvailability labware in this.AvailableResult)
                {
                    foreach (Socket socket in labware.CompatibleSockets)
                    {
                        if (socket.Name.Equals(SocketNames.M1))
                        {
                            m1sect = true;
                        }
                        else if (socket.Name.Equals(SocketNames.R1))
                        {
                            r1sect = true;
                        }
                    }
                }
                // The "InstrumentType" app setting must be present. DraviTec needs an M1 and an
                // R1 socket across all adapters, and one adapter covering M1 with another covering
                // R1 is enough. QIAcubeHT needs only R1. Any other instrument type never produces
                // an adapter error.
                if (ConfigurationManager.AppSettings["InstrumentType"].Equals(InstrumentType.DraviTec.ToString()) && !(m1sect && r1sect))
                {
                    this.ErrorMessage = Messages.QGAdapterNotAvailable_msg;
                }
                else if (ConfigurationManager.AppSettings["InstrumentType"].Equals(InstrumentType.QIAcubeHT.ToString()))
                {
                    if (!r1sect)
                    {
                        this.ErrorMessage = Messages.QCHTAdapterNotAvailable_msg;
                    }
                }
            }
            else if (this.StepLabel.Equals(Labels.TubeName_lbl))
            {
                // True once any entry is currently available; an empty list leaves it false and
                // produces the error.
                bool flag = false;
                foreach (LabwareAvailability labware in this.AvailableResult)
                {
                    if (labware.IsCurrentlyAvailable)
                    {
                        flag = true;
                        break;
                    }
                }
                if (!flag)
                {
                    // The message is built from the step label in lower case, using the current
                    // culture.
                    this.ErrorMessage = StringFormatter.Format(CultureInfo.CurrentCulture, Messages.LabwareNotAvailable_msg, this.StepLabel.ToLower(CultureInfo.CurrentCulture));
                }
            }

            // Published after every run, so listeners always get the latest validity, even when it
            // did not change.
            if (string.IsNullOrEmpty(this.ErrorMessage))
            {
                this.eventAggregator.GetEvent<PageValidationChangedEvent>().Publish(new PageValidationChangedEventArgument() { IsPageValid = true });
            }
            else
            {
                this.eventAggregator.GetEvent<PageValidationChangedEvent>().Publish(new PageValidationChangedEventArgument() { IsPageValid = false });
            }
        }

        /// <summary>
        /// Each helper returns null when the value is not of that labware type, so callers check
        /// the type with "is" first.
        /// </summary>
        private Tube AsTube(T tube)
        {
            return tube as Tube;
        }

        private Adapter AsAdapter(T adapter)
        {
            return adapter as Adapter;
        }

        private Plate AsPlate(T plate)
        {
            return plate as Plate;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Initialize 
        /// </summary>
        /// <param name="labwareAvailableList">Specifies the available labware</param>
        /// <param name="stepName">Specifies the label of the current step</param>
        public void Initialize(IList<LabwareAvailability> labwareAvailableList, string stepName)
        {
            //Clearing the list
            this.StepLabel = stepName;
            // StepLabel is already set at this point, so the validation fired by the clears below
            // uses the new step's rules.
            this.Results.Clear();
            this.LabwareToBeSaved.Clear();
            // Handlers are detached before clearing so entries no longer in the list stop calling
            // back into this instance.
            foreach (LabwareAvailability labware in this.AvailableResult)
            {
                labware.PropertyChanged -= Labware_PropertyChanged;
            }
            this.AvailableResult.Clear();
            this.UpdateAvailableResult(labwareAvailableList);
            this.intialAvailableResult.Clear();
            foreach (LabwareAvailability labware in this.AvailableResult)
            {
                // Deep clones keep the snapshot independent of the live entries that the user
                // toggles afterwards.
                this.intialAvailableResult.Add((LabwareAvailability)labware.DeepClone());
            }
        }

        /// <summary>
        /// This function adds the available labware to the corresponding group
        /// </summary>
        /// <param name="list">Specifies the list to be added</param>
        private void UpdateAvailableResult(IList<LabwareAvailability> list)
        {
            foreach (LabwareAvailability availableLabware in list)
            {
                // Entries default to disabled; a step label that matches none of the branches
                // leaves every entry disabled.
                availableLabware.IsEnable = false;
                if (this.StepLabel.Equals(Labels.AdapterName_lbl))
                {
                    availableLabware.IsEnable = true;
                }
                else if (this.StepLabel.Equals(Labels.PlateName_lbl))
                {
                    // A plate that needs no adapter is always enabled; one that needs an adapter
                    // is enabled only if at least one compatible adapter is available. For
                    // example, NeedsAdapter true with adapters {available false, available true}
                    // gives true, and an empty adapter list gives false.
                    availableLabware.IsEnable = availableLabware.NeedsAdapter == true ? availableLabware.CompatibleAdapter.Any(s => s.IsAvailable == true) : true;
                }
                else if (this.StepLabel.Equals(Labels.TubeName_lbl))
                {
                    // Tubes are enabled only when a compatible adapter is available, whatever
                    // NeedsAdapter says.
                    availableLabware.IsEnable = availableLabware.CompatibleAdapter.Any(s => s.IsAvailable == true);
                }
                // Removing before adding keeps a single subscription even if the entry was already
                // hooked; the handler is attached after Add, so this Add's validation pass runs
                // before the entry reports its own property changes.
                availableLabware.PropertyChanged -= Labware_PropertyChanged;
                this.AvailableResult.Add(availableLabware);
                availableLabware.PropertyChanged += Labware_PropertyChanged;
            }
        }

        /// <summary>
        /// Occurs when one of the property values of an object changes.
        /// </summary>
        /// <param name="sender">The object on which the property value changed.</param>
        /// <param name="e">Describes the property that was changed.</param>
        private void Labware_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            string propertyName = e.PropertyName;
            // Only a change of IsCurrentlyAvailable matters; the name is taken from the property
            // expression rather than typed as a string.
            if (propertyName == PropertyHelper.GetPropertyName<LabwareAvailability>(x => x.IsCurrentlyAvailable))
            {
                // Validation ignores its arguments, so it is called with nulls to recheck the page
                // after the toggle.
                this.AvailableResult_CollectionChanged(null, null);
                LabwareAvailability labware = sender as LabwareAvailability;
                // Records the toggle as still available, carrying the entry's new current state;
                // sender is expected to be a LabwareAvailability.
                this.UpdateLabwareToBeSaved(labware.LabwareId, true, labware.IsCurrentlyAvailable);
            }
        }

        /// <summary>
        /// Rebind LastSaved data
        /// </summary>
        /// <param name="savedLabwares">Labwares saved in DB</param>
        public void RebindLastSavedData(IList<LabwareAvailability> savedLabwares)
        {
            // Unlike Initialize, the saved entries are stored as given, without cloning;
            // ResetLastSaveData clones them on each reset.
            this.intialAvailableResult.Clear();
            foreach (var labware in savedLabwares)
            {
                this.intialAvailableResult.Add(labware);
            }
        }

        /// <summary>
        /// This function is called when filter based results are obtained 
        /// </summary>
        /// <param name="args">Specifies the FilterBasedResultEventArgument</param>
        private void UpdateView(FilterBasedResultEventArguments<T> args)
        {
            // The list is replaced rather than merged; SelectedResult is not touched here.
            this.Results.Clear();
            this.Results.AddRange(args.Result);
        }

        /// <summary>
        /// Resets the properties of the view model to the last save
        /// </summary>
        public void ResetLastSaveData()
        {
            // Detaches every live entry before clearing, as in Initialize, so stale entries stop
            // reporting changes.
            foreach (LabwareAvailability labware in this.AvailableResult)
            {
                labware.PropertyChanged -= Labware_PropertyChanged;
            }
            this.AvailableResult.Clear();
            // Pending changes are dropped because the view returns to the snapshot state.
            this.LabwareToBeSaved.Clear();
            List<LabwareAvailability> validLabwares = new List<LabwareAvailability>();
            foreach (var mItem in this.intialAvailableResult)
            {
                // Clones again so the snapshot stays reusable for later resets.
                validLabwares.Add((LabwareAvailability)mItem.DeepClone());
            }

            this.UpdateAvailableResult(validLabwares);
            // The restored list may now contain or lack the selected item, so Add must be
            // re-queried.
            this.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Added to check whether Add button has to be enabled or not 
        /// </summary>
        /// <returns>True if the selected labware is not yet in the available list</returns>
        private bool IsAddVisible()
        {
            // Add is allowed only when the selected result's id is not already in AvailableResult;
            // a selection of any type other than Adapter, Plate or Tube never enables it.
            if (this.SelectedResult == null)
            {
                return false;
            }
            if (this.SelectedResult is Adapter)
            {
                return !this.AvailableResult.Any(s => s.LabwareId.Equals(this.AsAdapter(SelectedResult).AdapterId));
            }
            else if (this.SelectedResult is Plate)
            {
                return !this.AvailableResult.Any(s => s.LabwareId.Equals(this.AsPlate(SelectedResult).PlateId));
            }
            else if (this.SelectedResult is Tube)
            {
                return !this.AvailableResult.Any(s => s.LabwareId.Equals(this.AsTube(SelectedResult).TubeId));
            }
            return false;
        }

        /// <summary>
        /// Updates list of labwares which are modified by the user
        /// </summary>
        /// <param name="id">Specifies the LabwareId</param>
        /// <param name="available">Specifies if editable</param>
        /// <param name="currentlyAvailable">Specifies if not editable</param>
        private void UpdateLabwareToBeSaved(string id, bool available, bool currentlyAvailable)
        {
            // Keeps one entry per id: the first change adds it and later changes overwrite it. For
            // example, adding tube X records (X, true, adapter state), and deleting X later turns
            // that entry into (X, false, false).
            if (!this.LabwareToBeSaved.Any(s => s.LabwareId.Equals(id)))
            {
                this.LabwareToBeSaved.Add(new LabwareAvailability() { LabwareId = id, IsAvailable = available, IsCurrentlyAvailable = currentlyAvailable });
            }
            else
            {
                foreach (LabwareAvailability labware in this.LabwareToBeSaved)
                {
                    if (labware.LabwareId.Equals(id))
                    {
                        labware.IsAvailable = available;
                        labware.IsCurrentlyAvailable = currentlyAvailable;
                    }
                }
            }
        }

        #endregion

        #region Command

        /// <summary>
        /// This function creates local commands
        /// </summary>
        private void CreateLocalCommands()
        {
            this.AddCommand = new RalsatraCommand(this, AddCommandExecute, AddCommandCanExecute);
            this.DeleteCommand = new RalsatraParameterCommand<LabwareAvailability>(this, DeleteCommandExecute);
        }

        /// <summary>
        /// This function gets called upon selection of Add command
        /// </summary>
        /// <param name="args">Represents a single object argument for command binding</param>
        private void AddCommandExecute(EmptyCommandArgument args)
        {
            // Built once and logged by both the plate and the tube branches below.
            RalsatraMessage message = new RalsatraMessage(Messages.MessageKeys.CompatibleAdapterNotAvailable);
            if (this.SelectedResult is Plate)
            {
                // Same rule as in UpdateAvailableResult: a plate without NeedsAdapter counts as
                // having an adapter.
                bool isAdapterAvailable = this.AsPlate(SelectedResult).NeedsAdapter == true ? this.AsPlate(SelectedResult).CompatibleAdapter.Any(s => s.IsAvailable == true) : true;
                if (!isAdapterAvailable)
                {
                    // The user is informed, but the plate is still added, marked not currently
                    // available and disabled.
                    unityContainer.Resolve<IInformationDialogViewModel>(new ResolverOverride[] { }).ShowInformation(message, Labels.InformationDialog_HeaderName_lbl);
                    this.GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.Application, message);
                }

                LabwareAvailability newPlate = new LabwareAvailability()
                {
                    LabwareId = AsPlate(SelectedResult).PlateId,
                    IsAvailable = true,
                    LabwareName = AsPlate(SelectedResult).Name,
                    IsCurrentlyAvailable = isAdapterAvailable,
                    IsEnable = isAdapterAvailable,
                    NeedsAdapter = this.AsPlate(SelectedResult).NeedsAdapter
                };
                // Compatible adapters are copied so later enable checks on this entry can see
                // adapter availability.
                newPlate.CompatibleAdapter.AddRange(AsPlate(SelectedResult).CompatibleAdapter);
                // Attaching after Add means the initializer's property assignments do not reach
                // Labware_PropertyChanged, so the change is recorded explicitly just below.
                newPlate.PropertyChanged -= Labware_PropertyChanged;
                this.AvailableResult.Add(newPlate);
                newPlate.PropertyChanged += Labware_PropertyChanged;
                this.UpdateLabwareToBeSaved(AsPlate(SelectedResult).PlateId, true, isAdapterAvailable);
            }
            else if (this.SelectedResult is Tube)
            {
                // Tubes always need an adapter here; an empty adapter list counts as none
                // available.
                bool isAdapterAvailable = this.AsTube(SelectedResult).CompatibleAdapter.Any(s=>s.IsAvailable == true);
                if (!isAdapterAvailable)
                {
                    unityContainer.Resolve<IInformationDialogViewModel>(new ResolverOverride[] { }).ShowInformation(new RalsatraMessage(Messages.MessageKeys.CompatibleAdapterNotAvailable), Labels.InformationDialog_HeaderName_lbl);
                    this.GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.Application, message);
                }

                LabwareAvailability newTube = new LabwareAvailability()
                {
                    LabwareId = AsTube(SelectedResult).TubeId,
                    IsAvailable = true,
                    LabwareName = AsTube(SelectedResult).Name,
                    IsCurrentlyAvailable = isAdapterAvailable,
                    IsEnable = isAdapterAvailable
                };
                newTube.CompatibleAdapter.AddRange(AsTube(SelectedResult).CompatibleAdapter);
                newTube.PropertyChanged -= Labware_PropertyChanged;
                this.AvailableResult.Add(newTube);
                newTube.PropertyChanged += Labware_PropertyChanged;
                this.UpdateLabwareToBeSaved(AsTube(SelectedResult).TubeId, true, isAdapterAvailable);
            }
            else
            {
                // Anything that is neither a Plate nor a Tube is handled as an adapter;
                // IsAddVisible enables Add for such a selection only when it is an Adapter.
                LabwareAvailability newAdapter = new LabwareAvailability()
                {
                    LabwareId = AsAdapter(SelectedResult).AdapterId,
                    IsAvailable = true,
                    LabwareName = AsAdapter(SelectedResult).Name,
                    IsCurrentlyAvailable = true,
                    IsEnable = true
                };
                // Sockets are copied because the adapter-step validation looks for M1 and R1 on
                // these entries.
                newAdapter.CompatibleSockets.AddRange(AsAdapter(SelectedResult).CompatibleSockets);
                newAdapter.PropertyChanged -= Labware_PropertyChanged;
                this.AvailableResult.Add(newAdapter);
                newAdapter.PropertyChanged += Labware_PropertyChanged;
                this.UpdateLabwareToBeSaved(AsAdapter(SelectedResult).AdapterId, true, true);
            }
            // The item just added now blocks another Add of the same selection.
            this.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// This function checks whether add command can be executed or not
        /// </summary>
        /// <param name="args">Represents a single object argument for command binding</param>
        /// <returns>True if execution is success</returns>
        private bool AddCommandCanExecute(EmptyCommandArgument args)
        {
            return this.IsAddVisible();
        }

        private void DeleteCommandExecute(LabwareAvailability selectedRow)
        {
            // Only the adapter step asks for confirmation; for the other steps the row is removed
            // at once.
            if (this.StepLabel.Equals(Labels.AdapterName_lbl))
            {
                MessageBoxResult result = this.Container.Resolve<IConfirmationDialogViewModel>(new ResolverOverride[] { }).
                    ShowConfirmation(new RalsatraMessage(Messages.MessageKeys.DeleteAdapter_msg), Labels.ConfirmationDialog_HeaderName_lbl);
                // Cancel aborts before anything is recorded or removed.
                if (result == MessageBoxResult.Cancel)
                {
                    return;
                }
            }
            // Records the removal as unavailable, then detaches the handler and removes the row,
            // which fires validation on the shortened list.
            this.UpdateLabwareToBeSaved(selectedRow.LabwareId, false, false);
            selectedRow.PropertyChanged -= Labware_PropertyChanged;
            this.AvailableResult.Remove(selectedRow);
            // After a removal the selected result may be addable again.
            this.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        ///  This function is called to re-evaluate command can execute state
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();
            // Both commands are refreshed so bound buttons re-query CanExecute after selection,
            // add, delete and reset.
            AddCommand.RaiseCanExecuteChanged();
            DeleteCommand.RaiseCanExecuteChanged();
        }
        #endregion
    }
}
