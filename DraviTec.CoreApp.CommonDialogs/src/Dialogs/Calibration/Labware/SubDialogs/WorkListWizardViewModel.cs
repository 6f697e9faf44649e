/*
 * Runs a calibration wizard over a list of work table entries. Initialize stores the entries and a
 * work list, and OnPrepare splits the entries into an XY list and a Z list, drops repeated
 * configurations, and adds one flexible page per entry next to a fixed tip adapter page. Back and
 * Next move between pages while keeping a step counter and a percentage measured against
 * TotalEntries. Closing the wizard or a stop event walks the pages and gathers the entries whose
 * pages are valid into completed lists, then publishes them in a WorkListItemRemoveEvent. On the
 * close path, the robot ejects its tip and moves to rest while a busy dialog is shown. Instrument
 * and service status events switch DisableCalibrationView.
 */
#pragma warning disable CA1031 // Do not catch general exception types
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Microsoft.Practices.Composite.Events;
using Unity;
using Unity.Lifetime;
using Unity.Resolution;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using DraviTec.CoreApp.CommonDialogs.Resources;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.Calibration;
using DraviTec.CoreApp.Controls;
using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
using DraviTec.CoreApp.Infrastructure.Events;
using DraviTec.CoreApp.Infrastructure.Events.Calibration;
using DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus;
using DraviTec.CoreApp.Infrastructure.Utility;
using DraviTec.CoreApp.CommonDialogs.Utility;

