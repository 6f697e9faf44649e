namespace DraviTec.CoreEngine.RobotControl
{
    using Common.ObjectModel.DataTypes;
    using CoreEngine.ObjectModel;
    using Infrastructure;
    using Infrastructure.Exceptions;
    using Infrastructure.Interfaces;
    using Unity;
    using Microsoft.Practices.Unity.InterceptionExtension;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Internationalization;
    using DraviTec.Common.Infrastructure;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Management;
    using RobotControlMessages = DraviTec.CoreEngine.RobotControl.Resources.LogMessages.MessageKeys;
    using RobotMessages = DraviTec.CoreEngine.RobotControl.Resources.Messages.MessageKeys;

    /// <summary>
    /// Gives access to all robot control element likes robot axis, serial communication etc.
    /// </summary>
    public partial class RobotControlManager : IRobotControlManager, IDisposable
    {
        #region PUBLIC METHODS

        /// <summary>
        /// Event arrived for changed devices
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="usbEvent">The USB event that occurred.</param>        
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "PP:Technical Need")]
        [Tag("ServiceCall")]
        [Tag("ServiceCall")]
        public void OnDeviceChangeEvent(object sender, EventArrivedEventArgs usbEvent)
        {
            // EventType follows the WMI device change event: "2" is arrival and "3" is removal.
            // Any other value falls through the switch with only the logging done.
            string eventType = usbEvent.NewEvent.GetPropertyValue("EventType").ToString();

            this.MonitoringManager.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.RobotRunLogic, new RalsatraMessage(RobotControlMessages.RobotControl_ComPortChanged, new object[] { eventType }));
            this.MonitoringManager.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.RobotRunLogic, new RalsatraMessage(RobotControlMessages.selectedCOMport, new object[] { this.connectedPort }));
            bool portChanged = false;

            switch (eventType)
            {
                case "2":
                    // case: Device Arrived
                    string selectQIAportName = string.Empty;
                    // An arrival is handled only while no port is connected. Further arrival
                    // events for a connected instrument are only logged.
                    if (string.IsNullOrEmpty(this.connectedPort))
                    {
                        // Port watching is paused while ports are scanned and probed. Every path
                        // below restarts it, either in the finally block or in the else branch.
                        this.StopComPortsWatch();

                        // New device connected
                        // Don't wait for monitoring that we loose the connection to another device
                        RobotState.ConnectionState = ConnectionState.NotConnected;
                        this.UpdateAvailableCOMPortList(out portChanged);
                        // Connection through USB is flagged only if the port list actually
                        // changed.
                        RobotState.IsConnectedThroughUsb = portChanged;
                        foreach (string s in this.availableComPorts)
                        {
                            // The first port that answers the instrument check is used. Later
                            // ports are not probed.
                            if (this.CheckForQIAdevice(s))
                            {
                                selectQIAportName = s;
                                break;
                            }
                        }

                        if (!string.IsNullOrEmpty(selectQIAportName))
                        {
                            // The name and head id are cleared so that stale identity is not
                            // reported if initialization fails.
                            this.MonitoringManager.Instrument.Name = string.Empty;
                            this.MonitoringManager.Instrument.PipettorHeadId = string.Empty;
                            try
                            {
                                // port has changed, need to reconnect
                                RobotState.ConnectionState = ConnectionState.NotConnected;
                                this.SilentInitializeRobot(selectQIAportName);

                                RalsatraMessage ralsatraMessage = new RalsatraMessage(RobotMessages.InstrumentInformation, new object[] { this.MonitoringManager.Instrument.InstrumentType.ToString(), this.MonitoringManager.Instrument.InstrumentState.ToString(), this.MonitoringManager.Instrument.PipettorHeadId, this.MonitoringManager.Instrument.SerialNumber, this.MonitoringManager.Instrument.FirmwareVersion });
                                this.MonitoringManager.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.System, ralsatraMessage);
                                // Connected and the port are set only after a successful
                                // initialization and log. On failure the port stays empty, so the
                                // next arrival event tries again.
                                RobotState.ConnectionState = ConnectionState.Connected;
                                this.connectedPort = selectQIAportName;
                            }
                            catch (Exception e)
                            {
                                // notify the user
                                RobotState.ConnectionState = ConnectionState.RejectedDueToUnknownIssue;
                                this.MonitoringManager.Log(CoreEngineLogCategory.RobotRunLogic, e);
                                // The failure is reported to the user rather than thrown, because
                                // this runs in an event handler.
                                this.MonitoringManager.ReportNonContinuationMessage(new StatusMessage(MessageClass.Error, false, DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.CoreEngine_RobotConnectionFailed.Id), CoreEngineLogCategory.System);
                            }
                            finally
                            {
                                this.StartComPortsWatch();
                                this.MonitoringManager.ReportInstrumentState();
                                this.MonitoringManager.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.RobotRunLogic, new RalsatraMessage(RobotControlMessages.selectedCOMport, new object[] { this.connectedPort }));
                            }

                            this.MonitoringManager.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.System, new RalsatraMessage(RobotControlMessages.InstrumentConnected));
                        }
                        else
                        {
                            // New device without the instrument protocol.
                            this.MonitoringManager.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.RobotRunLogic, new RalsatraMessage(RobotControlMessages.RobotControlManager_NoRalsatraDevice));
                            RobotState.ConnectionState = ConnectionState.RejectedDueToUnknownIssue;
                            RobotState.IsConnectedThroughUsb = false;
                            this.StartComPortsWatch();
                        }
                    }
                    else
                    {
                        // Device sends second event
                        this.MonitoringManager.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.RobotRunLogic, new RalsatraMessage(RobotControlMessages.RobotControlManager_InstrumentAlreadyConnected, new object[] { this.connectedPort }));
                    }

                    break;
                case "3":
                    // case: Device Removed
                    if (!string.IsNullOrEmpty(this.connectedPort))
                    {
                        // connection lost
                        ConnectionState tmpState = RobotState.ConnectionState;
                        RobotState.ConnectionState = ConnectionState.Connecting;

                        // The lid check is turned off during the ID query and restored on both the
                        // success and the failure paths.
                        bool tempCopyOfEnableLidOpenCheck = RobotState.EnableLidOpenCheck;
                        try
                        {
                            // Check the serial port is present
                            RobotState.EnableLidOpenCheck = false;
                            // An answer to GetID shows that the removed device was not the
                            // instrument. Only a DraviTecException counts as a lost connection,
                            // and other exceptions propagate.
                            this.SerialCommunication.GetID(
                                out int headTypeID,
                                out double maxPressure,
                                out int eeprom,
                                out double pipettorStrokeDistance);
                            RobotState.EnableLidOpenCheck = tempCopyOfEnableLidOpenCheck;
                            this.MonitoringManager.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.RobotRunLogic, new RalsatraMessage(RobotControlMessages.RobotControlManager_InstrumentNotAffected));
                        }
                        catch (DraviTecException)
                        {
                            RobotState.EnableLidOpenCheck = tempCopyOfEnableLidOpenCheck;
                            RobotState.ConnectionState = ConnectionState.RejectedDueToUnknownIssue;
                            RobotState.IsInitialized = false;

                            // A disconnect during a run is flagged separately, so run logic can
                            // tell it apart from an idle disconnect.
                            if (RobotState.IsRunStarted)
                            {
                                RobotState.IsInstrumentDisconnectedInRun = true;
                            }

                            // The lid check and the UV lamp thread are stopped before the port is
                            // closed.
                            this.SerialCommunication.StopLidCheck(false);
                            RobotState.StopUVLampThread();
                            this.SerialCommunication.ClosePort();
                            this.MonitoringManager.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.RobotRunLogic, new RalsatraMessage(RobotControlMessages.RobotControlManager_ConnectionLost, new object[] { this.connectedPort }));
                            this.connectedPort = string.Empty;

                            // Update the device details
                            if (this.MonitoringManager.Instrument.InstrumentState != InstrumentState.Locked)
                            {
                                this.MonitoringManager.Instrument.Name = string.Empty;
                                this.MonitoringManager.Instrument.PipettorHeadId = string.Empty;

                                RalsatraMessage ralsatraMessage = new RalsatraMessage(RobotMessages.InstrumentInformation, new object[] { this.MonitoringManager.Instrument.InstrumentType.ToString(), this.MonitoringManager.Instrument.InstrumentState.ToString(), this.MonitoringManager.Instrument.PipettorHeadId, this.MonitoringManager.Instrument.SerialNumber, this.MonitoringManager.Instrument.FirmwareVersion });
                                this.MonitoringManager.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.System, ralsatraMessage);

                                this.MonitoringManager.SetAndReportInstrumentState(InstrumentState.Locked);
                                this.UpdateAvailableCOMPortList(out portChanged);// Force update
                            }

                            RobotState.IsConnectedThroughUsb = false;
                            this.StartComPortsWatch();
                            this.MonitoringManager.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.System, new RalsatraMessage(RobotControlMessages.InstrumentDisconnected));
                            // The return skips the state restore below, so
                            // RejectedDueToUnknownIssue remains.
                            return;
                        }

                        RobotState.ConnectionState = tmpState;
                    }
                    else
                    {
                        this.MonitoringManager.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.RobotRunLogic, new RalsatraMessage(RobotControlMessages.RobotControlManager_NoDevice));
                        // A removal with no connected port only clears the USB flag and resumes
                        // watching.
                        RobotState.IsConnectedThroughUsb = false;
                        this.StartComPortsWatch();
                    }

                    break;
            }
        }

        /// <summary>
        /// Gets the position
        /// </summary>
        /// <param name="axis">Axis to get the position.</param>
        /// <param name="isValid">if set to <c>true</c>, position is valid; otherwise invalid</param>
        /// <returns>
        /// Returns position of the axis in mm
        /// </returns>
        [Tag("ServiceCall")]
        public double GetPosition(Axis axis, out bool isValid)
        {
            // Steps from the controller are converted to mm for the axis. The validity flag comes
            // straight from the serial query.
            return RobotState.InventoryManager.GetDistanceForSteps(this.SerialCommunication.GetPosition(axis, out isValid), axis);
        }

        /// <summary>
        /// Set the Axis Speed
        /// </summary>
        /// <param name="axis">Axis to set the speed.</param>
        /// <param name="distancePerSecond">speed in mm/s.</param>
        [Tag("ServiceCall")]
        public void SetAxisStepSpeed(Axis axis, double distancePerSecond)
        {
            // The speed is re-sent only if the axis is not already on an explicit speed, or if the
            // requested mm/s differs from the cached one. Repeating the same explicit speed causes
            // no serial traffic and no parameter change.
            if ((RobotState.CurrentSpeeds[axis] != AxisSpeed.ExplicitSpeedSetting) || (RobotState.CurrentSpeeds[axis] == AxisSpeed.ExplicitSpeedSetting && RobotState.CurrentDistancePerSec[axis] != distancePerSecond))
            {
                // slave pZ PZ speed setting multiplex (Mux) logic
                // normal range speed is 2 mm/s - 16 mm/s
                // low speed range is 0.04 mm/s - 2 mm/s
                // and super-low speeds range is 0.00194 mm/s - 0.04 mm/s
                // we implement the Mux logic using the step period and a multiplication factor
                // the result is the motor slave's "minStep" and "maxStep" settings
                //
                // additions: after initial motor slave Mux was developed, a look-up table was added for a 
                // uniform transition between the step periods and multiplication factors. this 
                // avoids accerleration issues; mainly when combining low and higher speeds, such as
                // would occur without a transition period in between the 2 speeds. 
                int minStepPeriod = this.GetStepsForDistance(distancePerSecond, axis);

                // limit speed factor to 250 for pipetting at very slow velocities
                int speedFactor = 0;

                // step period to be used to control motor slave
                int tmpStepPeriod = 0;

                // The bands below are tested in sequence on the step count that
                // GetStepsForDistance returns. A higher count means a slower speed. Each band sets
                // a speed factor and a step period for the motor slave.
                if (minStepPeriod >= 5181)
                {
                    // 1mm/s = 1040 steps/s
                    // steps >= 5181 steps is approximately 0.2 mm/s 
                    // step period 255 is 25.5 steps/sec corresponding to 0.0245 mm/sec
                    // range 0.2 to 0.0245 mm
                    speedFactor = 1;
                    tmpStepPeriod = 255;
                }

                // In this band the speed factor stays 1, and the step period is scaled down from
                // the step count through StepPeriodDivisor.
                if (minStepPeriod >= 519 && minStepPeriod < 5181)
                {
                    // 1mm/s = 1040 steps/s
                    // steps between (519...5181) correspond to 0.5mm/s to 0.2 mm/s
                    // range 0.0245 to 0.5 mm/s
                    // 5181 Steps corresponds to a Step Period of 255
                    // 519 Steps corresponds to a Step Period of 24

                    // speedFactor of 1 and use look-up table
                    speedFactor = 1;

                    // NOTE: changed to shift step periods to smooth accerleration transitions
                    tmpStepPeriod = Convert.ToInt32((minStepPeriod - 80) / StepPeriodDivisor);
                }

                // In this band the speed factor is 10. For example, a step count of 108 gives a
                // step period of (108 - 8) / 2 = 50.
                if (minStepPeriod >= 20.73 && minStepPeriod < 519)
                {
                    // 1mm/s = 1040 steps/s
                    // steps between (20.73..519) correspond to 50mm/s to 0.5 mm/s
                    // range 0.5 to 500 mm/s
                    // 519 Steps corresponds to a Step Period of 24
                    // 20.73 Steps corresponds to a Step Period of 10
                    // Increase speed to increase step period by 10 and divide by 2

                    // NOTE: changed to shift to more smoothly shifting step periods and avoid acceleration issues
                    speedFactor = 10;
                    tmpStepPeriod = Convert.ToInt32((minStepPeriod - 8) / 2);
                }

                // In this band the step count is first multiplied by the speed factor of 250, then
                // shifted and scaled like the 519 to 5181 band.
                if (minStepPeriod >= MinimumStepsOrSyncSpeed && minStepPeriod < 20.73)
                {
                    // 1mm/s = 1040 steps/s
                    // steps between (0.4..20.73) steps correspond to 2500mm/s to 50 mm/s
                    // range 2204 to 50 mm/s 
                    // 20.73 Steps corresponds to a Step Period of 10
                    // 0.4 Steps corresponds to 2500 mm/s
                    speedFactor = 250;

                    // NOTE: changed to shift step periods to smooth accerleration transitions
                    tmpStepPeriod = Convert.ToInt32(((minStepPeriod * 250) - 80) / StepPeriodDivisor);
                }

                // and also set minStepPeriod to 1 - otherwise, slave won't move
                if (minStepPeriod < MinimumStepsOrSyncSpeed)
                {
                    // Below MinimumStepsOrSyncSpeed the step period is forced to 1, the smallest value that
                    // still moves the slave.
                    speedFactor = 250;
                    tmpStepPeriod = 1;
                }

                // to enable pipetting at super slow rates (lower than 4 mm/s) we
                // implement the transition between high step periods (low speed) and
                // low step periods (high speed) using a look-up table
                // NOTE: inertia time is depndent on minSetpPeriod - scaling factor for pipetting
                this.SetInertiaTime(axis, RobotState.SlaveAxisParameters[axis].InertiaTime, speedFactor);

                // slave pZ PZ speed setting multiplex (Mux) logic
                // we use the MinStepPeriod to set the speed within a certain Mux factor 
                int slaveMinStepPeriod = tmpStepPeriod;

                int slaveMaxStepPeriod = tmpStepPeriod;

                // Above 300 only the minimum step period is pinned to the idle value 11. The
                // maximum keeps the computed period.
                if (tmpStepPeriod > 300)
                {
                    // step period of 11 - corresponds to 11 steps /sec or 0.01058 mm/s
                    // this is the current "default" "idle" pZ speed setting
                    // this is the initialized speed setting - must not be changed!!
                    slaveMinStepPeriod = 11;
                }

                // The parameters go to the slave before the cached state is updated. If
                // SendParameters throws, the cache still holds the old speed, and the next call
                // with the same value sends it again.
                this.SerialCommunication.SendParameters(axis, slaveMinStepPeriod, slaveMaxStepPeriod, RobotState.SlaveAxisParameters[axis].DelayRamp, RobotState.SlaveAxisParameters[axis].HoldingPower);

                RobotState.CurrentSpeeds[axis] = AxisSpeed.ExplicitSpeedSetting;
                RobotState.CurrentDistancePerSec[axis] = distancePerSecond;

                // and also update min/max step period and speedFactor - axis and GUI
                RobotState.SlaveAxisParameters[axis].MinStepPeriod = slaveMinStepPeriod;
                RobotState.SlaveAxisParameters[axis].MaxStepPeriod = slaveMaxStepPeriod;
                RobotState.SlaveAxisParameters[axis].SpeedFactor = speedFactor;
            }
        }

        /// <summary>
        /// Relatively move p-Axis by a number of steps - handles direction
        /// </summary>
        /// <param name="volume">Volume to move (in mkL).</param>
        /// <param name="inLiquid">if set to <c>true</c> [in liquid].</param>
        /// <param name="power">The power.</param>
        /// <param name="wait">if set to <c>true</c> [wait].</param>
        [Tag("ServiceCall")]
        public void MovePAxisRelative(QGVolume volume, bool inLiquid, int power, bool wait)
        {
            this.MonitoringManager.Log(RalsatraLogLevel.Verbose, CoreEngineLogCategory.RobotRunLogic, new RalsatraMessage(RobotControlMessages.RobotControl_MovePAxisRelative_before, new object[] { RobotState.VolumeOfLiquidHeld, RobotState.VolumeOfAirHeld, volume }));

            // A zero volume returns after the "before" log, with no motor move and no change to
            // the held volumes.
            if (volume == 0)
            {
                return;
            }

            // The sign of the volume sets the direction: positive aspirates (up), negative
            // dispenses (down).
            bool runDirectionIsUp = volume > (QGVolume)0;
            QGVolume tmpVolumeOfAirHeld = 0;
            QGVolume tmpVolumeOfLiquidHeld = 0;

            //  How do we work out if the pipette tip is full or empty?
            if (runDirectionIsUp)
            {
                // We are aspirating volume (volume > 0) UP
                if (inLiquid)
                {
                    // we progressively empty the liquid and accumulate the air
                    // the air stays in the pipette tip and the IP head pulls out
                    tmpVolumeOfAirHeld = RobotState.VolumeOfAirHeld;
                    tmpVolumeOfLiquidHeld = RobotState.VolumeOfLiquidHeld + volume;
                }
                else
                {
                    // we progressively empty the air
                    // the air is expelled from the pipette tip and the IP head pulls out
                    tmpVolumeOfLiquidHeld = RobotState.VolumeOfLiquidHeld;
                    tmpVolumeOfAirHeld = RobotState.VolumeOfAirHeld + volume;
                }
            }
            else
            {
                // We are pipetting volume (volume < 0) DOWN
                if (inLiquid)
                {
                    // only pull down the IP head if there is enough liquid in the pipette tip
                    if (-volume <= RobotState.VolumeOfLiquidHeld)
                    {
                        // we progressively expells the liquid and accumulate the air
                        // the liquid is steadily expell from the pipette tip and the IP head pulls out
                        tmpVolumeOfAirHeld = RobotState.VolumeOfAirHeld;
                        tmpVolumeOfLiquidHeld = RobotState.VolumeOfLiquidHeld + volume;
                    }
                    else
                    {
                        // we progressively empty the liquid and air
                        // the liquid AND air is expelled from the pipette tip and the IP head pulls out
                        tmpVolumeOfLiquidHeld = (QGVolume)0;
                        // Dispensing more than the liquid held takes the rest from the air. For
                        // example, 20 liquid and 50 air with volume -30 gives 0 liquid and 50 - 30
                        // + 20 = 40 air.
                        tmpVolumeOfAirHeld = RobotState.VolumeOfAirHeld + volume + RobotState.VolumeOfLiquidHeld;
                    }
                }
                else
                {
                    // we progressively expells the air and do not touch the liquid which stays in the pipette tip
                    // if there is enough air to empty pipette tip, completely empty it
                    if (-volume <= VolumeOfAirHeld)
                    {
                        // we just slowly expell the air
                        // the liquid stays in the pipette tip
                        tmpVolumeOfAirHeld = RobotState.VolumeOfAirHeld + volume;
                        tmpVolumeOfLiquidHeld = RobotState.VolumeOfLiquidHeld;
                    }
                    else
                    {
                        // we slowly expell the air and liquid which remains - tip is emptied there is nothing left
                        tmpVolumeOfAirHeld = (QGVolume)0;
                        // Expelling more than the air held takes the rest from the liquid. For
                        // example, 10 air and 20 liquid with volume -15 gives 0 air and 20 - 15 +
                        // 10 = 15 liquid.
                        tmpVolumeOfLiquidHeld = RobotState.VolumeOfLiquidHeld + volume + RobotState.VolumeOfAirHeld;
                    }
                }
            }

            this.MonitoringManager.Log(RalsatraLogLevel.Verbose, CoreEngineLogCategory.RobotControl, new RalsatraMessage(RobotControlMessages.RobotControl_MovePAxisRelative_after, new object[] { tmpVolumeOfLiquidHeld, tmpVolumeOfAirHeld }));

            // convert the change in mkL to steps for motor movement...
            double flattenedSteps = RobotState.InventoryManager.GetPStepsForVolume(tmpVolumeOfAirHeld, tmpVolumeOfLiquidHeld + tmpVolumeOfAirHeld);

            this.MonitoringManager.Log(RalsatraLogLevel.Verbose, CoreEngineLogCategory.RobotControl, new RalsatraMessage(RobotControlMessages.RobotControl_MovePAxisRelative_steps, new object[] { flattenedSteps, RobotState.CurrentPositions[Axis.PAxis] }));

            // The held volumes are committed only after the move call returns. If it throws, they
            // keep their previous values.
            this.MovePAxisToPosition(flattenedSteps, power, wait);

            // update volume of liquid and volume of air in the system
            RobotState.VolumeOfLiquidHeld = tmpVolumeOfLiquidHeld;
            RobotState.VolumeOfAirHeld = tmpVolumeOfAirHeld;
        }

        /// <summary>
        /// Move Z down and P up to withdraw fluid on one movement. 
        /// </summary>
        /// <param name="volumeToMove">Volume to move</param>
        /// <param name="volumePerSecond">volume per second for PZ synchronized move</param>
        /// <param name="zStartPosition">Position at start of pipetting operation</param>
        /// <param name="zFinishPosition">Position at end of pipetting operation</param>
        [Tag("ServiceCall")]
        public void MovePZAxesSync(QGVolume volumeToMove, QGVolume volumePerSecond, double zStartPosition, double zFinishPosition)
        {
            this.MonitoringManager.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.RobotControl, new RalsatraMessage(RobotControlMessages.RobotControl_MovePZ_Positions, new object[] { zStartPosition, zFinishPosition }));

            // calculate relative Z movement
            double relativeZMovement = zFinishPosition - zStartPosition;
            // The synchronized move is used only for a non-zero volume, a Z travel above
            // SynPZMinMM and a volume of at least SynPZMinVol. Otherwise Z moves first and then P
            // moves.
            if (volumeToMove.Value != 0d && Math.Abs(relativeZMovement) > RobotState.RobotConstants.SynPZMinMM && Math.Abs(volumeToMove.Value) >= RobotState.RobotConstants.SynPZMinVol)
            {
                // The Z speed is set so that Z and P finish together: |dz| / |volume| * volume
                // rate. For example, 10 mm for 100 at 20 per second gives 2 mm/s.
                double syncSlaveSpeed = Math.Abs(relativeZMovement) / Math.Abs(volumeToMove.Value) * volumePerSecond.Value;
                // Below MinimumStepsOrSyncSpeed the synchronized speed is not used. Z and P move one after
                // the other instead.
                if (syncSlaveSpeed >= MinimumStepsOrSyncSpeed)
                {
                    this.MonitoringManager.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.RobotControl, new RalsatraMessage(RobotControlMessages.RobotControl_MovePZ_yes, new object[] { syncSlaveSpeed, MinimumStepsOrSyncSpeed }));

                    // now, move pipette tip head to initial height
                    this.MoveAxisToPosition(Axis.ZAxis, zStartPosition, RobotState.SlaveAxisParameters[Axis.ZAxis].MovePower, true);

                    // set slave pZ slave speed - syncronized, relative, PZ movement - steps per second or mm/s
                    this.SetAxisStepSpeed(Axis.ZAxis, syncSlaveSpeed);

                    // aspirate or dispense liquid - move on pAxis to complete pipetting operation
                    this.MovePAxisRelative(volumeToMove, true, RobotState.SlaveAxisParameters[Axis.PAxis].MovePower, false);

                    // move pipette tip head to final height - retract IP head
                    this.MoveAxisToPosition(Axis.ZAxis, zFinishPosition, RobotState.SlaveAxisParameters[Axis.ZAxis].MovePower, true);

                    // reset slave pZ slave speed - set to "idle" speed
                    this.SetAxisSpeed(GlobalAxis.Z, AxisSpeed.IdleSpeed);
                }
                else
                {
                    this.MonitoringManager.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.RobotControl, new RalsatraMessage(RobotControlMessages.RobotControl_MovePZ_no, new object[] { syncSlaveSpeed, MinimumStepsOrSyncSpeed }));
                    // Here Z moves straight to the finish height and waits before P moves, so the
                    // two motions do not overlap.
                    this.MoveAxisToPosition(Axis.ZAxis, zFinishPosition, RobotState.SlaveAxisParameters[Axis.ZAxis].MovePower, true);
                    this.MovePAxisRelative(volumeToMove, true, RobotState.SlaveAxisParameters[Axis.PAxis].MovePower, true);
                }
            }
            else
            { // use 'normal' PZ movements
                this.MonitoringManager.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.RobotControl, new RalsatraMessage(RobotControlMessages.RobotControl_PZLimitFailed, new object[] { relativeZMovement, RobotState.RobotConstants.SynPZMinMM, volumeToMove, RobotState.RobotConstants.SynPZMinVol }));
                this.MoveAxisToPosition(Axis.ZAxis, zFinishPosition, RobotState.SlaveAxisParameters[Axis.ZAxis].MovePower, true);
                this.MovePAxisRelative(volumeToMove, true, RobotState.SlaveAxisParameters[Axis.PAxis].MovePower, true);
            }
        }

        /// <summary>
        /// Change the Parameters for the Axis.
        /// </summary>
        /// <param name="axis">Axis in which delay ramp to be send.</param>
        /// <param name="minStepPeriod">delay time value in μs.</param>
        /// <param name="maxStepPeriod">delay time value in μs.</param>
        /// <param name="delayRamp">acceleration time for motor in s.</param>
        /// <param name="holdingPower">holding power value.</param>
        [Tag("ServiceCall")]
        public void SendParameters(Axis axis, int minStepPeriod, int maxStepPeriod, int delayRamp, int holdingPower)
        {
            this.SerialCommunication.SendParameters(axis, minStepPeriod, maxStepPeriod, delayRamp, holdingPower);
        }

        /// <summary>
        /// Checks whether the process may continue for the given option.
        /// </summary>
        /// <param name="checkContinuationCase">The check continuation case.</param>
        /// <returns>
        /// Always false.
        /// </returns>
        [Tag("ServiceCall")]
        public bool CheckContinuation(CheckContinuationOption checkContinuationCase)
        {
            switch (checkContinuationCase)
            {
                case CheckContinuationOption.Abort:
                    break;
                case CheckContinuationOption.Continue:
                    break;
                case CheckContinuationOption.Retry:
                    break;
            }

            // The result is false for every option. The switch has no effect on it.
            return false;
        }

        /// <summary>
        /// [Research only] Move axis down to bottom probed and return the axis relative distance between probed bottom and axis home.
        /// </summary>
        /// <param name="probeDistance">distance to probed from current axis.</param>
        /// <returns>returns the relative distance in mm,Z axis distance between probed and bottom</returns>
        [Tag("ServiceCall")]
        public double DoDetectBottomWithProbeDistance(double probeDistance)
        {
            // Move Z axis to the probe offset above the expected bottom
            this.MoveAxisToPosition(Axis.ZAxis, probeDistance - RobotState.RobotConstants.HeightCalibrationZProbeDistanceOffset, 0, true);

            // And then switch to probing for bottom at very low speed
            this.SetAxisStepSpeed(Axis.ZAxis, RobotState.RobotConstants.HeightCalibrationZProbeStepSpeed);
            this.MoveOnAxis(Axis.ZAxis, RobotState.RobotConstants.HeightCalibrationZProbeDistanceOffset, RobotState.RobotConstants.HeightCalibrationZProbePower, true);
            // Z is returned to idle speed before homing, so the homing move does not run at probe
            // speed.
            this.SetAxisSpeed(GlobalAxis.Z, AxisSpeed.IdleSpeed);

            // The returned value is the count reported by the homing move over the Z table size.
            double relativeSteps = (double)this.MoveAxisToHomeWithStepCount(Axis.ZAxis, RobotState.RobotConstants.WorkTableSize[Axis.ZAxis]);
            this.MonitoringManager.Log(RalsatraLogLevel.Verbose, CoreEngineLogCategory.RobotControl, new RalsatraMessage(RobotControlMessages.RobotControl_DetectedBottom, new object[] { relativeSteps, probeDistance }));
            return relativeSteps;
        }

        /// <summary>
        /// Set the parameters and move the z probe to down at the probed position
        /// </summary>
        /// <param name="extendTo">Down position to be reached</param>
        [Tag("ServiceCall")]
        public void ExtendZAxis(double extendTo)
        {
            this.SetAxisSpeed(GlobalAxis.Z, AxisSpeed.NormalSpeed);
            // The explicit extend parameters apply only to this move.
            this.SendParameters(Axis.ZAxis, RobotState.RobotConstants.ExtendZMinDelay, RobotState.RobotConstants.ExtendZMaxDelay, RobotState.RobotConstants.ExtendZDelayRamp, RobotState.RobotConstants.ExtendZHoldPower);

            this.MoveAxisToPosition(Axis.ZAxis, extendTo, (int)RobotState.RobotConstants.ExtendZMovePower, true);
            // Z parameters are sent again after the move, then Z is set back to idle speed.
            this.SerialCommunication.SendParameters(Axis.ZAxis);
            this.SetAxisSpeed(GlobalAxis.Z, AxisSpeed.IdleSpeed);
        }

        /// <summary>
        /// Check the waste bottle is full
        /// </summary>
        /// <returns>true if waste bottle is full; otherwise false</returns>        
        [Tag("ServiceCall")]
        public bool CheckWasteBottleFull()
        {
            // Of the vacuum status outputs, only the waste bottle flag is used.
            this.SerialCommunication.GetVacuumStatus(this.globalAxisMap[GlobalAxis.Exchange], out double pos1, out double pos2, out bool result1, out bool result2, out bool result3, out bool wasteBottleFull, out byte vacuumStatus);
            return wasteBottleFull;
        }

        #endregion
    }
}
