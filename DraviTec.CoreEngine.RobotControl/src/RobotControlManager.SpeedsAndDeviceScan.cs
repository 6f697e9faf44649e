using DraviTec.CoreEngine.Infrastructure;
using DraviTec.CoreEngine.Infrastructure.Exceptions;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using DraviTec.CoreEngine.Infrastructure.Utility;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.DataTypes;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.Worktable;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Threading;
using Microsoft.Practices.Unity.InterceptionExtension;


namespace DraviTec.CoreEngine.RobotControl
{
    /// <summary>
    /// The Robot Control Manager is the main class within the 
    /// RobotControl namespace. It represents the DraviTec robot arm, as it
    /// is set up for the NIM.
    /// The RobotControlManager can be used for different actions on the instrument.
    /// For example, it can move the arm to an x/y/z position, move the carriage with the 
    /// tip rack horizontally across the elution filter racks, move the injection valve etc.
    /// The RobotControlManager uses the SerialCommunication class, which allows for low level
    /// communication using the serial port.
    /// </summary>
    public partial class RobotControlManager : IRobotControlManager, IDisposable
    {
        #region Motion Control
        /// <summary>
        /// Sets the speed of the indicated axis to a specific setting
        /// </summary>
        /// <param name="globalAxis">Axis that will be changed</param>
        /// <param name="speed">Speed to set the axis to</param>
        [Microsoft.Practices.Unity.InterceptionExtension.Tag("ServiceCall")]
        public void SetAxisSpeed(GlobalAxis globalAxis, AxisSpeed speed)
        {
            // The caller's global axis is translated to the device axis here, and every later
            // lookup in this method is keyed by that device axis.
            Axis axis = DeviceMap[globalAxis];

            // First check local array then call
            if (RobotState.CurrentSpeeds.Count > 0 &&
                RobotState.CurrentSpeeds.ContainsKey(axis) &&
                RobotState.CurrentSpeeds[DeviceMap[globalAxis]] == speed)
            {
                // If the cached speed already matches, the method returns early and sends nothing
                // over serial. The cache must therefore always reflect what the controller really
                // holds.
                MonitoringManager.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.RobotControl, new RalsatraMessage(Resources.LogMessages.MessageKeys.RobotControl_SpeedAlreadySet, speed, AxisFormatter.GetAxisString(axis)));
                return;
            }

            if (!RobotState.CurrentSpeeds.ContainsKey(axis))
            {
                // This makes sure the axis has an entry in the speed cache. The entry is
                // overwritten with the requested speed once the new parameters have been sent.
                RobotState.CurrentSpeeds.Add(axis, AxisSpeed.Set_Speed_Fast);
            }

            SystemSpeed systemSpeed = new SystemSpeed();
            switch (speed)
            {
                case AxisSpeed.Fast:
                    systemSpeed = RobotState.RobotConstants.SpeedFast[axis];
                    break;
                case AxisSpeed.Tip_Pickup:
                    systemSpeed = RobotState.RobotConstants.SpeedTipPickup[axis];
                    break;
                case AxisSpeed.Slow:
                    systemSpeed = RobotState.RobotConstants.SpeedSlow[axis];
                    break;
                case AxisSpeed.Very_Slow:
                    systemSpeed = RobotState.RobotConstants.SpeedVerySlow[axis];
                    break;
                case AxisSpeed.Home:
                    systemSpeed = RobotState.RobotConstants.SpeedHome[axis];
                    break;
                case AxisSpeed.WipeSlow:
                    systemSpeed = RobotState.RobotConstants.SpeedSlow[axis];
                    break;
                case AxisSpeed.SampleSlow:
                    // SpeedSample is an optional table. When it is null, sample speed falls back
                    // to the fast speed for the axis.
                    if (RobotState.RobotConstants.SpeedSample != null)
                    {
                        systemSpeed = RobotState.RobotConstants.SpeedSample[axis];
                    }
                    else
                    {
                        systemSpeed = RobotState.RobotConstants.SpeedFast[axis];
                    }
                    break;
                case AxisSpeed.CarriageShake:
                    // SpeedCarriageShake is optional. When it is null, the home speed for the axis
                    // is used instead.
                    if (RobotState.RobotConstants.SpeedCarriageShake != null)
                    {
                        systemSpeed = RobotState.RobotConstants.SpeedCarriageShake[axis];
                    }
                    else
                    {
                        systemSpeed = RobotState.RobotConstants.SpeedHome[axis];
                    }
                    break;
                case AxisSpeed.XtoVacuumCarriage:
                    // SpeedVacuumCarriage is optional. When it is null, the slow speed for the
                    // axis is used instead.
                    if (RobotState.RobotConstants.SpeedVacuumCarriage != null)
                    {
                        systemSpeed = RobotState.RobotConstants.SpeedVacuumCarriage[axis];
                    }
                    else
                    {
                        systemSpeed = RobotState.RobotConstants.SpeedSlow[axis];
                    }
                    break;
                case AxisSpeed.AntiDrip:
                    systemSpeed = RobotState.RobotConstants.SpeedAntiDrip[axis];
                    break;
                default:
                    systemSpeed = RobotState.RobotConstants.SpeedFast[axis];
                    break;
            }