// ReSharper disable CheckNamespace
namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.Labware.SubDialogs
// ReSharper restore CheckNamespace
{
    public partial class WorkListWizardViewModel : FlexibleWizardViewModelBase, IWorkListWizardViewModel
    {
        private double _progressPercentage;
        private int _currentStep;
        private bool _progressVisible;
        /// <summary>
        /// Shared by every subscribe, unsubscribe and publish in this class, so it must be set
        /// before OnActivate or OnPrepare runs.
        /// </summary>
        private IEventAggregator _eventAggregator;
        private bool _close;
        private WorkTableTO _worktableTO;
        private string _displayNameType;
        private string _regionName;
        /// <summary>
        /// Registered as the fixed page in OnRegisterFixedPageViewModels and given
        /// CalibrationWorkListValue at the end of OnPrepare.
        /// </summary>
        private IRefillTipsViewModel _tipAdapterCalibrationViewModel;
        private ISocketLabwareCalibrationForZAxisViewModel _socketLabFwarePipettorCalibrationViewModel;
        /// <summary>
        /// Holds one Z page view model per entry of _spotSocketPipettorCalibrationWorkTableTOs, in
        /// the same order, so position k in both lists refers to the same entry.
        /// </summary>
        private IRalsatraObservableList<ISocketLabwareCalibrationForZAxisViewModel> _socketLabFwarePipettorCalibrationViewModels;
        private ISocketLabwareCalibrationViewModel _socketLabwareCalibrationViewModel;
        /// <summary>
        /// Holds one XY page view model per entry of _socketLabwareCalibrationWorkTableTOs, in the
        /// same order.
        /// </summary>
        private IRalsatraObservableList<ISocketLabwareCalibrationViewModel> _socketLabwareCalibrationViewModels;
        /// <summary>
        /// Cursor into _spotSocketPipettorCalibrationWorkTableTOs. GetPages advances it once per
        /// valid Z page, and its value is published as the index in WorkListItemRemoveEvent. Only
        /// the cancel branch of CloseCommandExecute resets it.
        /// </summary>
        private int _spotSocketCalibrationWorkTableTOsIndex;
        /// <summary>
        /// Cursor into _socketLabwareCalibrationWorkTableTOs that GetPages advances once per valid
        /// XY page; only the cancel branch of CloseCommandExecute resets it.
        /// </summary>
        private int _socketLabelWareCalibrationWorkTableTOsIndex;
        private bool _disableCalibrationView;
        /// <summary>
        /// Entries that need the Z step, including every "192CO" entry. That string is a labware
        /// type compared literally, and its entries get no page of their own.
        /// </summary>
        private IRalsatraObservableList<CalibrationWorkTableTO> _spotSocketCalibrationWorkTableTOs;
        /// <summary>
        /// Entries that each get one XY page, built in OnPrepare after repeated tip configurations
        /// are removed.
        /// </summary>
        private IRalsatraObservableList<CalibrationWorkTableTO> _socketLabwareCalibrationWorkTableTOs;
        /// <summary>
        /// Shared by EjectAndMoveTORestPosition, which shows it, and by ShowBusyDialog and
        /// StopCalibrationProcess, which close it.
        /// </summary>
        private IBusyDialogViewModel _busyDialogViewModel;
        /// <summary>
        /// Filled by GetPages with the Z entries whose pages are valid, then published in
        /// WorkListItemRemoveEvent.
        /// </summary>
        private IRalsatraObservableList<CalibrationWorkTableTO> _spotSocketCalibrationWorkTableTOsCompleted;
        /// <summary>
        /// Filled by GetPages with the XY entries whose pages are valid, then published together
        /// with the Z list.
        /// </summary>
        private IRalsatraObservableList<CalibrationWorkTableTO> _socketLabelwareCalibrationWorkTableTOsCompleted;
        /// <summary>
        /// The entries of _spotSocketCalibrationWorkTableTOs whose type is not "192CO". Each of
        /// them gets exactly one Z page.
        /// </summary>
        private IRalsatraObservableList<CalibrationWorkTableTO> _spotSocketPipettorCalibrationWorkTableTOs;
        /// <summary>
        /// The number of XY pages plus the number of Z pages. Next and Back use it as the
        /// denominator for the progress percentage.
        /// </summary>
        private int _totalEntries;
        private IRalsatraObservableList<CalibrationWorkTableTO> _calibrationWorkTableTOValue;
        private List<CalibrationWorkList> _calibrationWorkListValue;
        private CalibrationWorkTableTO _singleCalibrationWorkTableTO;
        private RalsatraCommand _backCommand;
        private RalsatraCommand _nextCommand;
        private RalsatraCommand _closeCommand;

        /// <summary>
        /// Called when [activate].
        /// </summary>
        protected override void OnActivate()
        {            
            RalsatraMessage activateMessage = new RalsatraMessage(LogMessages.MessageKeys.Calibration_OnActivate_Called_log, DisplayName);
            GetLogger().Log(RalsatraLogLevel.Status, RalsatraLogCategory.UserInterface, activateMessage);            
            // This subscription has no Contains guard, so it relies on OnDeactivate removing it
            // before the next activation.
            _eventAggregator.GetEvent<ShowBusyDialogEvent>().Subscribe(this.ShowBusyDialog);
            // OnPrepare subscribes StopCalibrationProcess unconditionally. The Contains check
            // keeps the handler from being registered twice when activation follows preparation,
            // which would otherwise run the stop handling twice for one event.
            if (!_eventAggregator.GetEvent<StopCalibrationEvent>().Contains(this.StopCalibrationProcess))
            {
                _eventAggregator.GetEvent<StopCalibrationEvent>().Subscribe(this.StopCalibrationProcess);
            }
            base.OnActivate();          
        }

        protected override void OnPrepare()
        {
            base.OnPrepare();

            // These two subscriptions are removed in OnRelease. StopCalibrationEvent is also
            // unsubscribed in OnDeactivate and subscribed again in OnActivate, so a stop that
            // arrives while the wizard is inactive is not handled.
            _eventAggregator.GetEvent<StopCalibrationEvent>().Subscribe(this.StopCalibrationProcess);
            _eventAggregator.GetEvent<InstrumentStatusEvent>().Subscribe(this.OnInstrumnetStateChange);           
            
            this._socketLabwareCalibrationWorkTableTOs = new RalsatraObservableList<CalibrationWorkTableTO>();
            this._spotSocketCalibrationWorkTableTOs = new RalsatraObservableList<CalibrationWorkTableTO>();

            // Every "192CO" entry lands in the spot list but never gets a page. This count is
            // subtracted when TotalEntries is computed so that the step count matches the pages.
            int COpipettorCount = 0;
            for(int adapterIndex = 0; adapterIndex < CalibrationWorkTableTOValues.Count; adapterIndex++)
            {
                // The == comparison on strings is ordinal and case-sensitive, and it is false for
                // a null type rather than throwing.
                if (CalibrationWorkTableTOValues[adapterIndex].SelectedLabwareType == "192CO")
                {
                    COpipettorCount++;
                }
            }

            // Builds the XY list. Plain TIP adapter entries are always kept. TIPAdapterType1
            // entries are kept only if no earlier kept entry has the same adapter and work table
            // position. Every other type is always kept.
            foreach (var entry in this.CalibrationWorkTableTOValues)
            {
                // adapter is TIP
                if (entry.SelectedLabwareType == Constants.TIPAdapterType)
                {
                    this._socketLabwareCalibrationWorkTableTOs.Add(entry);
                    continue;
                }
                
                // Calibration point source type id TIP
                if (entry.SelectedLabwareType == Constants.TIPAdapterType1)
                {
                    if (this._socketLabwareCalibrationWorkTableTOs.Any(m =>
                        m.AdapterID == entry.AdapterID &&
                        m.CalibrateWorkTablePosition == entry.CalibrateWorkTablePosition))
                    {
                        // Do not add the same configuration
                        continue;
                    }
                }
                
                // All other types
                this._socketLabwareCalibrationWorkTableTOs.Add(entry);
            }
            
            // Builds the spot list. All "192CO" entries are added without any check. Other entries
            // are added only once per combination of AdapterID, LabwareID and
            // CoolingBlockRequired.
            foreach (var entry in this.CalibrationWorkTableTOValues)
            {
                if (entry.SelectedLabwareType == "192CO")
                {
                    this._spotSocketCalibrationWorkTableTOs.Add(entry);
                }
                else
                {
                    // Do not add the same work table twice
                    if (this._spotSocketCalibrationWorkTableTOs.Contains(entry))
                    {
                        continue;
                    }

                    // Example: entries (A, L1, false), (A, L1, false) and (A, L1, true) give two
                    // spot entries, because only the cooling block flag tells the third one apart.
                    if (this._spotSocketCalibrationWorkTableTOs.Any(m =>
                        m.AdapterID == entry.AdapterID &&
                        m.LabwareID == entry.LabwareID &&
                        m.CoolingBlockRequired == entry.CoolingBlockRequired))
                    {
                        // Do not add the same configuration
                        continue;
                    }
                    else
                    {
                        this._spotSocketCalibrationWorkTableTOs.Add(entry);
                    }
                }
            }
            
            // Creates one XY page per entry. Appending the index to the label gives each page its
            // own region, for example the label followed by 0, then 1.
            for (int pageIndex = 0; pageIndex < this._socketLabwareCalibrationWorkTableTOs.Count; pageIndex++)
            {
                this.RegionName = Labels.Calibration_WorkListWizard_PipettorRegionNameXY_lbl + pageIndex;

                this._socketLabwareCalibrationViewModel = this.Container.Resolve<ISocketLabwareCalibrationViewModel>();
                this._socketLabwareCalibrationViewModel.InitializeRegions(RegionName);
                this._socketLabwareCalibrationViewModel.Initialize(this._socketLabwareCalibrationWorkTableTOs[pageIndex]);

                // The page is looked up by pageIndex right after Add, so this assumes the view
                // model list is empty when OnPrepare starts; otherwise the index would point at an
                // older item.
                this._socketLabwareCalibrationViewModels.Add(this._socketLabwareCalibrationViewModel);
                this._socketLabwareCalibrationViewModels[pageIndex].IsPageEnabled = true;
               
                this.AddFlexiblePageViewModel(this._socketLabwareCalibrationViewModels[pageIndex]);
            }

            // Example: 3 XY entries and a spot list of 2 "192CO" entries plus 2 others give 3 + 4
            // - 2 = 5, which equals 3 XY pages plus 2 Z pages.
            this.TotalEntries = this._socketLabwareCalibrationWorkTableTOs.Count + this._spotSocketCalibrationWorkTableTOs.Count - COpipettorCount;

            this._spotSocketPipettorCalibrationWorkTableTOs = new RalsatraObservableList<CalibrationWorkTableTO>();
            foreach (var e in this._spotSocketCalibrationWorkTableTOs)
            {
                // Unlike the == comparisons above, calling Equals on SelectedLabwareType throws if
                // that value is null.
                if (!e.SelectedLabwareType.Equals("192CO"))
                {
                    this._spotSocketPipettorCalibrationWorkTableTOs.Add(e);
                }
            }            
            
            // Creates one Z page per non-"192CO" spot entry, using the same region naming scheme
            // with the Z label. These pages are added after all XY pages, so XY pages come before
            // Z pages among the flexible pages.
            for (int pageIndex = 0; pageIndex < this._spotSocketPipettorCalibrationWorkTableTOs.Count; pageIndex++)
            {
                this.RegionName =
                    Labels.Calibration_WorkListWizard_PipettorRegionNameZ_lbl + pageIndex;
                this._socketLabFwarePipettorCalibrationViewModel = this.Container.Resolve<ISocketLabwareCalibrationForZAxisViewModel>();
                this._socketLabFwarePipettorCalibrationViewModel.InitializeRegions(RegionName);
                this._socketLabFwarePipettorCalibrationViewModel.Initialize(this._spotSocketPipettorCalibrationWorkTableTOs[pageIndex]);
                
                this._socketLabFwarePipettorCalibrationViewModels.Add(this._socketLabFwarePipettorCalibrationViewModel);
                this._socketLabFwarePipettorCalibrationViewModels[pageIndex].IsPageEnabled = true;

                this.AddFlexiblePageViewModel(
                    this._socketLabFwarePipettorCalibrationViewModels[pageIndex]);
            }
            // The fixed tip adapter page works from the separate work list, not from the table
            // entries that the flexible pages use.
            this._tipAdapterCalibrationViewModel.Initialize(this.CalibrationWorkListValue);
        }

        /// <summary>
        /// Called when [deactivate].
        /// </summary>        
        protected override void OnDeactivate()
        {
            RalsatraMessage deactivateMessage = new RalsatraMessage(LogMessages.MessageKeys.Calibration_OnDeactivate_Called_log, DisplayName);
            GetLogger().Log(RalsatraLogLevel.Status, RalsatraLogCategory.UserInterface, deactivateMessage);            
            // Undoes the subscriptions made in OnActivate. From now on, a ShowBusyDialogEvent
            // published by EjectAndMoveTORestPosition is no longer handled, so only its finally
            // block closes the dialog.
            _eventAggregator.GetEvent<ShowBusyDialogEvent>().Unsubscribe(this.ShowBusyDialog);
            _eventAggregator.GetEvent<StopCalibrationEvent>().Unsubscribe(this.StopCalibrationProcess);

            base.OnDeactivate();   
        }
        /// <summary>
        /// Called when [release].
        /// </summary>       
        protected override void OnRelease()
        {
            // Removes the InstrumentStatusEvent and StopCalibrationEvent subscriptions made in
            // OnPrepare, so a released wizard no longer reacts to instrument state or stop
            // requests.
            base.OnRelease();

            this._eventAggregator.GetEvent<CoreEngineStatusCheckEvent>().Unsubscribe(this.CheckCoreEngineServiceAvailable);
            this._eventAggregator.GetEvent<InstrumentStatusEvent>().Unsubscribe(this.OnInstrumnetStateChange);
            _eventAggregator.GetEvent<StopCalibrationEvent>().Unsubscribe(this.StopCalibrationProcess);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the calibration view is disabled.
        /// </summary>
        /// <value><c>true</c> if the calibration view is disabled; otherwise, <c>false</c>.</value>
        public bool DisableCalibrationView
        {
            // Set only by CheckCoreEngineServiceAvailable and OnInstrumnetStateChange, so
            // whichever status event arrives last decides the value.
            get
            {
                return this._disableCalibrationView;
            }

            set
            {
                // Notifies only on a real change, so a repeated status event with the same result
                // does not refresh the bound view.
                if (_disableCalibrationView != value)
                {
                    this._disableCalibrationView = value;
                    this.OnPropertyChanged("DisableCalibrationView");
                }
            }
        }

        /// <summary>
        /// Gets or sets the progress visible.
        /// </summary>
        /// <value>The progress visible.</value>
        public bool ProgressVisible
        {
            get
            {
                return this._progressVisible;
            }

            set
            {
                if (_progressVisible != value)
                {
                    this._progressVisible = value;
                    this.OnPropertyChanged("ProgressVisible");
                }
            }
        }


        /// <summary>
        /// Gets or sets the Close.
        /// </summary>
        /// <value>setting this property to true closes the window</value>
        public bool Close
        {
            get
            {
                return this._close;
            }

            // Set to true by CloseCommandExecute and StopCalibrationProcess. Setting it back to
            // false does not reopen anything.
            set
            {
                if (_close != value)
                {
                    this._close = value;
                    this.OnPropertyChanged("Close");
                }
            }
        }

        /// <summary>
        /// Gets or sets the DisplayNameType.
        /// </summary>
        /// <value>displays the adapter name</value>
        public string DisplayNameType
        {
            get
            {
                return this._displayNameType;
            }

            set
            {
                if (_displayNameType != value)
                {
                    this._displayNameType = value;
                    this.OnPropertyChanged("DisplayNameType");
                }
            }
        }

        /// <summary>
        /// Gets the total entries.
        /// </summary>
        /// <value>
        /// The total entries.
        /// </value>
        public int TotalEntries
        {
            get
            {
                return this._totalEntries;
            }
            // The private setter raises no PropertyChanged; the value is written once in
            // OnPrepare.
            private set
            {
                this._totalEntries = value;
            }
        }

        /// <summary>
        /// Gets the CalibrationWorkTableTOValues value.
        /// </summary>
        public IRalsatraObservableList<CalibrationWorkTableTO> CalibrationWorkTableTOValues
        {
            get
            {
                return this._calibrationWorkTableTOValue;
            }

            private set
            {
                this._calibrationWorkTableTOValue = value;
            }
        }

        public List<CalibrationWorkList> CalibrationWorkListValue
        {
            get
            {
                return this._calibrationWorkListValue;
            }

            private set
            {
                this._calibrationWorkListValue = value;
            }
        }

        /// <summary>
        /// Gets or sets the WorktableTO value.
        /// </summary>
        public WorkTableTO WorktableTO
        {
            get
            {
                return this._worktableTO;
            }

            // Unlike the other setters, this one notifies even when the same value is assigned
            // again.
            set
            {
                this._worktableTO = value;
                this.OnPropertyChanged("WorktableTO");
            }
        }

        public CalibrationWorkTableTO SingleCalibrationWorkTableTO
        {
            get { return this._singleCalibrationWorkTableTO; }
            // Plain storage with no change notification, so bindings do not see updates to this
            // property.
            set { this._singleCalibrationWorkTableTO = value; }
        }

        /// <summary>
        /// Gets the BackCommand value.
        /// </summary>
        public RalsatraCommand BackCommand
        {
            get
            {
                return this._backCommand;
            }

            private set
            {
                this._backCommand = value;
            }
        }

        /// <summary>
        /// Gets the NextCommand value.
        /// </summary>
        public RalsatraCommand NextCommand
        {
            get
            {
                return this._nextCommand;
            }

            private set
            {
                this._nextCommand = value;
            }
        }


        /// <summary>
        /// Gets the CloseCommand value.
        /// </summary>
        public RalsatraCommand CloseCommand
        {
            get
            {
                return _closeCommand;
            }
            private set
            {
                this._closeCommand = value;
            }
        }

        /// <summary>
        /// Gets or sets the CurrentStep.
        /// </summary>
        public int CurrentStep
        {
            get
            {
                return this._currentStep;
            }

            // Starts at 0, Next raises it by one, and Back lowers it by one. The CanExecute rules
            // keep it between 0 and TotalEntries.
            set
            {
                if (this._currentStep != value)
                {
                    this._currentStep = value;
                    this.OnPropertyChanged("CurrentStep");
                }
            }
        }

        /// <summary>
        /// Gets or sets the RegionName.
        /// </summary>
        public string RegionName
        {
            get
            {
                return this._regionName;
            }

            set
            {
                if (this._regionName != value)
                {
                    this._regionName = value;
                    this.OnPropertyChanged("RegionName");
                }
            }
        }

        /// <summary>
        /// Gets or sets the ProgressPercentage.
        /// </summary>
        public double ProgressPercentage
        {
            get
            {
                return this._progressPercentage;
            }            
            set
            {
                if (this._progressPercentage != value)
                {
                    this._progressPercentage = value;
                    OnPropertyChanged("ProgressPercentage");
                }
            }
        }

        /// <summary>
        /// Backs the button execution.
        /// </summary>        
        private void BackCommandExecute(EmptyCommandArgument args)
        {
            RalsatraMessage workListWizardBackBtnClickedMessage = new RalsatraMessage(LogMessages.MessageKeys.Calibration_ButtonClicked_log, Labels.Calibration_WorkList_Wizard_Back_btn);
            GetLogger().Log(RalsatraLogLevel.Status, RalsatraLogCategory.UserInterface, workListWizardBackBtnClickedMessage);            
            // Example: going back from step 3 of 5 gives step 2 and a progress of 2 / 5 * 100 =
            // 40.
            CurrentStep -= 1;
            ProgressPercentage = Convert.ToDouble(this.CurrentStep) / Convert.ToDouble(this.TotalEntries) * 100;
            if (this.CurrentStep == 0)
            {
                this.ProgressVisible = false;
            }                       
            // The label below is read after the move, so DisplayNameType describes the page that
            // is now shown. Any step label other than the XY marker, including the fixed page's,
            // maps to the Z text.
            this.MoveToPreviousPageCommand.Execute(null);
            if (base.CurrentPage.StepLabel == Labels.Calibration_XYCalibrationViewModel_StepMarker_lbl)
            {
                this.DisplayNameType = Labels.Calibration_XYCalibrationViewModel_Progress_lbl;
            }
            else
            {
                this.DisplayNameType = Labels.Calibration_ZCalibrationViewModel_Progress_lbl;
            }
            // The step has changed, so Back and Next must recheck their step-based conditions.
            this.ReevaluateCommandsCanExecute();           
        }

        /// <summary>
        /// Nexts the button execution.
        /// </summary>       
        private void NextCommandExecute(EmptyCommandArgument args)
        {
            RalsatraMessage workListWizardNextBtnClickedMessage = new RalsatraMessage(LogMessages.MessageKeys.Calibration_ButtonClicked_log, Labels.Calibration_WorkList_Wizard_Next_btn);
            GetLogger().Log(RalsatraLogLevel.Status, RalsatraLogCategory.UserInterface, workListWizardNextBtnClickedMessage);            
            // Example: with TotalEntries 5, Next from step 0 gives step 1 and 20 percent; Next is
            // then disabled once the step reaches 5.
            CurrentStep += 1;
            ProgressPercentage = Convert.ToDouble(this.CurrentStep) / Convert.ToDouble(this.TotalEntries) * 100;
            
            // After the increment, the step is at least 1 whenever it started from a non-negative
            // value, so this shows the progress bar on every Next.
            if (this.CurrentStep > 0)
            {
                this.ProgressVisible = true;
            }
            

            this.MoveToNextPageCommand.Execute(null);
            
            if (base.CurrentPage.StepLabel == Labels.Calibration_XYCalibrationViewModel_StepMarker_lbl)
            {
                this.DisplayNameType = Labels.Calibration_XYCalibrationViewModel_Progress_lbl;
            }
            else
            {
                this.DisplayNameType = Labels.Calibration_ZCalibrationViewModel_Progress_lbl;
            }                       
            this.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Determines whether this instance [can back button execute] .
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance [can back button execute] ; otherwise, <c>false</c>.
        /// </returns>
        private bool BackCommandCanExecute(EmptyCommandArgument args)
        {
            // Back is disabled at steps 0 and 1, so the step never drops below 1 through Back once
            // Next has been used. It is also disabled while the shared unsaved-data flag is set,
            // so data that has not been saved cannot be left behind.
            if (this.CurrentStep == 1
                || CurrentStep == 0
                || CalibrationUnsavedData.IsUnsavedData)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Determines whether this instance [can next button execute] .
        /// </summary>
        /// <returns><c>true</c> if this instance [can next button execute] ; otherwise, <c>false</c>.</returns>        
        private bool NextCommandCanExecute(EmptyCommandArgument args)
        {
            // Needs the current page to be valid and the step to be below the total. With
            // TotalEntries 0, Next stays disabled from the start, so no division by zero happens.
            if (base.CurrentPage.IsPageValid && this.CurrentStep != this.TotalEntries)
            {
                return true;
            }

            return false;
        }

        private bool CloseCommandCanExecute(EmptyCommandArgument args)
        {
            // Close is always allowed, which is why ReevaluateCommandsCanExecute does not refresh
            // it.
            return true;
        }

        /// <summary>
        /// Closes the button execution.
        /// </summary>        
        private void CloseCommandExecute(EmptyCommandArgument args)
        {            
            int currentruncompleted = -1;
            RalsatraMessage workListWizardCloseBtnClickedMessage = new RalsatraMessage(LogMessages.MessageKeys.Calibration_ButtonClicked_log, Labels.Calibration_WorkList_Wizard_Close_btn);
            GetLogger().Log(RalsatraLogLevel.Status, RalsatraLogCategory.UserInterface, workListWizardCloseBtnClickedMessage);            

            IConfirmationDialogViewModel VariableConfirmation = this.Container.Resolve<IConfirmationDialogViewModel>();

            // Besides returning a count, GetPages fills the completed lists and advances both
            // cursors, so this call is what decides which entries get published below.
            currentruncompleted = GetPages(currentruncompleted);

            // Read after GetPages, so it holds the Z cursor with the valid Z pages already
            // counted.
            int currentactivetipcalibrationpageindex = this._spotSocketCalibrationWorkTableTOsIndex;
            {
                // Only XY and Z pages lead to publishing and moving the robot. On any other page,
                // such as the fixed page, the wizard just closes.
                if (this.CurrentPage.StepLabel == Labels.Calibration_ZCalibrationViewModel_StepMarker_lbl || this.CurrentPage.StepLabel == Labels.Calibration_XYCalibrationViewModel_StepMarker_lbl)
                {
                    // Checks the last page rather than the current one, so the wizard counts as
                    // complete only when its final page is valid.
                    if (!this.LastPage.IsPageValid)
                    {
                        RalsatraMessage IncompleteCalibrationPrompt = new RalsatraMessage(Messages.MessageKeys.Configuration_Calibratin_CloseButton_IncompleteCalibration_msg);
                        GetLogger().Log(RalsatraLogLevel.Status, RalsatraLogCategory.UserInterface, IncompleteCalibrationPrompt);

                        var result = VariableConfirmation.ShowConfirmation(IncompleteCalibrationPrompt, Messages.Confirmation_msg);
                        GetLogger().Log(RalsatraLogLevel.Status, RalsatraLogCategory.UserInterface, new RalsatraMessage(LogMessages.MessageKeys.Calibration_UserSelection_log, Labels.Calibration_Volume_Cancel_btn));
                        
                        if (result == System.Windows.MessageBoxResult.OK)
                        {
                            Close = true;
                            // The published index is the Z cursor captured above, and the event
                            // carries both completed lists collected by GetPages.
                            if (this._spotSocketCalibrationWorkTableTOsIndex >= 0)
                            {
                                this._eventAggregator.GetEvent<WorkListItemRemoveEvent>().Publish(new WorkListItemRemoveEventArgs(currentactivetipcalibrationpageindex, true, this._spotSocketCalibrationWorkTableTOsCompleted, this._socketLabelwareCalibrationWorkTableTOsCompleted));
                            }
                            EjectAndMoveTORestPosition();
                        }
                        else
                        {
                            // On cancel the wizard stays open. Clearing the lists and resetting
                            // both cursors makes the next Close rebuild the lists from scratch
                            // instead of appending the same entries again and moving the cursors
                            // past the ends of their lists.
                            this._spotSocketCalibrationWorkTableTOsCompleted.Clear();
                            this._socketLabelwareCalibrationWorkTableTOsCompleted.Clear();
                            this._spotSocketCalibrationWorkTableTOsIndex = 0;
                            this._socketLabelWareCalibrationWorkTableTOsIndex = 0;
                        }
                    }
                    else
                    {
                        Close = true;
                        this._eventAggregator.GetEvent<WorkListItemRemoveEvent>().Publish(new WorkListItemRemoveEventArgs(currentactivetipcalibrationpageindex, true, this._spotSocketCalibrationWorkTableTOsCompleted, this._socketLabelwareCalibrationWorkTableTOsCompleted));
                        EjectAndMoveTORestPosition();
                    }
                }
                else
                {
                    Close = true;
                }
            }           
        }

        /// <summary>
        /// Walks Pages in order and returns invalidPage plus the number of valid pages; for
        /// example, -1 with three valid pages returns 2. The k-th valid Z page adds the k-th Z
        /// entry and the k-th valid XY page adds the k-th XY entry. Pages therefore match their own
        /// entries only when the valid pages of each kind form a leading run. The cursors keep
        /// counting from where the last call left them.
        /// </summary>
        private int GetPages(int invalidPage)
        {
            foreach (var pageValidation in this.Pages)
            {
                if (pageValidation.IsPageValid)
                {
                    invalidPage++;
                    if (pageValidation.StepLabel == Labels.Calibration_ZCalibrationViewModel_StepMarker_lbl)
                    {
                        this._spotSocketCalibrationWorkTableTOsCompleted.Add(this._spotSocketPipettorCalibrationWorkTableTOs[this._spotSocketCalibrationWorkTableTOsIndex]);
                        this._spotSocketCalibrationWorkTableTOsIndex = this._spotSocketCalibrationWorkTableTOsIndex + 1;
                    }
                    if (pageValidation.StepLabel == Labels.Calibration_XYCalibrationViewModel_StepMarker_lbl)
                    {
                        this._socketLabelwareCalibrationWorkTableTOsCompleted.Add(this._socketLabwareCalibrationWorkTableTOs[this._socketLabelWareCalibrationWorkTableTOsIndex]);
                        this._socketLabelWareCalibrationWorkTableTOsIndex = this._socketLabelWareCalibrationWorkTableTOsIndex + 1;
                    }
                }
            }
            return invalidPage;
        }

        /// <summary>
        /// Must be called before OnPrepare, which reads both values to build the pages. The lists
        /// are stored as given, not copied.
        /// </summary>
        public void Initialize(string title, IRalsatraObservableList<CalibrationWorkTableTO> calibrationWorkTableTO, List<CalibrationWorkList> calibrationWorkList)
        {
            this.CalibrationWorkTableTOValues = calibrationWorkTableTO;
            this.CalibrationWorkListValue = calibrationWorkList;           
        }

        /// <summary>
        /// Shows the busy dialog, then ejects the tip and moves the arm. On success, the published
        /// ShowBusyDialogEvent is handled by ShowBusyDialog, which closes that dialog. The listed
        /// WCF failures are logged and swallowed, and other exceptions propagate. The proxy and
        /// the busy dialog are closed in every case.
        /// </summary>
        private void EjectAndMoveTORestPosition()
        {
            // A new proxy is resolved for every call so that the finally block can close exactly
            // the connection this method opened.
            ICoreEngineRobotAccessProxy coreEngineRobotAccessProxy = this.Container.Resolve<ICoreEngineRobotAccessProxy>();
            
            this._busyDialogViewModel.Show(Messages.Move_Confirmation_msg);

            try
            {
                coreEngineRobotAccessProxy.EjectTip(true);
                coreEngineRobotAccessProxy.MoveToRestPosition();
                // ShowBusyDialog receives this event only while the wizard is subscribed, which is
                // between OnActivate and OnDeactivate.
                this._eventAggregator.GetEvent<ShowBusyDialogEvent>().Publish(new ShowBusyDialogEventArgs());
            }
            catch (EndpointNotFoundException ex)
            {
                this.GetLogger().Log(RalsatraLogCategory.UserInterface, ex);
            }
            catch (CommunicationException ex)
            {
                this.GetLogger().Log(RalsatraLogCategory.UserInterface, ex);
            }
            catch (TimeoutException ex)
            {
                this.GetLogger().Log(RalsatraLogCategory.UserInterface, ex);
            }
            finally
            {
                this.CloseConnection(coreEngineRobotAccessProxy);
                // Calling the handler directly closes the dialog if it is still active, whether or
                // not the event above was published or handled.
                this.ShowBusyDialog(null);
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design","CA1031:DoNotCatchGeneralExceptionTypes", Justification = "The behavior is same for all exception types.")]
        private void CloseConnection(System.ServiceModel.ICommunicationObject proxy)
        {
            // A null proxy is skipped. Otherwise closing the connection, and logging any problem
            // while doing so, is left to ProxyCloseConnection.
            if (proxy != null)
            {
                ProxyCloseConnection.CloseConnection(proxy, this.GetLogger());
            }
        }

        /// <summary>
        /// Creates the local commands.
        /// </summary>
        private void CreateLocalCommands()
        {
            // Each command pairs an execute handler with its CanExecute check. Back and Next are
            // refreshed through ReevaluateCommandsCanExecute.
            this.BackCommand = new RalsatraCommand(this, this.BackCommandExecute, this.BackCommandCanExecute);
            this.NextCommand = new RalsatraCommand(this, this.NextCommandExecute, this.NextCommandCanExecute);
            this.CloseCommand = new RalsatraCommand(this, this.CloseCommandExecute, this.CloseCommandCanExecute);
        }

        /// <summary>
        /// Reevaluates the commands.
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            // The base class refreshes its own commands first; this override then adds Back and
            // Next, whose state depends on CurrentStep and the current page.
            base.ReevaluateCommandsCanExecute();
            this.BackCommand.RaiseCanExecuteChanged();
            this.NextCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Registers the fixed page view models.
        /// </summary>
        protected override void OnRegisterFixedPageViewModels()
        {
            // The tip adapter page is the only fixed page; every XY and Z page is added as a
            // flexible page in OnPrepare.
            this.AddFixedPageViewModel(this._tipAdapterCalibrationViewModel);
        }
        
        /// <summary>
        /// Finishes the wizard.
        /// </summary>
        protected override void OnFinishWizard()
        {
        }

        /// <summary>
        /// Check whether CoreEngine Service is available.
        /// </summary>
        private void CheckCoreEngineServiceAvailable(CoreEngineStatusCheckEventArgs args)
        {
            // A stopped service disables the view and a running one enables it again.
            if (!args.IsCoreEngineRunning)
            {
                this.DisableCalibrationView = true;
            }
            else
            {
                this.DisableCalibrationView = false;
            }
        }

        private void OnInstrumnetStateChange(InstrumentStatusEventArgs args)
        {
            // Only NotReady and Ready change the flag. Any other instrument state leaves the view
            // as it was.
            if (args.InstrumentState == InstrumentState.NotReady)
            {
                this.DisableCalibrationView = true;
            }
            else if (args.InstrumentState == InstrumentState.Ready)
            {
                this.DisableCalibrationView = false;
            }
        }

        private void ShowBusyDialog(ShowBusyDialogEventArgs args)
        {
            // The event arguments are ignored. The dialog is closed only if it is a ViewModelBase
            // that is currently active, so a dialog of any other type is never closed here.
            var busyDialog = this._busyDialogViewModel as ViewModelBase;
            if (busyDialog != null && busyDialog.IsActive)
            {
                this._busyDialogViewModel.Close();
            }
        }

        /// <summary>
        /// Stops the wizard from outside. It closes any active busy dialog, rebuilds the completed
        /// lists from the valid pages, publishes them, and closes without moving the robot.
        /// </summary>
        private void StopCalibrationProcess(StopCalibrationEventArgs args)
        {
            var busyDialog = this._busyDialogViewModel as ViewModelBase;
            if (busyDialog != null && busyDialog.IsActive)
            {
                this._busyDialogViewModel.Close();
            }
            
            int tipCalibrationCurrentPageIndex = -1;
            // The lists are cleared so that GetPages collects from an empty start. The cursors are
            // not reset, so they continue from any earlier count.
            this._spotSocketCalibrationWorkTableTOsCompleted.Clear();
            this._socketLabelwareCalibrationWorkTableTOsCompleted.Clear();
            // Captured before GetPages, unlike in CloseCommandExecute, so the published index is
            // the Z cursor as it was before this pass.
            int selectedPageIndex = this._spotSocketCalibrationWorkTableTOsIndex;
            tipCalibrationCurrentPageIndex = GetPages(tipCalibrationCurrentPageIndex);
            this._eventAggregator.GetEvent<WorkListItemRemoveEvent>().Publish(new WorkListItemRemoveEventArgs(selectedPageIndex, true, this._spotSocketCalibrationWorkTableTOsCompleted, this._socketLabelwareCalibrationWorkTableTOsCompleted));

            this.Close = true;                      
        }
    }
}
#pragma warning restore CA1031 // Do not catch general exception types
