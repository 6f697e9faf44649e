/*
 * Keeps the worktable page's socket selection and tip-rack state in step with the core engine. A
 * socket property change either opens the view that matches the selected socket or, when a
 * socket's load state changes, pushes the selected socket's first tip rack to the run
 * configuration and to the engine. The engine call goes through a run-control proxy that is
 * resolved lazily. A change to the worktable's tip count first rebuilds a cached tip rack from the
 * changed positions, and the next engine update sends that rack in place of one built from the
 * socket. Connection failures are logged, shown in an error dialog and disable the view, which in
 * turn stops command re-evaluation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;
using System.ServiceModel;
using DraviTec.CoreApp.ObjectModel.DataType;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Model;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Utility;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
using DraviTec.CoreApp.Infrastructure;
using Ralsatra.ApplicationFramework.Internationalization;
using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using DraviTec.CoreApp.Infrastructure.Utility;
using DraviTec.QCHTAppPlugins.QIACubeHT.Services;
using Ralsatra.ApplicationFramework.Foundation.Utility;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable
{
    /// <summary>
    /// View model for WorkTable Page.
    /// </summary>
    public partial class WorkTableViewModel : FlexiblePageViewModelBase, IWorkTableViewModel
    {
        /// <summary>
        /// Gets the cE run control proxy.
        /// </summary>
        private ICoreEngineRunControlProxy CoreEngineRunControlProxy
        {
            // Resolved from the container on first access and cached in the field;
            // UpdateTipsInCoreEngine clears the field after each call, so the next access resolves
            // a new proxy.
            get
            {
                if (this._coreEngineRunControlProxy == null)
                {
                    this._coreEngineRunControlProxy = this.Container.Resolve<ICoreEngineRunControlProxy>();
                }

                return this._coreEngineRunControlProxy;
            }
        }

        /// <summary>
        /// Gets the cE calibration proxy.
        /// </summary>
        private ICoreEngineCalibrationProxy CoreEngineCalibrationProxy
        {
            // Resolved on first access and cached in the backing field; later reads return the
            // same instance while the field is set.
            get
            {
                if (this._coreEngineCalibrationProxy == null)
                {
                    this._coreEngineCalibrationProxy = this.Container.Resolve<ICoreEngineCalibrationProxy>();
                }

                return this._coreEngineCalibrationProxy;
            }
        }

        /// <summary>
        /// Gets the cE labware management proxy.
        /// </summary>
        private ICoreEngineLabwareManagementProxy CoreEngineLabwareManagementProxy
        {
            // Resolved on first access and cached in the backing field; later reads return the
            // same instance while the field is set.
            get
            {
                if (this._coreEngineLabwareManagementProxy == null)
                {
                    this._coreEngineLabwareManagementProxy = this.Container.Resolve<ICoreEngineLabwareManagementProxy>();
                }

                return this._coreEngineLabwareManagementProxy;
            }
        }

        /// <summary>
        /// Handles the PropertyChanged event of the Socket control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void Socket_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            #region Socket
            SocketTO socket = sender as SocketTO;
            // Selection branch: detaching the handler first means property changes raised on this
            // socket while the views below load do not re-enter this method, and it is reattached
            // at the end whether or not the socket became selected.
            if (e.PropertyName == PropertyHelper.GetPropertyName<SocketTO>(so => so.IsSelected))
            {
                socket.PropertyChanged -= this.Socket_PropertyChanged;
                // Only a newly selected socket loads a view; a deselection just passes through to
                // the reattach.
                if (socket.IsSelected)
                {
                    this.Worktable.SelectedSocket = socket;
                    // Name checks and type checks are independent, so a socket that matches both a
                    // name and a type loads both views; only the first entry of SocketName is
                    // compared.
                    if (this.Worktable.SelectedSocket.SocketName.FirstOrDefault() == SocketName.Socket1)
                    {
                        this.LoadWasteBottleView();
                    }

                    if (this.Worktable.SelectedSocket.SocketName.FirstOrDefault() == SocketName.Socket4)
                    {
                        this.LoadTipChuteView();
                    }

                    if (this.Worktable.SelectedSocket.SocketType == SocketType.Filter)
                    {
                        this.LoadFilterPlateView();
                    }

                    // Loads the calibrate labware (bead calibration) popup upon selecting the output plate socket.
                    if (this.Worktable.SelectedSocket.SocketType == SocketType.FilterOutputPlate)
                    {
                        // A fresh view model is resolved on each selection of a filter output
                        // plate socket; it is prepared with the region and given the worktable and
                        // controller before CanActivate is read, and the calibrate-labware popup
                        // only becomes visible when activation is allowed.
                        this._filterOutputPlateViewModel = this.Container.Resolve<IFilterOutputPlateViewModel>();
                        this._filterOutputPlateViewModel.Prepare(this.ScopedRegionManager, "FilterOutputPlatePage");
                        this._filterOutputPlateViewModel.Worktable = this.Worktable;
                        _filterOutputPlateViewModel.Controller = Controller;
                        if (this._filterOutputPlateViewModel.CanActivate)
                        {
                            IsCalibrateLabwareVisible = true;
                            this._filterOutputPlateViewModel.Activate();
                        }
                    }

                    if (this.Worktable.SelectedSocket.SocketType == SocketType.Output)
                    {
                        this.LoadOutputPlateView();
                    }

                    if (this.Worktable.SelectedSocket.SocketType == SocketType.TipRack)
                    {
                        this.LoadTipRackSocketView();
                    }

                    if (this.Worktable.SelectedSocket.SocketType == SocketType.Reagent)
                    {
                        this.LoadReagentView();
                    }

                    if (this.Worktable.SelectedSocket.SocketType == SocketType.Input)
                    {
                        this.LoadInputPlateView();
                    }
                }

                socket.PropertyChanged += this.Socket_PropertyChanged;
            }
            #endregion

            #region Load
            // Load branch: an IsLoaded change on any socket, selected or not, runs the engine
            // update, the filter warning and validation between RemoveHandler and AddHandler.
            if (e.PropertyName == PropertyHelper.GetPropertyName<SocketTO>(so => so.IsLoaded))
            {
                this.RemoveHandler();
                // UpdateTipsInCoreEngine reads Worktable.SelectedSocket, not the sender, so the
                // tip rack it sends belongs to the selected socket.
                this.UpdateTipsInCoreEngine();
                #region FilterPlate
                // The IsLoaded condition avoids the warning popup while loading the worktable without samples.
                if (socket.SocketType == SocketType.Filter || socket.SocketType == SocketType.FilterOutputPlate)
                {
                    // Example: with 90 samples and the filter socket now loaded, the warning
                    // shows; with 96 or more samples, or when the socket is being unloaded, it
                    // does not.
                    if (this.Controller.SamplesCount() < 96 && socket.IsLoaded)
                    {
                        RalsatraMessage message = new RalsatraMessage(Resources.Messages.MessageKeys.QCHT_Worktable_Filter_UncoveredWells_wrn);
                        IInformationDialogViewModel model = this.Container.Resolve<IInformationDialogViewModel>();
                        model.ShowInformation(message, Resources.Messages.Warning);
                    }
                }
                #endregion

                // Validation runs after the engine update and the warning, and before the handlers
                // are reattached.
                this.Validate();
                this.AddHandler();
            }
            #endregion

            // IsSocketChanged is used for enable/disable save button
            this.IsSocketChanged = true;
            // Reached for every property change of any socket, not just selection or load, so the
            // save state and command states are refreshed each time.
            this.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Updates the worktable tips in CE.
        /// </summary>
        private void UpdateTipsInCoreEngine()
        {
            // Proceeds only when a socket is selected and its first tip rack exists and is loaded;
            // otherwise nothing is sent and the run configuration is left as it is.
            if (this.Worktable != null && this.Worktable.SelectedSocket != null && this.Worktable.SelectedSocket.TipRackTO != null && this.Worktable.SelectedSocket.TipRackTO.Count > 0 && this.Worktable.SelectedSocket.TipRackTO.FirstOrDefault().IsLoaded)
            {
                var worktableSocket = new WorktableSocket();
                // Sockets are matched by the enum member's name string, taken from the first
                // SocketName entry; the same string finds the run configuration socket below.
                worktableSocket.SocketName = Enum.GetName(typeof(SocketName), this.Worktable.SelectedSocket.SocketName.FirstOrDefault());

                // The cached rack from SetUpdatedTipRack is used only while the worktable still
                // flags a tip count change; in every other case a rack is built from the socket's
                // first TipRackTO.
                if (this._refreshTipRack != null && Worktable.IsTipCountChanged)
                {
                    worktableSocket.SocketContent = this._refreshTipRack;
                }
                else
                {
                    var tipRack = new TipRack();
                    tipRack.TipRackId = this.Worktable.SelectedSocket.TipRackTO.FirstOrDefault().TipRackId;
                    tipRack.TipId = this.Worktable.SelectedSocket.TipRackTO.FirstOrDefault().TipId;
                    tipRack.Name = this.Worktable.SelectedSocket.TipRackTO.FirstOrDefault().Name;
                    tipRack.TipCapacity = this.Worktable.SelectedSocket.TipRackTO.FirstOrDefault().Capacity;
                    tipRack.RequiredTipCount = this.Worktable.SelectedSocket.TipRackTO.FirstOrDefault().RequiredTipCount;
                    tipRack.TipName = this.Worktable.SelectedSocket.TipRackTO.FirstOrDefault().TipName;
                    var collection = this.Worktable.SelectedSocket.TipRackTO.FirstOrDefault().Positions;
                    // Each transfer position becomes a new Position carrying its id, label,
                    // availability and selection state.
                    tipRack.PositionList.Clear();
                    tipRack.PositionList.AddRange(collection.Select(x => new Position
                                {
                                    PositionId = x.PositionId,
                                    Label = x.Label,
                                    IsAvailable = x.IsAvailable,
                                    IsSelected = x.IsSelected
                                }));
                    worktableSocket.SocketContent = tipRack;
                }

                // The run page executes the controller's run configuration, whose worktable the
                // engine's run takes its tips from: the loaded rack goes there as well.
                this.Controller.RunConfiguration.WorktableSetup.GetAllSockets().First(s => s.SocketName == worktableSocket.SocketName).SocketContent = worktableSocket.SocketContent;

                // A wait cursor is shown for the duration of the engine call; the run
                // configuration is already updated at this point, so a failed call leaves it
                // changed.
                using (new WaitCursorBlock())
                {
                    try
                    {
                        this.CoreEngineRunControlProxy.UpdateWorkTableWithSocket(worktableSocket);
                    }
                    catch (EndpointNotFoundException exception)
                    {
                        // EndpointNotFoundException derives from CommunicationException, so its
                        // catch has to come before the general one; all three failures log the
                        // same connection error message.
                        this.LogException(exception, new RalsatraMessage(Resources.ErrorMessages.MessageKeys.CoreEngineConnectionError, IoConnectivityMessage));
                    }
                    catch (CommunicationException exception)
                    {
                        this.LogException(exception, new RalsatraMessage(Resources.ErrorMessages.MessageKeys.CoreEngineConnectionError, IoConnectivityMessage));
                    }
                    catch (TimeoutException exception)
                    {
                        this.LogException(exception, new RalsatraMessage(Resources.ErrorMessages.MessageKeys.CoreEngineConnectionError, IoConnectivityMessage));
                    }
                    finally
                    {
                        // Runs on success and on failure alike: the proxy is closed and the field
                        // cleared so the CoreEngineRunControlProxy getter resolves a new one next
                        // time, since a closed WCF communication object cannot be opened again.
                        this.CloseConnection(this.CoreEngineRunControlProxy);
                        this._coreEngineRunControlProxy = null;
                    }
                }
            }
        }

        /// <summary>
        /// This method closes the connection to the proxy.
        /// </summary>
        /// <param name="proxy">the proxy.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "GL: The behavior is same for all exception types.")]
        private void CloseConnection(ICommunicationObject proxy)
        {
            // A null proxy is skipped; otherwise closing is handed to ProxyCloseConnection
            // together with this view model's logger.
            if (proxy != null)
            {
                ProxyCloseConnection.CloseConnection(proxy, this.GetLogger());
            }
        }

        /// <summary>
        /// Available tip Count to be set
        /// </summary>
        /// <param name="workTableTOChange">WorkTable</param>
        private void AvailableTipChange(WorkTableTO workTableTOChange)
        {
            // The tip count flag must be set and the selected socket must hold at least one tip
            // rack; otherwise the cached rack is left untouched.
            if (this.Worktable.IsTipCountChanged && this.Worktable.SelectedSocket != null && this.Worktable.SelectedSocket.TipRackTO != null && this.Worktable.SelectedSocket.TipRackTO.Count > 0)
            {
                this.SetUpdatedTipRack(workTableTOChange);
            }
        }

        /// <summary>
        /// Sets tiprack with new available tip count
        /// </summary>
        /// <param name="workTableTOChange">WorkTable</param>
        private void SetUpdatedTipRack(WorkTableTO workTableTOChange)
        {
            // Marking the first rack unloaded makes UpdateTipsInCoreEngine skip this socket until
            // the rack is loaded again, at which point the cached rack is sent while the tip count
            // flag is still set.
            this.Worktable.SelectedSocket.TipRackTO.FirstOrDefault().IsLoaded = false;
            foreach (var tipRackTO in this.Worktable.SelectedSocket.TipRackTO)
            {
                var worktableSocket = new WorktableSocket();
                // Each pass replaces the cached rack, so with several racks the last one's
                // identity is kept; positions come from the worktable's TipPositionsChanged rather
                // than from the rack itself.
                this._refreshTipRack = new TipRack();
                this._refreshTipRack.TipRackId = tipRackTO.TipRackId;
                this._refreshTipRack.TipId = tipRackTO.TipId;
                this._refreshTipRack.Name = tipRackTO.Name;
                this._refreshTipRack.TipCapacity = tipRackTO.Capacity;
                this._refreshTipRack.TipName = tipRackTO.TipName;
                this._refreshTipRack.RequiredTipCount = tipRackTO.RequiredTipCount;
                var collection = workTableTOChange.TipPositionsChanged;
                this._refreshTipRack.PositionList.Clear();
                this._refreshTipRack.PositionList.AddRange(collection.Select(x => new Position
                                {
                                    PositionId = x.PositionId,
                                    Label = x.Label,
                                    IsAvailable = x.IsAvailable,
                                    IsSelected = x.IsSelected
                                }));
                worktableSocket.SocketName = Enum.GetName(typeof(SocketName), this.Worktable.SelectedSocket.SocketName.FirstOrDefault());
                worktableSocket.SocketContent = this._refreshTipRack;
            }
        }

        /// <summary>
        /// Logs the Sample Operation failed exception.
        /// </summary>
        /// <param name="logException">The log exception.</param>
        /// <param name="ralsatraMessage">The ralsatra message.</param>
        private void LogException(Exception logException, RalsatraMessage ralsatraMessage)
        {
            // The exception is logged before the dialog is shown, and the critical message is
            // logged after it.
            this.GetLogger().Log(RalsatraLogCategory.General, logException);
            // The dialog is shown through RootDispatcher; the exception dialog type is registered
            // on first use if it is not registered yet, and the resolved instance must implement
            // IConcreteExceptionDialogUIViewModel for the cast to succeed.
            RootDispatcher.Invoke(new Action(() =>
            {
                if (!this.Container.IsRegistered<IExceptionDialogUIViewModel>())
                {
                    this.Container.RegisterType<IExceptionDialogUIViewModel, ExceptionDialogUIViewModel>();
                }

                IConcreteExceptionDialogUIViewModel model = (IConcreteExceptionDialogUIViewModel)this.Container.Resolve<IExceptionDialogUIViewModel>();
                model.ShowErrorReport(ralsatraMessage);
            }));

            // Disabling the view also stops ReevaluateCommandsCanExecute from raising any command
            // updates, so the commands keep their last state.
            this.IsViewEnabled = false;
            this.GetLogger().Log(RalsatraLogLevel.Critical, RalsatraLogCategory.Configuration, ralsatraMessage);
        }

        /// <summary>
        /// Handles the PropertyChanged event of the TipRackViewModel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void TipRackViewModel_PropertyChanged(
            object sender,
            PropertyChangedEventArgs e)
        {
            // A change to the rack's tip list is republished as a change of Controls, so bindings
            // on that property read it again.
            if (e.PropertyName == PropertyHelper.GetPropertyName<ITipRackViewModel>(li => li.TipsList))
            {
                this.OnPropertyChanged("Controls");
            }
        }

        /// <summary>
        /// Handles the PropertyChanged event of the WorktableTO, if tip count is changed re-set the tiprack.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void WorktableTO_PropertyChanged(
            object sender,
            PropertyChangedEventArgs e)
        {
            #region Name
            // Handlers are detached while the change is handled and reattached at the end; the tip
            // check works on the sender, while the liquid check reads the Worktable property.
            this.RemoveHandler();
            WorkTableTO worktableTO = (WorkTableTO)sender;
            if (e.PropertyName == PropertyHelper.GetPropertyName<WorkTableTO>(sp => sp.IsTipCountChanged))
            {
                this.AvailableTipChange(worktableTO);
            }

            // Choosing a liquid marks the page as changed for the save state, but clearing it to
            // null does not; no command re-evaluation follows here.
            if (e.PropertyName == PropertyHelper.GetPropertyName<WorkTableTO>(sp => sp.SelectedLiquid) && Worktable.SelectedLiquid != null)
            {
                IsSocketChanged = true;
            }

            this.AddHandler();
            #endregion
        }

        /// <summary>
        /// Overrides for Reevaluate Command for handling canExecution
        /// Based on business logic.
        /// Only if CE is not busy and Worktable is valid worktables are refreshed
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            // When the controller needs no page update or the view is disabled, nothing is raised
            // and the commands keep their last can-execute state.
            if (this.Controller.IsPageUpdatingRequired && this.IsViewEnabled)
            {
                base.ReevaluateCommandsCanExecute();

                // The two page-specific commands are raised after the base commands.
                this.ConfirmAllCommand.RaiseCanExecuteChanged();
                this.CalibrateLabwareCommand.RaiseCanExecuteChanged();
            }
        }
    }
}
