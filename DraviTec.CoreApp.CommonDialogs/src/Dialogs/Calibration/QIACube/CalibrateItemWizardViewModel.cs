/*
 * Drives a calibration wizard built from worktable entries. Initialize stores the entries and the
 * work list, and OnPrepare splits the entries into XY pages and height (Z) pages, adding one page
 * view model for each. Back and Next move a step counter that drives the progress percentage.
 * Every page is given a callback that homes all axes on its first call only. Closing walks the
 * valid pages to collect the calibrated entries, may ask for confirmation, then publishes a
 * removal event, ejects the tip and parks the robot. Event subscriptions made on activate are
 * undone on deactivate, and those made in prepare are undone on release; instrument and
 * core-engine status events toggle DisableCalibrationView.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Windows;
using Microsoft.Practices.Composite.Events;
using Unity;
using Unity.Lifetime;
using Unity.Resolution;
using DraviTec.CoreApp.Controls;
using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
using DraviTec.CoreApp.Infrastructure;
using DraviTec.CoreApp.Infrastructure.Events;
using DraviTec.CoreApp.Infrastructure.Events.Calibration;
using DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus;
using DraviTec.CoreApp.Infrastructure.Utility;
using DraviTec.CoreApp.ObjectModel.DataType;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.Calibration;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.QIACube
{
    #region CalibeateItemWizardViewModel
    /// <summary>
    /// View model of the calibrate item wizard.
    /// </summary>
    public partial class CalibrateItemWizardViewModel : FlexibleWizardViewModelBase, ICalibrateItemWizardViewModel
    {
        /// <summary>
        /// Logs activation and subscribes ShowBusyDialog. OnDeactivate removes the same handler, so
        /// this subscription lasts only while the wizard is active.
        /// </summary>
        protected override void OnActivate()
        {
            var message = new RalsatraMessage(Resources.LogMessages.MessageKeys.Calibration_OnActivate_Called_log, DisplayName);
            GetLogger().Log(RalsatraLogLevel.Trace, RalsatraLogCategory.GUI, message);

            // This subscription lets the ShowBusyDialogEvent published in
            // EjectAndMoveTORestPosition close the busy dialog opened there.
            eventAggregator.GetEvent<ShowBusyDialogEvent>().Subscribe(ShowBusyDialog);
            base.OnActivate();
        }

        #region  Methods

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Needed.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Needed")]
        protected override void OnPrepare()
        {
            base.OnPrepare();

            // These two subscriptions are paired with the Unsubscribe calls in OnRelease, not
            // OnDeactivate, so they stay live until the wizard is released.
            eventAggregator.GetEvent<StopCalibrationEvent>().Subscribe(StopCalibrationProcess);
            eventAggregator.GetEvent<InstrumentStatusEvent>().Subscribe(OnInstrumnetStateChange);
            //Here we iterate over table of calibration to choose layouts for these tips we shoud choose
            // each calibration work table layouts requires "Z" axis calibration except tip (tips only x,y).
            xyCalibrationEntries = new RalsatraObservableList<CalibrationWorkTableTO>();
            heightCalibrationCandidates = new RalsatraObservableList<CalibrationWorkTableTO>();
            // Counts entries whose AllowHeightCalibration is false, whatever their labware type.
            // It is subtracted later so that TotalEntries counts each page once.
            int tipCount = 0;
            for (int index = 0; index < CalibrationWorkTableTOValues.Count; index++)
            {
                if (!CalibrationWorkTableTOValues[index].AllowHeightCalibration)
                {
                    tipCount = tipCount + 1;
                }
            }
            // Builds the XY list in input order. Every entry gets an XY page except a NullSocket
            // entry whose AdapterID and CalibrateWorkTablePosition match an entry already added,
            // so such an entry is dropped only when its match came earlier.
            foreach (CalibrationWorkTableTO entry in CalibrationWorkTableTOValues)
            {
                if (entry.SelectedLabwareType == CalibrateWorkTableLabwareType.Tip.ToString())
                {
                    xyCalibrationEntries.Add(entry);
                }
                else
                {
                    if (entry.SelectedLabwareType == CalibrateWorkTableLabwareType.NullSocket.ToString()
                        && xyCalibrationEntries.Any(
                        m => m.AdapterID == entry.AdapterID && m.CalibrateWorkTablePosition == entry.CalibrateWorkTablePosition))
                    {
                        continue;
                    }
                    xyCalibrationEntries.Add(entry);
                }
            }

            // here is the x,y only tips.
            foreach (CalibrationWorkTableTO entry in CalibrationWorkTableTOValues)
            {
                // Entries without height calibration are always added, so their count here equals
                // tipCount. An entry with height calibration is added only if neither the same
                // reference nor an entry with the same AdapterID and LabwareID is already present,
                // so one Z page serves each adapter/labware pair.
                if (!entry.AllowHeightCalibration)
                {
                    heightCalibrationCandidates.Add(entry);
                }
                else
                    if (!heightCalibrationCandidates.Contains(entry) &&
                    !heightCalibrationCandidates.Any(m => m.AdapterID == entry.AdapterID && m.LabwareID == entry.LabwareID))
                {
                    heightCalibrationCandidates.Add(entry);
                }
            }

            // Adds one XY page per entry, in list order. Each page gets its own region name made
            // of the label plus the index, so index 2 gives the label followed by "2". The
            // labwareXYCalibrationViewModel field holds only the page just resolved; the list
            // keeps them all.
            for (int count = 0; count < xyCalibrationEntries.Count; count++)
            {
                RegionName = string.Concat(Resources.Labels.Calibration_WorkListWizard_PipettorRegionNameXY_lbl, count);

                // AddXY Tip, Adapter, labware , worktableposition.
                labwareXYCalibrationViewModel = this.Container.Resolve<ILabwareXYCalibrationViewModel>();
                // Every page gets the same MoveToHomeForLabware callback. The isHomed flag in that
                // callback means homing runs at most once per wizard instance.
                labwareXYCalibrationViewModel.PerformCalibrationStart(MoveToHomeForLabware);
                labwareXYCalibrationViewModel.InitializeRegions(RegionName);
                labwareXYCalibrationViewModel.Initialize(xyCalibrationEntries[count]);
                labwareXYCalibrationViewModels.Add(labwareXYCalibrationViewModel);
                labwareXYCalibrationViewModels[count].IsPageEnabled = true;
                AddFlexiblePageViewModel(labwareXYCalibrationViewModels[count]);
            }

            // Worked example: tips T1 and T2 without height calibration; L1 and L2 with the same
            // AdapterID and LabwareID; L3 with another pair; the three labware entries allow
            // height calibration. The XY list has 5 entries, the candidates are T1, T2, L1 and L3
            // (4), and tipCount is 2. TotalEntries = 5 + 4 - 2 = 7, which is 5 XY pages plus 2 Z
            // pages.
            TotalEntries = xyCalibrationEntries.Count + heightCalibrationCandidates.Count - tipCount;

            zCalibrationEntries = new RalsatraObservableList<CalibrationWorkTableTO>();
            // The Z list is the candidates minus the entries without height calibration, so its
            // count is heightCalibrationCandidates.Count - tipCount.
            foreach (CalibrationWorkTableTO entry in heightCalibrationCandidates)
            {
                if (entry.AllowHeightCalibration)
                {
                    zCalibrationEntries.Add(entry);
                }
            }

            for (int count1 = 0; count1 < zCalibrationEntries.Count; count1++)
            {
                //AddZ Tip, adapter, labware, worktableposition.
                RegionName = string.Concat(Resources.Labels.Calibration_WorkListWizard_PipettorRegionNameZ_lbl, count1);
                labwareZCalibrationViewModel = Container.Resolve<ILabwareZCalibrationViewModel>();
                // Only the final Z page is flagged IsLastPage. With no Z entries, no page gets the
                // flag.
                if (count1 == (zCalibrationEntries.Count - 1))
                {
                    labwareZCalibrationViewModel.IsLastPage = true;
                }

                labwareZCalibrationViewModel.PerformCalibrationStart(MoveToHomeForLabware);
                labwareZCalibrationViewModel.InitializeRegions(RegionName);
                labwareZCalibrationViewModel.Initialize(zCalibrationEntries[count1]);
                labwareZCalibrationViewModels.Add(labwareZCalibrationViewModel);
                labwareZCalibrationViewModels[count1].IsPageEnabled = true;
                AddFlexiblePageViewModel(labwareZCalibrationViewModels[count1]);
            }

            // The refill-tips page receives the work list stored by Initialize. The table values
            // read above come from Initialize too, so Initialize must run before OnPrepare.
            refillTipsViewModel.Initialize(CalibrationWorkListValue);
        }

        /// <summary>
        /// This method calls a step to move to home to get the absolute moment.
        /// </summary>
        private void MoveToHomeForLabware()
        {
            // isHomed is set before HomeAllAxis runs, so later pages skip homing even when that
            // call ended in one of the exceptions HomeAllAxis catches.
            if (!isHomed)
            {
                isHomed = true;
                HomeAllAxis();
            }
        }
        
        /// <summary>
        /// Homes the XYZ to get the absolute moment
        /// </summary>
        private void HomeAllAxis()
        {
            // A fresh proxy is resolved on each call and closed in finally, whether or not
            // HomeAllAxes succeeds.
            var maintenanceProxy = this.Container.Resolve<ICoreEngineMaintenanceProxy>();
            try
            {
                // EndpointNotFoundException derives from CommunicationException, so it must be
                // caught first. All three catches show the same connection-failed message; other
                // exception types are not caught here but still pass through finally.
                maintenanceProxy.HomeAllAxes();
            }
            catch (EndpointNotFoundException ex)
            {
                HandleWcfException(ex, new RalsatraMessage(Resources.ErrorMessages.MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
            }
            catch(CommunicationException ex)
            {
                HandleWcfException(ex, new RalsatraMessage(Resources.ErrorMessages.MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
            }
            catch (TimeoutException ex)
            {
                HandleWcfException(ex, new RalsatraMessage(Resources.ErrorMessages.MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
            }
            finally
            {
                CloseConnection(maintenanceProxy);
            }
        }

        /// <summary>
        /// Logs the exception under the Exceptions category, shows the given message in an error
        /// dialog, then logs the same message at Error level under GUI.
        /// </summary>
        private void HandleWcfException(Exception ex, RalsatraMessage errorMessage)
        {
            GetLogger().Log(RalsatraLogCategory.Exceptions, ex);
            var errorDialog = this.Container.Resolve<IErrorDialogViewModel>();
            errorDialog.ShowError(errorMessage, Resources.Labels.ErrorDialog_HeaderName_lbl);
            GetLogger().Log(RalsatraLogLevel.Error, RalsatraLogCategory.GUI, errorMessage);
        }

        protected override void OnDeactivate()
        {
            var message = new RalsatraMessage(Resources.LogMessages.MessageKeys.Calibration_OnDeactivate_Called_log, DisplayName);
            GetLogger().Log(RalsatraLogLevel.Trace, RalsatraLogCategory.GUI, message);
            // Removes the handler added in OnActivate, so busy-dialog events are ignored while the
            // wizard is inactive.
            eventAggregator.GetEvent<ShowBusyDialogEvent>().Unsubscribe(ShowBusyDialog);
            base.OnDeactivate();
        }

        /// <summary>
        /// Raises the <see cref="FlexibleWizardViewModelBase.Release"/> event.
        /// </summary>
        protected override void OnRelease()
        {
            // Base release runs first, then the handlers are detached. StopCalibrationEvent and
            // InstrumentStatusEvent were subscribed in OnPrepare.
            base.OnRelease();
            eventAggregator.GetEvent<CoreEngineStatusCheckEvent>().Unsubscribe(CheckCoreEngineServiceAvailable);
            eventAggregator.GetEvent<InstrumentStatusEvent>().Unsubscribe(OnInstrumnetStateChange);
            eventAggregator.GetEvent<StopCalibrationEvent>().Unsubscribe(StopCalibrationProcess);
        }

        #endregion

        #region Variables

        /// <summary>
        /// A flag that represents whether all motors are already homed.
        /// </summary>
        private bool isHomed;


        /// <summary>
        /// The progress percentage.
        /// </summary>
        private double progressPercentage;

        /// <summary>
        /// Bound flag. It is set while the core engine is down or not running, and cleared when the
        /// engine runs again or the instrument goes Idle.
        /// </summary>
        private bool disableCalibrationView;

        /// <summary>
        /// Shown once Next moves past step 0 and hidden when Back returns to step 0.
        /// </summary>
        private bool progressVisible;

        /// <summary>
        /// Current step
        /// </summary>
        private int currentStep;

        /// <summary>
        /// Event Agreegator 
        /// </summary>
        private IEventAggregator eventAggregator;

        /// <summary>
        /// Set to true to end the wizard, by CloseCommandExecute (unless the confirmation is
        /// declined) and by StopCalibrationProcess.
        /// </summary>
        private bool close;

        /// <summary>
        /// The Selected Worktable
        /// </summary>
        private WorkTableTO worktableTO;

        /// <summary>
        /// A string containing the display name type.
        /// </summary>
        private string displayNameType;

        /// <summary>
        /// A string containing the region names.
        /// </summary>
        private string regionName;
     
        /// <summary>
        /// Fixed page, registered in OnRegisterFixedPageViewModels and initialized with the work
        /// list in OnPrepare.
        /// </summary>
        private IRefillTipsForQIACubeViewModel refillTipsViewModel;

        /// <summary>
        /// Holds only the XY page most recently resolved in OnPrepare's loop.
        /// </summary>
        private ILabwareXYCalibrationViewModel labwareXYCalibrationViewModel;

        /// <summary>
        /// All XY pages in the order added; each index matches the same index in
        /// xyCalibrationEntries.
        /// </summary>
        private IRalsatraObservableList<ILabwareXYCalibrationViewModel> labwareXYCalibrationViewModels;

        private ILabwareZCalibrationViewModel labwareZCalibrationViewModel;

        /// <summary>
        /// All Z pages in the order added; each index matches the same index in
        /// zCalibrationEntries.
        /// </summary>
        private IRalsatraObservableList<ILabwareZCalibrationViewModel> labwareZCalibrationViewModels;

        /// <summary>
        /// One entry per XY page, built in OnPrepare and indexed by xyCalibratedCount when closing.
        /// </summary>
        private IRalsatraObservableList<CalibrationWorkTableTO> xyCalibrationEntries; 

        /// <summary>
        /// Entries without height calibration plus one entry per AdapterID/LabwareID pair with
        /// height calibration; zCalibrationEntries is drawn from it.
        /// </summary>
        private IRalsatraObservableList<CalibrationWorkTableTO> heightCalibrationCandidates;

        /// <summary>
        /// Shown while the tip is ejected and the robot parks. It is closed by ShowBusyDialog, by
        /// StopCalibrationProcess or by the finally block in EjectAndMoveTORestPosition.
        /// </summary>
        private IBusyDialogViewModel busyDialogViewModel;

        /// <summary>
        /// Running count of valid Z pages found by the page walk in CloseCommandExecute. It is used
        /// as the next index into zCalibrationEntries and reset to 0 only when the close
        /// confirmation is declined.
        /// </summary>
        private int zCalibratedCount;

        /// <summary>
        /// Running count of valid XY pages found by the same walk, used as the next index into
        /// xyCalibrationEntries. Its value after the walk is the count sent with the removal event.
        /// </summary>
        private int xyCalibratedCount;

        /// <summary>
        /// XY entries whose pages were valid at close, sent with the removal event.
        /// </summary>
        private IRalsatraObservableList<CalibrationWorkTableTO> xyCalibratedEntries;

        /// <summary>
        /// Entries that allow height calibration, one per Z page.
        /// </summary>
        private IRalsatraObservableList<CalibrationWorkTableTO> zCalibrationEntries;

        /// <summary>
        /// Number of Next steps possible: XY pages plus Z pages.
        /// </summary>
        private int totalEntries;

        private IRalsatraObservableList<CalibrationWorkTableTO> calibrationWorkTableTOValues;

        private List<CalibrationWorkList> calibrationWorkListValue;
        
        /// <summary>
        /// Starts as a new empty instance, so the getter does not return null before the setter is
        /// used.
        /// </summary>
        private CalibrationWorkTableTO singleCalibrationWorkTableTO = new CalibrationWorkTableTO();

        /// <summary>
        /// Back Command
        /// </summary>
        private RalsatraCommand backCommand;

        /// <summary>
        /// Next Command
        /// </summary>
        private RalsatraCommand nextCommand;

        /// <summary>
        /// Cancel Command
        /// </summary>
        private RalsatraCommand closeCommand;
        #endregion

        #region Properties

        /// <summary>
        /// Raises PropertyChanged only on an actual change, like the other bound setters with an
        /// equality check here.
        /// </summary>
        public bool DisableCalibrationView
        {
            get
            {
                return disableCalibrationView;
            }
            set
            {
                if (disableCalibrationView != value)
                {
                    disableCalibrationView = value;
                    OnPropertyChanged(() => DisableCalibrationView);
                }
            }
        }

        public bool ProgressVisible
        {
            get
            {
                return progressVisible;
            }
            set
            {
                if (progressVisible != value)
                {
                    progressVisible = value;
                    OnPropertyChanged(() => ProgressVisible);
                }
            }
        }

        /// <summary>
        /// Gets or Sets the value that denotes whether the wizard is closed.
        /// </summary>
        public bool Close
        {
            get
            {
                return close;
            }
            set
            {
                if (close != value)
                {
                    close = value;
                    OnPropertyChanged(() => Close);
                }
            }
        }

        /// <summary>
        /// Gets or sets the display name>
        /// </summary>
        public string DisplayNameType
        {
            get
            {
                return displayNameType;
            }
            set
            {
                if (displayNameType != value)
                {
                    displayNameType = value;
                    OnPropertyChanged(() => DisplayNameType);
                }
            }
        }

        /// <summary>
        /// Set once in OnPrepare and raises no change notification.
        /// </summary>
        public int TotalEntries
        {
            get
            {
                return totalEntries;
            }
            private set
            {
                totalEntries = value;
            }
        }

        /// <summary>
        /// Gets or Sets the ListCalibrationWorkTableTO.
        /// </summary>
        public IRalsatraObservableList<CalibrationWorkTableTO> CalibrationWorkTableTOValues
        {
            // Holds the same list reference passed to Initialize, which edits it in place.
            get
            {
                return calibrationWorkTableTOValues;
            }
            private set
            {
                calibrationWorkTableTOValues = value;
            }
        }

        /// <summary>
        /// Gets or Sets the calibration work list.
        /// </summary>
        public List<CalibrationWorkList> CalibrationWorkListValue
        {
            get
            {
                return calibrationWorkListValue;
            }
            private set
            {
                calibrationWorkListValue = value;
            }
        }

        /// <summary>
        /// Gets or Sets the Selected WorktableTO property value.
        /// </summary>
        public WorkTableTO WorktableTO
        {
            get
            {
                return worktableTO;
            }
            // Unlike most setters here, this one raises PropertyChanged even when the value is
            // unchanged.
            set
            {
                worktableTO = value;
                OnPropertyChanged(() => WorktableTO);
            }
        }

        public CalibrationWorkTableTO SingleCalibrationWorkTableTO
        {
            get
            {
                return singleCalibrationWorkTableTO;
            }
            // Plain assignment with no change notification.
            set
            {
                singleCalibrationWorkTableTO = value;
            }
        }

        /// <summary>
        /// Gets the back command.
        /// </summary>
        /// <value>The back command.</value>
        public RalsatraCommand BackCommand
        {
            get
            {
                return backCommand;
            }
            private set
            {
                backCommand = value;
            }
        }

        /// <summary>
        /// Gets the next command.
        /// </summary>
        /// <value>The next command.</value>
        public RalsatraCommand NextCommand
        {
            get
            {
                return nextCommand;
            }
            private set
            {
                nextCommand = value;
            }
        }

        /// <summary>
        /// Gets the Cancel command.
        /// </summary>
        /// <value>The Cancel command.</value>
        public RalsatraCommand CloseCommand
        {
            get
            {
                return closeCommand;
            }
            private set
            {
                closeCommand = value;
            }
        }

        /// <summary>
        /// Counts the Next steps taken and starts at 0. It drives ProgressPercentage and both the
        /// Back and Next can-execute checks.
        /// </summary>
        public int CurrentStep
        {
            get
            {
                return currentStep;
            }
            set
            {
                if (currentStep != value)
                {
                    currentStep = value;
                    OnPropertyChanged(() => CurrentStep);
                }
            }
        }

        /// <summary>
        /// Gets or Sets the RegionName property value.
        /// </summary>
        public string RegionName
        {
            get
            {
                return regionName;
            }
            set
            {
                if (regionName != value)
                {
                    regionName = value;
                    OnPropertyChanged(() => RegionName);
                }
            }
        }

        /// <summary>
        /// Gets or sets the progress percentage.
        /// </summary>
        public double ProgressPercentage
        {
            get
            {
                return progressPercentage;
            }
            set
            {
                if (progressPercentage != value)
                {
                    progressPercentage = value;
                    OnPropertyChanged(() => ProgressPercentage);
                }
            }
        }
        #endregion
     
        #region Command Methods
        /// <summary>
        /// Backs the command execute.
        /// </summary>
        /// <param name="args">The arg.</param>
        private void BackCommandExecute(EmptyCommandArgument args)
        {
            var message = new RalsatraMessage(Resources.LogMessages.MessageKeys.Calibration_ButtonClicked_log, Resources.Labels.Calibration_WorkList_Wizard_Back_btn);
            GetLogger().Log(RalsatraLogLevel.Trace, RalsatraLogCategory.GUI, message);

            // Decrements before computing progress. From step 4 of 7 the step becomes 3 and
            // progress is 3 / 7 * 100 ≈ 42.86. The division is in double, so a zero TotalEntries
            // yields NaN or infinity rather than throwing.
            --CurrentStep;
            ProgressPercentage = (Convert.ToDouble(CurrentStep) / Convert.ToDouble(TotalEntries)) * 100;
            if (CurrentStep == 0)
            {
                ProgressVisible = false;
            }

            // The page moves after the counter update, and the label check below reads the page
            // reached by this move.
            MoveToPreviousPageCommand.Execute(null);

            // Any page whose StepLabel is not the XY marker, including a page that is not a
            // calibration page, shows the Z progress label.
            if (CurrentPage.StepLabel == Resources.Labels.Calibration_XYCalibrationViewModel_StepMarker_lbl)
            {
                DisplayNameType = Resources.Labels.Calibration_XYCalibrationViewModel_Progress_lbl;
            }
            else
            {
                DisplayNameType = Resources.Labels.Calibration_ZCalibrationViewModel_Progress_lbl;
            }

            // Can-execute must be re-raised because CurrentStep changed, and both
            // BackCommandCanExecute and NextCommandCanExecute read it.
            ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Executes the next command, executes only at time of calibration.
        /// </summary>
        /// <param name="args">The arg.</param>
        private void NextCommandExecute(EmptyCommandArgument args)
        {
            // For example, step 6 of 7 becomes 7 and progress 100. NextCommandCanExecute then
            // returns false because CurrentStep equals TotalEntries.
            ++CurrentStep;
            ProgressPercentage = (Convert.ToDouble(CurrentStep) / Convert.ToDouble(TotalEntries)) * 100;
            if (CurrentStep > 0)
            {
                ProgressVisible = true;
            }

            MoveToNextPageCommand.Execute(null);

            if (CurrentPage.StepLabel == Resources.Labels.Calibration_XYCalibrationViewModel_StepMarker_lbl)
            {
                DisplayNameType = Resources.Labels.Calibration_XYCalibrationViewModel_Progress_lbl;
            }
            else
            {
                DisplayNameType = Resources.Labels.Calibration_ZCalibrationViewModel_Progress_lbl;
            }

            ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Determines whether the Back Command can execute.
        /// </summary>
        /// <param name="args">The args.</param>
        /// <returns>Returns false on the first steps or while calibration data is unsaved</returns>
        private bool BackCommandCanExecute(EmptyCommandArgument args)
        {
            var message = new RalsatraMessage(Resources.LogMessages.MessageKeys.Calibration_ButtonClicked_log, Resources.Labels.Calibration_WorkList_Wizard_Back_btn);
            GetLogger().Log(RalsatraLogLevel.Trace, RalsatraLogCategory.GUI, message);

            // Back is blocked at steps 0 and 1, so the first Next step can't be undone. It is also
            // blocked whenever CalibrationUnsavedData reports unsaved data.
            if ((CurrentStep == 1) || (CurrentStep == 0) || CalibrationUnsavedData.IsUnsavedData)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Determines whether the Next Command can execute.
        /// </summary>
        /// <param name="args">The arg.</param>
        /// <returns>
        /// True or False
        /// </returns>
        private bool NextCommandCanExecute(EmptyCommandArgument args)
        {
            var message = new RalsatraMessage(Resources.LogMessages.MessageKeys.Calibration_ButtonClicked_log, Resources.Labels.Calibration_WorkList_Wizard_Next_btn);
            GetLogger().Log(RalsatraLogLevel.Trace, RalsatraLogCategory.GUI, message);

            // Next is allowed only while the current page is valid and the step counter hasn't
            // reached TotalEntries. With TotalEntries 0, Next is never allowed from step 0.
            if (CurrentPage.IsPageValid && CurrentStep != TotalEntries)
            {
                return true;
            }
            return false;
        }

        private bool CloseCommandCanExecute(EmptyCommandArgument args)
        {
            // Always true, which is why ReevaluateCommandsCanExecute doesn't re-raise
            // CloseCommand.
            return true;
        }

        private void CloseCommandExecute(EmptyCommandArgument args)
        {
            // Collects the entries of valid Z pages for the removal event; xyCalibratedEntries
            // collects the XY entries.
            IRalsatraObservableList<CalibrationWorkTableTO> calibratedLWOrTpsList = new RalsatraObservableList<CalibrationWorkTableTO>();
            int currentpageNumber = -1;

            var message = new RalsatraMessage(Resources.LogMessages.MessageKeys.Calibration_ButtonClicked_log, Resources.Labels.Calibration_WorkList_Wizard_Close_btn);
            GetLogger().Log(RalsatraLogLevel.Trace, RalsatraLogCategory.GUI, message);

            var confirmationDialogViewModel = this.Container.Resolve<IConfirmationDialogViewModel>();

            // Each valid Z-marked page adds zCalibrationEntries[zCalibratedCount], and each valid
            // XY-marked page adds xyCalibrationEntries[xyCalibratedCount]. So the k-th valid page
            // of a kind maps to the k-th entry of that kind. Invalid pages and pages with other
            // labels add nothing.
            foreach (IWizardPageViewModel page in Pages)
            {
                if (page.IsPageValid)
                {
                    currentpageNumber++;
                    if (page.StepLabel == Resources.Labels.Calibration_ZCalibrationViewModel_StepMarker_lbl)
                    {
                        calibratedLWOrTpsList.Add(zCalibrationEntries[zCalibratedCount]);
                        ++zCalibratedCount;
                    }

                    if (page.StepLabel == Resources.Labels.Calibration_XYCalibrationViewModel_StepMarker_lbl)
                    {
                        //Do not Add Z Axis calibrated tips to the list, only x,y calibrated tips
                        // this count is being used to remove the calibrated tips from the screen.
                        xyCalibratedEntries.Add(xyCalibrationEntries[xyCalibratedCount]);
                        ++xyCalibratedCount;
                    }
                }
            }

            // This is captured after the page walk, so it holds the number of valid XY pages. It is
            // the count the removal event receives.
            int tmpDisplayXYCountToRemove = xyCalibratedCount;
            // The confirmation and the robot moves apply only when the current page is an XY or Z
            // calibration page. From any other page the wizard just closes.
            if ((CurrentPage.StepLabel == Resources.Labels.Calibration_ZCalibrationViewModel_StepMarker_lbl)| (CurrentPage.StepLabel == Resources.Labels.Calibration_XYCalibrationViewModel_StepMarker_lbl))
            {
                // If LastPage is valid, the wizard closes without asking. Otherwise the user must
                // confirm leaving an incomplete calibration.
                if (!LastPage.IsPageValid)
                {
                    var cancel = new RalsatraMessage(Resources.Messages.MessageKeys.Configuration_Calibratin_CloseButton_IncompleteCalibration_msg);
                    GetLogger().Log(RalsatraLogLevel.Trace, RalsatraLogCategory.GUI, cancel);

                    MessageBoxResult value = confirmationDialogViewModel.ShowConfirmation(cancel, Resources.Messages.Confirmation_msg);
                    GetLogger().Log(RalsatraLogLevel.Trace, RalsatraLogCategory.GUI, new RalsatraMessage(Resources.LogMessages.MessageKeys.Calibration_UserSelection_log, Resources.Labels.Calibration_Volume_Cancel_btn));

                    // OK closes the wizard and publishes the removal event with the XY count, true
                    // and both entry lists, then ejects the tip and parks the robot.
                    if (value == MessageBoxResult.OK)
                    {
                        //Exiting the Calibration wizard.
                        Close = true;

                        if (zCalibratedCount >= 0)
                        {
                            eventAggregator.GetEvent<WorkListItemRemoveEvent>().Publish(new WorkListItemRemoveEventArgs(tmpDisplayXYCountToRemove, true, calibratedLWOrTpsList, xyCalibratedEntries));
                        }
                        EjectAndMoveTORestPosition();
                    }
                    else
                    {
                        
                        // Declining keeps the wizard open. The lists and counters are reset so the
                        // next Close click rebuilds them from a fresh page walk instead of adding
                        // to these.
                        calibratedLWOrTpsList.Clear();
                        xyCalibratedEntries.Clear();
                        zCalibratedCount = 0;
                        xyCalibratedCount = 0;
                        return;
                    }                   
                }
                else
                {
                    // Same steps as the confirmed path above, but without asking, because the last
                    // page is already valid.
                    Close = true;
                    eventAggregator.GetEvent<WorkListItemRemoveEvent>().Publish(new WorkListItemRemoveEventArgs(tmpDisplayXYCountToRemove, true, calibratedLWOrTpsList, xyCalibratedEntries));
                    EjectAndMoveTORestPosition();
                    return;
                }  
            }
            else
            {
                // No removal event and no robot movement on this path.
                Close = true;
            }
        }

        /// <summary>
        /// Initializes the specified labware calibration.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="calibrationWorkTableTO">Calibration Worktable Items.</param>
        /// <param name="calibrationWorkList">Calibration Worklist Items</param>
        public void Initialize(string title, IRalsatraObservableList<CalibrationWorkTableTO> calibrationWorkTableTO, List<CalibrationWorkList> calibrationWorkList)
        {
            // Both values are stored by reference. OnPrepare reads them, so this must run before
            // OnPrepare.
            CalibrationWorkListValue = calibrationWorkList;
            CalibrationWorkTableTOValues = calibrationWorkTableTO;

            // Picks the Carrier entries whose AdapterID is not blank; entries without an adapter
            // are left untouched.
            List<CalibrationWorkTableTO> LabWare = CalibrationWorkTableTOValues.Where(c => c.CalibrateWorkTablePosition == QCHTSocketName.Carrier.ToString() && !string.IsNullOrWhiteSpace(c.AdapterID)).ToList();

            List<CalibrationWorkTableTO> calibrationWorkTables = new List<CalibrationWorkTableTO>();
            // Keeps the first entry for each AdapterID, in list order.
            foreach (CalibrationWorkTableTO calibrationWorkTable in LabWare)
            {
                if (!calibrationWorkTables.Any(s => s.AdapterID == calibrationWorkTable.AdapterID))
                {
                    calibrationWorkTables.Add(calibrationWorkTable);
                }
            }

            // A(Carrier, adapter 1), B(Carrier, adapter 1), C(elsewhere) becomes C, A. The
            // duplicates go and the kept Carrier entries move to the end, which also sets where
            // their XY and Z pages fall in OnPrepare.
            CalibrationWorkTableTOValues.RemoveRange(LabWare);
            CalibrationWorkTableTOValues.AddRange(calibrationWorkTables);
        }

        /// <summary>
        /// The MoveToRestPosition ussed to Move instrument to its Rest Position followed by Eject tip.
        /// </summary>
        private void EjectAndMoveTORestPosition()
        {
            // The busy dialog is shown before any robot call, so it stays up during both motions.
            var robotAccessProxy = this.Container.Resolve<ICoreEngineRobotAccessProxy>();
            busyDialogViewModel.Show(Resources.Messages.Move_Confirmation_msg);

            // Connection failures here are only logged. HomeAllAxis, by contrast, also shows an
            // error dialog. Other exception types are not caught.
            try
            {
                robotAccessProxy.EjectTip(true); // adding delay after ejecting tips for previous commands. 
                // Runs only after EjectTip returns normally; an exception from EjectTip skips the
                // move to the rest position.
                robotAccessProxy.MoveToRestPosition();
                // The published event reaches ShowBusyDialog while the wizard is active, and that
                // handler closes the busy dialog.
                eventAggregator.GetEvent<ShowBusyDialogEvent>().Publish(new ShowBusyDialogEventArgs());
            }
            catch (EndpointNotFoundException exception)
            {
                GetLogger().Log(RalsatraLogCategory.GUI, exception);
            }
            catch (CommunicationException exception)
            {
                GetLogger().Log(RalsatraLogCategory.GUI, exception);
            }
            catch (TimeoutException exception)
            {
                GetLogger().Log(RalsatraLogCategory.GUI, exception);
            }
            finally
            {
                // The proxy is closed in every case. The busy dialog is closed here if still
                // active, which covers the exception paths where the event was never published.
                CloseConnection(robotAccessProxy);
                var busyDialog = busyDialogViewModel as ViewModelBase;
                if (busyDialog != null && busyDialog.IsActive)
                {
                    busyDialogViewModel.Close();
                }
            }
        }

        /// <summary>
        /// Used with try to close the connections
        /// </summary>
        /// <param name="proxy">The proxy.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "TR: The behavior is same for all exception types.")]
        private void CloseConnection(ICommunicationObject proxy)
        {
            // A null proxy is ignored. Closing is delegated to ProxyCloseConnection with this view
            // model's logger.
            if (proxy != null)
            {
                ProxyCloseConnection.CloseConnection(proxy, GetLogger());
            }
        }

        #endregion

        /// <summary>
        /// Create the local commands
        /// </summary>
        private void CreateLocalCommands()
        {
            // Binds each command to its execute and can-execute methods on this view model.
            BackCommand =
                new RalsatraCommand(
                    this,
                    BackCommandExecute, BackCommandCanExecute);

            NextCommand =
                new RalsatraCommand(
                    this,
                     NextCommandExecute, NextCommandCanExecute);

           CloseCommand =
               new RalsatraCommand(
                   this,
                   CloseCommandExecute, CloseCommandCanExecute);
        }

        /// <summary>
        /// Reevaluates whether commands can execute.
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            // The base reevaluation runs first. Close isn't re-raised because its can-execute
            // never changes.
            base.ReevaluateCommandsCanExecute();
            BackCommand.RaiseCanExecuteChanged();
            NextCommand.RaiseCanExecuteChanged();
        }

        #region IFlexibleWizardViewModelBase Members

        /// <summary>
        /// Registers the fixed pages.
        /// </summary>
        /// <remarks>
        /// Call <see cref="FlexibleWizardViewModelBase.AddFixedPageViewModel"/> with an
        /// <see cref="IFixedPageViewModel"/> to register each page.
        /// </remarks>
        protected override void OnRegisterFixedPageViewModels()
        {
            // The refill-tips page is the only fixed page; XY and Z pages are added as flexible
            // pages in OnPrepare.
            AddFixedPageViewModel(refillTipsViewModel);
        }

        /// <summary>
        /// Called when the wizard is finished (after <see cref="CanFinishWizard"/>
        /// indicates all pages are valid). Overrides must set
        /// <see cref="IFlexibleWizardViewModel.IsActive"/> to <see langword="false"/>
        /// to close the wizard.
        /// </summary>
        protected override void OnFinishWizard()
        {
        }
 
        #endregion

        /// <summary>
        /// Checks the CoreEngine service availablity.
        /// </summary>
        /// <param name="args">The arg.</param>
        private void CheckCoreEngineServiceAvailable(CoreEngineStatusCheckEventArgs args)
        {
            // Sets DisableCalibrationView to the negation of IsCoreEngineRunning.
            if (!args.IsCoreEngineRunning)
            {
                DisableCalibrationView = true;
            }
            else
            {
                DisableCalibrationView = false;
            }
        }

        /// <summary>
        /// Disables the view if instrument status changed to CoreEngineDown and enables it when Idle.
        /// </summary>
        /// <param name="args">Instrumentstatuseventargs</param>
        private void OnInstrumnetStateChange(InstrumentStatusEventArgs args)
        {
            // States other than CoreEngineDown and Idle leave the flag as it is.
            if (args.InstrumentState == InstrumentState.CoreEngineDown)
            {
                DisableCalibrationView = true;
            }
            else if (args.InstrumentState == InstrumentState.Idle)
            {
                DisableCalibrationView = false;
            }
        }

        /// <summary>
        /// Used to close the busy Dialog
        /// </summary>
        /// <param name="args">The ones that shows busy dialog will publish the event.</param>
        private void ShowBusyDialog(ShowBusyDialogEventArgs args)
        {
            // Closes the dialog only when it is a ViewModelBase that is currently active; a null
            // field is skipped as well.
            var busyDialog = busyDialogViewModel as ViewModelBase;
            if (busyDialog != null && busyDialog.IsActive)
            {
                busyDialogViewModel.Close();
            }
        }

        /// <summary>
        /// Closes the busy dialog and the wizard when the calibration is stopped.
        /// </summary>
        private void StopCalibrationProcess(StopCalibrationEventArgs args)
        {
            // Closes any active busy dialog, then ends the wizard through Close. No removal event
            // is published and the robot is not moved.
            var busyDialog = busyDialogViewModel as ViewModelBase;
            if (busyDialog != null && busyDialog.IsActive)
            {
                busyDialogViewModel.Close();
            }
            Close = true;
        }
    }
    #endregion End of Calibration Wizaed View Model clsss
}