            // The inertia time and speed factor are applied before the step periods are sent to
            // the controller.
            SetInertiaTime(axis, systemSpeed.InertiaTime, systemSpeed.SpeedFactor);

            // Tell the AVR arch. about the new speed.
            this.SerialCommunication.SendParameters(
                DeviceMap[globalAxis],
                systemSpeed.MinStepPeriod,
                systemSpeed.MaxStepPeriod,
                systemSpeed.DelayRamp,
                RobotState.SlaveAxisParameters[axis].HoldingPower);

            // Move power is not part of SendParameters. It is only stored here, so it takes effect
            // wherever SlaveAxisParameters is read for the next move.
            RobotState.SlaveAxisParameters[axis].MovePower = systemSpeed.MovePower;

            // Keep track of the current speeds in the subsystem
            RobotState.CurrentSpeeds[DeviceMap[globalAxis]] = speed;
            // Any cached distance-per-second value belongs to the old speed, so it is reset to -1
            // whenever the speed changes.
            RobotState.CurrentDistancePerSec[DeviceMap[globalAxis]] = -1;
            // The local copy of the slave parameters is kept in step with what was just sent to
            // the controller.
            RobotState.SlaveAxisParameters[axis].MinStepPeriod = systemSpeed.MinStepPeriod;
            RobotState.SlaveAxisParameters[axis].MaxStepPeriod = systemSpeed.MaxStepPeriod;
            RobotState.SlaveAxisParameters[axis].DelayRamp = systemSpeed.DelayRamp;
            RobotState.SlaveAxisParameters[axis].SpeedFactor = systemSpeed.SpeedFactor;
            RobotState.SlaveAxisParameters[axis].InertiaTime = systemSpeed.InertiaTime;
        }

        /// <summary>
        /// Gets the speed of the indicated axis.
        /// </summary>
        /// <param name="globalAxis">Axis that will be retrieved</param>
        /// <returns>speed the axis is currently at</returns>
        public AxisSpeed GetSpeed(GlobalAxis globalAxis)
        {
            // Reading an axis whose speed was never set looks up a key that is not in the cache.
            return RobotState.CurrentSpeeds[DeviceMap[globalAxis]];
        }

        /// <summary>
        /// Changes all the axes speed to slow if the slow speed for wet tip is on.
        /// </summary>
        /// <returns>A dictionary containing the current axes and corresponding speeds prior to this call</returns>
        public Dictionary<GlobalAxis, AxisSpeed> ChangeToSlowSpeedsIfNeeded()
        {
            Dictionary<GlobalAxis, AxisSpeed> previousSpeeds = new Dictionary<GlobalAxis, AxisSpeed>();
            // Speeds are only lowered when the wet-tip option is on and liquid is held. Otherwise
            // the returned dictionary is empty, so passing it to SetAxesSpeeds later restores
            // nothing.
            if (RobotState.IsSlowSpeedForWetTipsOn && RobotState.CurrentLiquidHeld != null)
            {
                foreach (GlobalAxis axis in this.activeGlobalAxes)
                {
                    var previousSpeed = GetSpeed(axis);
                    // Dictionary.Add throws if activeGlobalAxes contains the same axis twice. The
                    // speed is recorded before it is changed so that the caller can restore it.
                    previousSpeeds.Add(axis, previousSpeed);
                    SetAxisSpeed(axis, AxisSpeed.SampleSlow);

                    RalsatraMessage ralsatraMessage = new RalsatraMessage(Resources.LogMessages.MessageKeys.PreviousSpeedOfAxis, axis, previousSpeed, AxisSpeed.SampleSlow);

                    MonitoringManager.Log(RalsatraLogLevel.Info, CoreEngineLogCategory.RobotControl, ralsatraMessage);
                }
            }

            return previousSpeeds;
        }

