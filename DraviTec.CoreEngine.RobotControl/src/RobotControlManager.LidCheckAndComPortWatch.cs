namespace DraviTec.CoreEngine.RobotControl
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Diagnostics;
    using System.Globalization;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Task = System.Threading.Tasks.Task;

    using CoreEngine.Infrastructure;
    using CoreEngine.Infrastructure.Exceptions;
    using CoreEngine.Infrastructure.Interfaces;
    using CoreEngine.ObjectModel.Worktable;
    using CoreEngine.RobotControl.Resources;

    using Common.Infrastructure;
    using Common.ObjectModel;
    using Common.ObjectModel.DataModel.Monitoring;
    using AvailableOption = Common.ObjectModel.DataModel.Monitoring.AvailableOption;
    using Common.ObjectModel.DataTypes;
    using Common.ObjectModel.Inventory;
    using static Common.ObjectModel.Resources.Messages;
    using Common.ObjectModel.Worktable;

    using Microsoft.Practices.Unity.InterceptionExtension;

    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Internationalization;

    /// <summary>
    /// Performs all Robot functions.
    /// </summary>
    public partial class RobotControlManager : IRobotControlManager, IDisposable
    {
        /// <summary>
        /// Switches HEPA filter on or off.
        /// </summary>
        /// <param name="toOn">Indicates whether to switch the HEPA filter to ON.</param>
        [TagAttribute("ServiceCall")]
        public void SwitchHEPAFilter(bool toOn)
        {
            // The axis is switched before the flag is set, so if EnableAxis throws, IsHEPAFilterOn
            // keeps its previous value.
            this.EnableAxis(GlobalAxis.HepaFilter, toOn);
            RobotState.IsHEPAFilterOn = toOn;
        }

        /// <summary>
        /// Do a lid open check, for in case the lid open process has never executed before.
        /// </summary>
        [TagAttribute("ServiceCall")]
        public void LidOpenCheck()
        {
            // The result of IsLidOpen is discarded; the query is issued before StartLidCheck
            // begins the periodic check.
            SerialCommunication.IsLidOpen();
            SerialCommunication.StartLidCheck();
        }

        /// <summary>
        /// Stop lid open check.
        /// </summary>
        /// <param name="hepaFilterTurnedOn">Specify whether the HEPA filter is turned on.</param>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "Technical need.")]
        [TagAttribute("ServiceCall")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "hepa", Justification = "Required in the way given.")]
        public void StopLidCheck(bool hepaFilterTurnedOn = false)
        {
            this.SerialCommunication.StopLidCheck(hepaFilterTurnedOn);
        }

        /// <summary>
        /// Reset lid open check time.
        /// </summary>
        [TagAttribute("ServiceCall")]
        public void ResetLastLidCheckTime()
        {
            SerialCommunication.ResetLastLidCheckTime();
        }

        /// <summary>
        /// Moves to a safe wind-down configuration, before shutting down the robot.
        /// </summary>
        [TagAttribute("ServiceCall")]
        public void DoSafeShutdown()
        {
            //// start safe shutdown task
            Task.Factory.StartNew(() => DoWork());
        }

        /// <summary>
        /// Performs the shutdown operation.
        /// </summary>
        private void DoWork()
        {
            try
            {
                // In simulation only the robot's work is skipped: the finally block still reports
                // the shutdown as complete and unsubscribes.
                if (RobotState.IsSimulation)
                {
                    return;
                }

                // The loop repeats only while the lid stays open and the user picks the
                // move-to-safety option; every other outcome ends it or throws.
                bool continueWork = false;
                do
                {
                    if (this.IsLidOpen())
                    {
                        //// Creates an exception class for a "lid-open-during-software-shutdown" event.
                        var lidOpenDuringSoftwareShutdownException = new LidOpenDuringSoftwareShutdownException();

                        //// To stop the Operation Timer.
                        CoreEngineStopwatch.Stopwatch.Stop();

                        //// Asks the user how to continue.
                        var reportMessage = MonitoringManager.ReportContinuationMessage(lidOpenDuringSoftwareShutdownException.GetStatusMessage(), CoreEngineLogCategory.CoreEngine);

                        //// To start the Operation Timer.
                        CoreEngineStopwatch.Stopwatch.Start();

                        //// User wants to continue operation
                        if (reportMessage.SelectedOption is AvailableOption.MoveToSafetyPositionOption)
                        {
                            //// continue with shutdown
                        }
                        else if (reportMessage.SelectedOption is AvailableOption.CloseImmediatelyOption)
                        {
                            // Close immediately ends the loop with the lid still open, so the
                            // homing block below is skipped and only the axes are disabled.
                            continueWork = true;
                        }
                        else
                        {
                            // Any other choice throws, which skips DisableAllAxis, but the
                            // finally block still reports completion and unsubscribes.
                            throw new UserStoppedRunException();
                        }
                    }
                    else
                    {
                        continueWork = true;
                    }
                }
                while (!continueWork);

                // The lid is checked again, so homing and the safety move run only when it is
                // closed at this moment.
                if (!this.IsLidOpen())
                {
                    this.MonitoringManager.ReportNonContinuationMessage(new StatusMessage(MessageClass.Information, false, MessageKeys.CoreEngine_SafeShutdown.Id, this.MonitoringManager.Instrument.InstrumentType.ToString()), CoreEngineLogCategory.CoreEngine);
                    // The axes are homed first, so the move to the safety position starts from
                    // a known reference.
                    this.MoveAllAxesToHome(false, true, true);
                    this.MoveToSafetyPosition();
                }

                // This runs whether or not the safety move took place, as long as nothing
                // above threw.
                this.DisableAllAxis();
            }
            finally
            {
                //// User clicks exit button to close the instrument software.
                this.MonitoringManager.ReportNonContinuationMessage(new StatusMessage(MessageClass.Information, false, MessageKeys.CoreEngine_ShutdownComplete.Id), CoreEngineLogCategory.CoreEngine);
                // This runs even when the user stops the shutdown, so monitoring is always
                // detached once the shutdown task ends.
                RobotState.MonitoringManager.UnsubscribeForUserInterventionAndHeartbeat();
            }
        }

        /// <summary>
        /// Do a forceful move to a given position without any optimization logic and checks the current position is exactly at the given position.
        /// </summary>
        /// <param name="position">Target location for home.</param>
        /// <param name="togglePAxis">A value indicating whether to [toggle P axis].</param>
        /// <exception cref="PositionVerificationTestFailedException">Position Verification Test is failed.</exception>
        public void MoveToLocationAndCheck(Position2D position, bool togglePAxis)
        {
            if (RobotState.IsSimulation)
            {
                return;
            }

            this.MoveToXYPosition(position.XPosition, position.YPosition, false);
            bool hasPosition;
            // The success flag is overwritten by the Y read and never checked; only the returned
            // values are compared.
            double xPosition = this.GetPosition(Axis.XAxis, out hasPosition);
            double yPosition = this.GetPosition(Axis.YAxis, out hasPosition);

            // The comparison is exact, with no tolerance, so any difference in the reported
            // position fails the test.
            if (xPosition != position.XPosition)
            {
                // The parameter list holds the axis name, the expected value and the actual value,
                // formatted with the invariant culture so the message does not change with locale.
                List<string> parameterList = new List<string>();
                parameterList.Add(Axis.XAxis.ToString());
                parameterList.Add(position.XPosition.ToString(CultureInfo.InvariantCulture));
                parameterList.Add(xPosition.ToString(CultureInfo.InvariantCulture));
                List<string> axisList = new List<string>();
                axisList.Add(Axis.XAxis.ToString());
                throw new PositionVerificationTestFailedException(null, parameterList, axisList);
            }

            // Y is checked only after X has passed, so an exception always names a single axis.
            if (yPosition != position.YPosition)
            {
                List<string> parameterList = new List<string>();
                parameterList.Add(Axis.YAxis.ToString());
                parameterList.Add(position.YPosition.ToString(CultureInfo.InvariantCulture));
                parameterList.Add(yPosition.ToString(CultureInfo.InvariantCulture));
                List<string> axisList = new List<string>();
                axisList.Add(Axis.YAxis.ToString());
                throw new PositionVerificationTestFailedException(null, parameterList, axisList);
            }

            if (togglePAxis == true)
            {
                // The pipetting axis is first driven to the full worktable size configured for
                // that axis.
                this.MoveAxisToPosition(Axis.PipettingAxis, RobotState.RobotConstants.WorkTableSize[Axis.PipettingAxis], 0, true);
                // With air held the piston goes to zero; with none it moves by a relative volume
                // of 5 instead. Both branches end at the P axis home.
                if (RobotState.VolumeOfAirHeld > (QGVolume)0d)
                {
                    this.MovePAxisToPosition(0, 0, true);
                }
                else
                {
                    this.MovePAxisRelative((QGVolume)5d, false, 0, true);
                }

                this.MoveToAxisHome(Axis.PipettingAxis);
            }
        }

        /// <summary>
        /// Do a move to a given waypoint position in a small steps and checks each step to come across any foreign objects in the movement path.
        /// </summary>
        /// <param name="startPosition">Start point X and Y coordinates.</param>
        /// <param name="finalPosition">Final target X and Y coordinates.</param>
        /// <returns>A value indicating whether position check is done successfully or not.</returns>
        /// <exception cref="PositionVerificationTestFailedException">Position Verification Test is failed.</exception>
        public bool MoveToLocationInTinySteps(Position2D startPosition, Position2D finalPosition)
        {
            double xStep = 0;
            double yStep = 0;

            //// taking 1 x-step and 1 y-step for verification
            xStep = 1 / RobotState.RobotConstants.WorkTableStepsPerMM[Axis.XAxis];
            // One step is 1 / steps-per-mm in mm; with 80 steps per mm that gives 0.0125 mm per
            // move.
            yStep = 1 / RobotState.RobotConstants.WorkTableStepsPerMM[Axis.YAxis];

            // Both loops stop when the start exceeds the target, so a start beyond the final
            // position makes no move and returns true.
            for (var x = startPosition.XPosition; x <= finalPosition.XPosition; x += xStep)
            {
                // Y is swept fully for every X step. Floating-point accumulation can leave the
                // exact final coordinate unvisited.
                for (var y = startPosition.YPosition; y <= finalPosition.YPosition; y += yStep)
                {
                    //// run time test scenario added here
                    if (!RobotState.CanExecuteTest())
                    {
                        // False means the test was cut short by CanExecuteTest, not that a
                        // position check failed.
                        return false;
                    }

                    // This calls the registered manager instance, not this, so calls go through
                    // its interception.
                    RobotState.RobotControlManager.MoveToXYPosition(x, y, true);
                }
            }

            return true;
        }

        /// <summary>
        /// starts com ports watch
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Needed.")]
        public void StartComPortsWatch()
        {
            try
            {
                if (!RobotState.IsSimulation)
                {
                    // The flag is set before the thread check, so after StopComPortsWatch this
                    // call resumes the existing thread instead of creating a second one.
                    comPortsWatchActive = true;

                    // Only one watcher thread exists at a time; KillComPortsWatch clears the field
                    // after Join.
                    if (this.comPortWatchThread == null)
                    {
                        this.comPortWatchThread = new Thread(this.ComPortsWatcher);
                        this.comPortWatchThread.Start();
                    }

                    //// Logged a message when this thread started
                    this.MonitoringManager.Log(
                        RalsatraLogLevel.Debug,
                        CoreEngineLogCategory.CoreEngine,
                        new RalsatraMessage(LogMessages.MessageKeys.ComPortsWatch_ThreadStart));
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged and never rethrown to the caller.
                this.MonitoringManager.Log(
                    CoreEngineLogCategory.Serious,
                    ex,
                    true);
            }
        }

        /// <summary>
        /// A thread function to keep track the list of available COM ports and initiates a connection if new instrument is detected
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Needed.")]
        private void ComPortsWatcher()
        {
            // The kill flag ends the thread. The active flag only pauses scanning; the loop keeps
            // sleeping while paused.
            while (!comPortsWatchKilled)
            {
                if (comPortsWatchActive)
                {
                    try
                    {
                        bool isUsbConnection = false;
                        // The port scan runs before the device check, so the check sees the
                        // refreshed port list.
                        this.UpdateAvailableCOMPortList(out isUsbConnection);

                        bool setUsbConnection = this.CheckForNewQIAdevice();

                        if (isUsbConnection)
                        {
                            if (setUsbConnection)
                            {
                                // The flag is set only when both the scan and the device check
                                // agree; it is never cleared here.
                                RobotState.IsConnectedThroughUsb = isUsbConnection;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Exceptions are logged and the loop keeps going, so one failed scan does
                        // not end the watcher.
                        this.MonitoringManager.Log(
                            CoreEngineLogCategory.Serious,
                            ex);
                    }
                }

                // The sleep runs even when paused, so the kill flag is noticed at most one timeout
                // interval late.
                Thread.Sleep(RobotState.RobotConstants.ComPortsWatchTimeoutInMilliseconds);
            }
        }

        /// <summary>
        /// Updates the available Com ports list
        /// </summary>
        /// <param name="isUsbConnection">true if it detects the qia device. otherwise false.</param>
        private void UpdateAvailableCOMPortList(out bool isUsbConnection)
        {
            this.availableComPorts = this.SerialCommunication.ScanUsbPort(out isUsbConnection);
        }

        /// <summary>
        /// stop com ports watch
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Needed.")]
        public void StopComPortsWatch()
        {
            //// Logged a message when this thread stopped
            this.MonitoringManager.Log(
                        RalsatraLogLevel.Debug,
                        CoreEngineLogCategory.CoreEngine,
                        new RalsatraMessage(LogMessages.MessageKeys.ComPortsWatch_ThreadStop));

            // This only pauses the watcher; the thread keeps running until KillComPortsWatch is
            // called.
            comPortsWatchActive = false;
        }

        /// <summary>
        /// It will stop the thread when you terminate the UI
        /// </summary>
        public void KillComPortsWatch()
        {
            comPortsWatchKilled = true;
            if (this.comPortWatchThread != null)
            {
                // Join blocks for up to one sleep interval plus any scan in progress.
                this.comPortWatchThread.Join();
                this.comPortWatchThread = null;
            }
        }

        /// <summary>
        /// Initialize all the Robot Motors, positions the moving parts to their initialization location and subsequently places them at their home positions.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Needed.")]
        public void InitializeAndMoveRobotToHomePosition()
        {
            if (RobotState.IsSimulation)
            {
                return;
            }

            bool initializeAll = false;
            bool isSuccessful = false;
            bool ownsExecution = false;

            try
            {
                // If another operation is executing, the method does nothing and leaves
                // CurrentlyExecuting and the lid check to that operation.
                if (!RobotState.CurrentlyExecuting)
                {
                    RobotState.CurrentlyExecuting = true;
                    ownsExecution = true;
                    ////Get the current value of the enable lid open check
                    RobotState.EnableLidOpenCheck = RobotState.GetIsEnableLidOpenCheck();
                    // The lid check runs during homing and is always stopped in the finally block.
                    RobotState.RobotControlManager.LidOpenCheck();

                    if (!RobotState.IsInitialized)
                    {
                        this.InitializeRobot();
                    }

                    //// Check worktable position
                    var worktablePositionX = this.GetPosition(Axis.XAxis, out isSuccessful);
                    // X must sit exactly at worktable size minus RestPositionOffsetX; any other reading
                    // or a failed read forces full homing.
                    if ((worktablePositionX != (RobotState.RobotConstants.WorkTableSize[Axis.XAxis] - RestPositionOffsetX)) || !isSuccessful)
                    {
                        initializeAll = true;
                    }
                    
                    var worktablePositionY = this.GetPosition(Axis.YAxis, out isSuccessful);
                    if ((worktablePositionY > 0) || !isSuccessful)
                    {
                        initializeAll = true;
                    }

                    //// Check piston position
                    var pistonPosition = this.GetPosition(Axis.PipettingAxis, out isSuccessful);
                    if ((pistonPosition > 0) || !isSuccessful)
                    {
                        initializeAll = true;
                    }

                    //// Check piston pseudo origin position
                    var pistonPseudoOriginPosition = this.GetPosition(Axis.PseudoOriginP, out isSuccessful);
                    // The pseudo origin may be at or below the configured PseudoOriginP, but not
                    // above it.
                    if ((pistonPseudoOriginPosition > RobotState.RobotConstants.PseudoOriginP) || !isSuccessful)
                    {
                        initializeAll = true;
                    }

                    //// Check tip capacity for a lock on attempt
                    if (this.CurrentTip.Capacity > 0)
                    {
                        //// Since a lock on attempt is recorded, then forcefully do an initialize
                        initializeAll = true;
                    }

                    if (initializeAll)
                    {
                        this.MoveAllAxesToHome(true, true, true);
                    }
                }
            }
            catch (Exception ex)
            {
                //// If any exception occurs while initializing the robot to home position then store the exception object for later handling.
                RobotState.InitializeAndMoveRobotToHomePositionException = ex;
                // The exception is stored in RobotState and logged, not thrown, so callers must
                // inspect InitializeAndMoveRobotToHomePositionException.
                this.MonitoringManager.Log(CoreEngineLogCategory.CoreEngine, ex);
            }
            finally
            {
                if (ownsExecution)
                {
                    RobotState.CurrentlyExecuting = false;
                    RobotState.RobotControlManager.StopLidCheck(false);
                }
            }
        }

        /// <summary>
        /// Check the instrument connection status by get ID command.
        /// And if it responds with the current instrumentID, it is assumed that there is no connection issues at all.
        /// Otherwise, the status is switched to ConnectionLost.
        /// </summary>
        /// <returns>Instrument state.</returns>
        public InstrumentState CheckInstrumentConnection()
        {
            var state = InstrumentState.Normal;
            try
            {
                //// RobotState.IsSimulation will overrule any thought of lost connection.
                if (RobotState.IsSimulation)
                {
                    //// The connection status is Established.
                    RobotState.ConnectionState = ConnectionState.Established;
                    state = InstrumentState.Normal;
                    return state;
                }

                int id;
                double version;
                int build;
                double voltage;
                // The returned values are not used; only whether GetID throws matters.
                this.SerialCommunication.GetID(out id, out version, out build, out voltage);

                //// The connection status is Established; connection is okay.
                RobotState.ConnectionState = ConnectionState.Established;
                state = InstrumentState.Normal;
            }
            catch (DraviTecException)
            {
                //// In case there is an issue with the connection, status is ConnectionLost.
                state = InstrumentState.ConnectionLost;
                // Only DraviTecException maps to a lost connection; other exceptions pass to the
                // caller.
                RobotState.ConnectionState = ConnectionState.LostSinceStartOfRun;
            }

            return state;
        }

        /// <summary>
        /// Resets the instrument state and update the instrument state in database
        /// </summary>
        public void ResetInstrumentState()
        {
            if (!RobotState.IsSimulation)
            {
                // After a user stop or an abort, a stop is requested and the state is not
                // reported.
                if (this.MonitoringManager.Instrument.InstrumentState == InstrumentState.UserStoppedRun || this.MonitoringManager.Instrument.InstrumentState == InstrumentState.Aborted)
                {
                    RobotState.IsStopRequested = true;
                    this.MonitoringManager.Log(
                        RalsatraLogLevel.Error,
                        CoreEngineLogCategory.CoreEngine,
                        new RalsatraMessage(Common.ObjectModel.Resources.ErrorMessages.MessageKeys.CoreEngine_CoreApp_OutOfSync));
                    return; //// RUN data is removed from database so don't need to update the instrument state here as this will be done when next RUN is created in UI.
                }

                var state = InstrumentState.Normal;
                try
                {
                    //// RobotState.IsSimulation will overrule any thought of lost connection.
                    if (RobotState.IsSimulation)
                    {
                        //// The connection status is Established.
                        RobotState.ConnectionState = ConnectionState.Established;
                        state = InstrumentState.Normal;
                        return;
                    }

                    int id;
                    double version;
                    int build;
                    double voltage;
                    this.SerialCommunication.GetID(out id, out version, out build, out voltage);

                    //// The connection status is Established; connection is okay.
                    RobotState.ConnectionState = ConnectionState.Established;
                    state = InstrumentState.Normal;
                }
                catch (DraviTecException)
                {
                    //// In case there is an issue with the connection, status is ConnectionLost.
                    state = InstrumentState.ConnectionLost;
                    RobotState.ConnectionState = ConnectionState.LostSinceStartOfRun;
                }
                finally
                {
                    // The state is reported in finally, so a lost connection is reported before
                    // any other exception spreads.
                    RobotState.MonitoringManager.SetAndReportInstrumentState(state);

                    //// Reset all maintenance status of instrument prior to run
                    RobotState.ReportMaintenanceState();
                }
            }
        }
    }
}