        /// <summary>
        /// Sets speeds for given pipettor axes and appropriate logging
        /// </summary>
        /// <param name="speedDictionary">Pipettor axes with corresponding speeds</param>
        public void SetAxesSpeeds(Dictionary<GlobalAxis, AxisSpeed> speedDictionary)
        {
            // Each entry is applied in turn. SetAxisSpeed skips the serial call for any axis that
            // is already at the requested speed, but the Info message is still logged for it.
            foreach (var item in speedDictionary)
            {
                SetAxisSpeed(item.Key, item.Value);
                RalsatraMessage ralsatraMessage = new RalsatraMessage(Resources.LogMessages.MessageKeys.SetSpeedOfAxis, item.Key, item.Value);
                MonitoringManager.Log(RalsatraLogLevel.Info, CoreEngineLogCategory.RobotControl, ralsatraMessage);
            }
        }

        /// <summary>
        /// Moves the indicated axis to its home. The home is indicated by the location of the sensor. 
        /// </summary>
        /// <param name="axis">Axis that will be moved to its home</param>
        [Microsoft.Practices.Unity.InterceptionExtension.Tag("ServiceCall")]
        public void MoveToAxisHome(Axis axis)
        {
            MonitoringManager.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.RobotControl, new RalsatraMessage(Resources.LogMessages.MessageKeys.RobotControl_MoveToAxisHome, AxisFormatter.GetAxisString(axis)));

            // To protect pipettor tube
            if (axis.Equals(Axis.P) && MonitoringManager.Instrument.InstrumentType == InstrumentType.DraviTecPro)
            {
                // On the Pro instrument, the P axis is first driven to position 0 with home power
                // before homing, to protect the pipettor tube.
                MovePAxisToPosition(0, RobotState.RobotConstants.HomePower[Axis.P], true);
            }

            // Only X, Yt, Yb and P have a home speed configured. Any other axis is homed with
            // speed 0.
            Byte homeSpeed = 0;
            if (axis == Axis.X)
            {
                homeSpeed = RobotState.RobotConstants.HomeSpeed[Axis.X];
            }

            if (axis == Axis.Yt)
            {
                homeSpeed = RobotState.RobotConstants.HomeSpeed[Axis.Yt];
            }

            if (axis == Axis.Yb)
            {
                homeSpeed = RobotState.RobotConstants.HomeSpeed[Axis.Yb];
            }

            if (axis == Axis.P)
            {
                homeSpeed = RobotState.RobotConstants.HomeSpeed[Axis.P];
            }

            // Move Axis X at slow speed if X position <= SLOW_HOME_POSITION_X
            if (axis == Axis.X && RobotState.CurrentPositions[Axis.X] <= RobotState.RobotConstants.SlowHomePositionX)
            {
                homeSpeed = RobotState.RobotConstants.SlowHomeSpeedX;
                MonitoringManager.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.RobotControl, new RalsatraMessage(Resources.LogMessages.MessageKeys.RobotControl_SlowHomeSpeed));
            }

            // Home the axis
            int homes = 0;
            // The homes count is always passed as 0.
            this.SerialCommunication.HomeAxis(axis, homes, true, homeSpeed, false);

            // To protect pipettor tube
            if (axis.Equals(Axis.P))
            {
                // After homing, P is driven to 0 again. All tracked air and liquid volumes are
                // cleared, because the pump is back at its reference position.
                MovePAxisToPosition(0, RobotState.RobotConstants.HomePower[Axis.P], true);

                // Initialize the volume of air held
                RobotState.VolumeOfAirHeld = 0;
                RobotState.VolumeOfAirHeldForFlushing = 0;
                RobotState.VolumeOfLiquidHeld = 0;
                RobotState.VolumeOfAirUsedForTipPickup = 0;
            }
        }

        /// <summary>
        /// Method to Move the tube pump to home position without going any where near the needle/collar
        /// </summary>
        [Microsoft.Practices.Unity.InterceptionExtension.Tag("ServiceCall")]
        public void MoveToPAxisHomeDirectly()
        {
            // This method is to be used by the air tester only.  Do not use it for instrument initialization

            // Home Tube Pump Axis to the pump home sensor
            Byte speed = RobotState.RobotConstants.HomeSpeed[Axis.P];

            // Home the axis
            int homes = 0;

            // Homing is skipped only when the position reply was received and GetHome succeeds. In
            // every other case the axis is homed.
            SerialCommunication.GetPosition(Axis.P, out bool isP0Received);
            if (isP0Received && SerialCommunication.GetHome(Axis.P, out bool isHomingRequired, out bool isHomed))
            {
                MonitoringManager.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.RobotControl, new RalsatraMessage(Resources.LogMessages.MessageKeys.RobotControl_IsAlreadyHome));
            }
            else
            {
                SerialCommunication.HomeAxis(Axis.P, homes, true, speed, false);
            }

            // To protect pipettor tube
            MovePAxisToPosition(0, RobotState.RobotConstants.HomePower[Axis.P], true);

            // Initialize the volume of air held
            RobotState.VolumeOfAirHeld = 0;
            RobotState.VolumeOfAirHeldForFlushing = 0;
            RobotState.VolumeOfLiquidHeld = 0;
            RobotState.VolumeOfAirUsedForTipPickup = 0;
        }
        #endregion

        #region Scan USB Port
        /// <summary>
        /// Scan USB port is called before the plugin is activated
        /// </summary>
        /// <param name="isUsbConnection">An indication of whether the instrument is connected via USB</param>
        [Microsoft.Practices.Unity.InterceptionExtension.Tag("ServiceCall")]
        public void ScanUsbPort(out bool isUsbConnection)
        {
            UpdateAvailableCOMPortList(out isUsbConnection);
            // The USB flag is stored even if no instrument is found on any port.
            RobotState.IsConnectedThroughUsb = isUsbConnection;

            string targetComPort = string.Empty;

            if (this.availableComPorts.Count() > 0)
            {
                foreach (string port in this.availableComPorts)
                {
                    // Ports are probed in list order, and the first one that answers is used.
                    // Probing leaves that port open.
                    if (CheckForQIAdevice(port))
                    {
                        targetComPort = port;
                        break;
                    }
                }

                // If we found a QIAdevice...
                if (targetComPort.Length > 0)
                {
                    // Setup the complete communications over the serial port
                    this.connectedPort = targetComPort;
                    // The robot is initialized on the port before the state is set to Connected.
                    SilentInitializeRobot(targetComPort);

                    RobotState.ConnectionState = ConnectionState.Connected;
                }
            }
        }
        #endregion

        #region Check For New Device
        /// <summary>
        /// Checks to see if the device on the available com port is a QIA device
        /// </summary>
        /// <param name="device">Port Name</param>
        /// <returns>Indicates that the port opened successfully and is a Dravitec Device</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "AB:Technical Need")]
        private bool CheckForQIAdevice(string device)
        {
            // The firmware versions are read only to prove that the device answers. Their values
            // are discarded.
            byte xFwVer, tFwVer, cpFwVer, bFwVer;
            bool result;
            this.SerialCommunication.CreatePort(device);
            // This short wait gives the port time to be created before it is checked and opened.
            Thread.Sleep(200);
            if (this.SerialCommunication.CanOpenPort)
            {
                try
                {
                    // The state is Connecting for as long as a port is being probed. It is left as
                    // is when the probe fails.
                    RobotState.ConnectionState = ConnectionState.Connecting;
                    this.SerialCommunication.OpenPort();
                    this.SerialCommunication.GetPort(out xFwVer, out tFwVer, out cpFwVer, out bFwVer);
                    result = true;
                }
                catch (Exception e)
                {
                    MonitoringManager.Log(CoreEngineLogCategory.RobotControl, e, true);
                    // The port is closed so that the next candidate in the scan can be opened.
                    this.SerialCommunication.ClosePort();
                    result = false;
                }
            }
            else
            {
                return false;
            }

            return result;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "AB:Technical Need")]
        [Microsoft.Practices.Unity.InterceptionExtension.Tag("ServiceCall")]
        private bool CheckForNewQIAdevice()
        {
            // This returns true only when a device was found and connected during this call.
            bool isNew = false;
            this.detectedPort = string.Empty;

            // If we don't have a comPort yet use a new call others wise ping the device
            if (string.IsNullOrEmpty(this.connectedPort))
            {
                foreach (string port in this.availableComPorts)
                {
                    // If we found a QIAdevice...
                    if (CheckForQIAdevice(port))
                    {
                        this.detectedPort = port;
                        break;
                    }
                }

                // If we found a QIAdevice...
                if (this.detectedPort.Length > 0)
                {
                    // The name and head id are cleared before initialization, so that values from
                    // an earlier instrument are not reported.
                    MonitoringManager.Instrument.Name = string.Empty;
                    MonitoringManager.Instrument.PipettorHeadId = string.Empty;
                    SilentInitializeRobot(this.detectedPort);
                    this.connectedPort = this.detectedPort;
                    // The port is recorded and the state set to Connected only after
                    // SilentInitializeRobot returns.
                    RobotState.ConnectionState = ConnectionState.Connected;
                    isNew = true;
                    MonitoringManager.ReportInstrumentState();

                    // A newly detected instrument is marked as not initialized even though it is
                    // connected. This forces a full initialization later.
                    RobotState.IsInitialized = false;
                }
                else
                {
                    // If no port answers, the instrument is treated as disconnected.
                    SetOnDisconnected();
                }
            }
            else
            {
                PingDevice();
            }

            return isNew;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Needed.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes", Justification = "Needed.")]
        private void PingDevice()
        {
            try
            {
                // Check to see if we can ping the device
                if (!RobotState.IsSimulation && this.SerialCommunication.GetSerialNumber() <= 0)
                {
                    throw new SerialCommunicationException();
                }
            }
            catch (ThreadAbortException e)
            {
                // A thread abort is only logged and does not mark the instrument disconnected. The
                // runtime rethrows it when this catch block ends.
                MonitoringManager.Log(CoreEngineLogCategory.CoreEngine, e);
            }
            catch (Exception e)
            {
                // Any other failure, including the one raised above, drops the connection.
                MonitoringManager.Log(CoreEngineLogCategory.CoreEngine, e);
                SetOnDisconnected();
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Needed.")]
        private void SetOnDisconnected()
        {
            // The state is set to Disconnected first, before the port is closed and the UV lamp
            // thread is stopped.
            RobotState.ConnectionState = ConnectionState.Disconnected;

            // Stop monitoring the UVlamp
            RobotState.StopUVLampThread();

            this.SerialCommunication.ClosePort();
            this.SerialCommunication.StopLidCheck(false);
            MonitoringManager.Instrument.Name = string.Empty;
            MonitoringManager.Instrument.PipettorHeadId = string.Empty;
            // Clearing the connected port makes the next CheckForNewQIAdevice call scan all ports
            // again instead of pinging.
            this.connectedPort = string.Empty;
            RobotState.IsConnectedThroughUsb = false;
            // Offline is reported and logged only on the transition to Offline, so repeated calls
            // do not repeat that report.
            if (MonitoringManager.Instrument.InstrumentState != InstrumentState.Offline)
            {
                MonitoringManager.SetAndReportInstrumentState(InstrumentState.Offline);
                RalsatraMessage ralsatraInformation =
                    new RalsatraMessage(
                        DraviTec.CoreEngine.RobotControl.Resources.Messages.MessageKeys.InstrumentInformation,
                        MonitoringManager.Instrument.InstrumentType.ToString(),
                        MonitoringManager.Instrument.InstrumentState.ToString(),
                        MonitoringManager.Instrument.PipettorHeadId,
                        MonitoringManager.Instrument.SerialNumber,
                        MonitoringManager.Instrument.FirmwareVersion);
                this.MonitoringManager.Log(RalsatraLogLevel.Info, CoreEngineLogCategory.Instrument, ralsatraInformation);
            }

            // The disconnected message is logged on every call, even when the instrument was
            // already offline.
            RalsatraMessage ralsatraMessage = new RalsatraMessage(Resources.LogMessages.MessageKeys.InstrumentDisconnected);
            this.MonitoringManager.Log(RalsatraLogLevel.Info, CoreEngineLogCategory.Instrument, ralsatraMessage);
        }
        #endregion
    }
}
