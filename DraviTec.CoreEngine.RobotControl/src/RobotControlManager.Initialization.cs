/*
 * Detects which accessories sit on the robot's axis ports and brings the instrument up at
 * start-up. SilentInitializeRobot does this in order: it pushes the axis parameters and checks the
 * instrument type and firmware against what is expected. It then scans the accessory ports and
 * reads the port registers, and finally writes the instrument's identity and state to the
 * inventory through RobotState. The scan sets HasVacuumPump, HasPinchValve, HasUVLamp and the HEPA
 * flag, and records the pump and pinch valve axes in DeviceMap. EnableAllAxes reads those flags
 * and DeviceMap entries to decide which extra axes to enable and home.
 * GetConnectionStatusOfAllAccessories repeats the port scan on its own and returns a map keyed by
 * accessory type.
 */
namespace DraviTec.CoreEngine.RobotControl
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq;
    using Microsoft.Practices.Unity.InterceptionExtension;
    using DraviTec.CoreEngine.Infrastructure;
    using DraviTec.CoreEngine.Infrastructure.Exceptions;
    using DraviTec.CoreEngine.Infrastructure.Interfaces;
    using DraviTec.CoreEngine.Infrastructure.Utility;
    using static DraviTec.CoreEngine.RobotControl.Resources.LogMessages;
    using DraviTec.Common.Infrastructure;
    using DraviTec.Common.Infrastructure.Utility;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using DataModel = DraviTec.Common.ObjectModel.DataModel;

    /// <summary>
    /// This class is used to facilitate communication with DraviTec instrument
    /// </summary>
    public partial class RobotControlManager : IRobotControlManager
    {
        /// <summary>
        /// Returns the connection status of all accessories
        /// </summary>
        /// <returns>Connection status</returns>
        public Dictionary<AccessoryType, bool> GetConnectionStatusOfAllAccessories()
        {
            // Both flags are cleared before the scan, so an accessory no longer reported on any
            // port ends up false; the UV lamp and HEPA flags are left as they were.
            this.HasVacuumPump = false;
            this.HasPinchValve = false;
            // Axes whose port query fails are collected here only for the log line written at the
            // end.
            var noAccessories = new List<Axis>();
            string noAccessoriesString = string.Empty;
            Dictionary<AccessoryType, bool> groundedSignalStatus;
            // Every AccessoryType starts as false, so the returned map has one entry per type and
            // types not found stay false.
            groundedSignalStatus = new Dictionary<AccessoryType, bool>();
            foreach (AccessoryType accessoryType in Enum.GetValues(typeof(AccessoryType)))
            {
                groundedSignalStatus.Add(accessoryType, false);
            }

            // Enum.GetValues lists each name, so names sharing a value would give repeated boxed
            // values; Distinct compares boxed enums by value, so each port value is queried once.
            foreach (Axis axis in Enum.GetValues(typeof(Axis)).OfType<object>().Distinct())
            {
                // Accessory1 and Accessory3 are not queried; SilentInitializeRobot skips the same
                // two axes.
                if ((axis == Axis.Accessory1) || (axis == Axis.Accessory3))
                {
                    continue;
                }

                AccessoryType accessoryType;
                float value;

                // A true return means the port answered and accessoryType holds what is attached;
                // a false return puts the axis in the no-accessory list.
                if (this.SerialCommunication.QueryAccessoryPort(
                    axis,
                    out accessoryType,
                    out value))
                {
                    // Looks up the entry for the reported type in the map built above, so it can
                    // be marked as connected.
                    var accessoryBitType =
                        from item in groundedSignalStatus
                        where (item.Key == accessoryType)
                        select item;
                    KeyValuePair<AccessoryType, bool> current =
                        accessoryBitType.FirstOrDefault();

                    if (!current.Equals(null))
                    {
                        groundedSignalStatus[current.Key] = true;
                    }

                    if (accessoryType == AccessoryType.VacuumPump)
                    {
                        // The guard keeps Add from throwing when the pump was mapped by an earlier
                        // scan; the first axis mapped stays in place even if the pump is later
                        // found on another axis.
                        if (!DeviceMap.ContainsKey(GlobalAxis.VacuumPump))
                        {
                            DeviceMap.Add(GlobalAxis.VacuumPump, axis);
                        }

                        this.HasVacuumPump = true;
                        this.MonitoringManager.Log(
                            RalsatraLogLevel.Info,
                            DataModel.Monitoring.CoreEngineLogCategory.Robot,
                            new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(
                                Resources.LogMessages.MessageKeys.RobotControl_VacuumPumpDetected,
                                AxisFormatter.GetAxisString(axis)));
                    }

                    if (accessoryType == AccessoryType.PinchValve)
                    {
                        // Same guard as for the pump: an existing pinch valve mapping is kept and
                        // Add is not called twice.
                        if (!DeviceMap.ContainsKey(GlobalAxis.PinchValve))
                        {
                            DeviceMap.Add(GlobalAxis.PinchValve, axis);
                        }

                        this.HasPinchValve = true;
                        this.MonitoringManager.Log(
                            RalsatraLogLevel.Info,
                            DataModel.Monitoring.CoreEngineLogCategory.Robot,
                            new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(
                                Resources.LogMessages.MessageKeys.RobotControl_PinchValveDetected,
                                AxisFormatter.GetAxisString(axis)));
                    }
                }
                else
                {
                    noAccessories.Add(axis);
                }
            }

            // Builds the log text with a ';' after each axis, e.g. Slave1 and Slave3 without
            // accessories give "Slave1;Slave3;"; with none it stays empty and the log line is
            // still written.
            foreach (Axis axis in noAccessories)
            {
                noAccessoriesString = noAccessoriesString + axis + ";";
            }

            this.MonitoringManager.Log(
                RalsatraLogLevel.Info,
                DataModel.Monitoring.CoreEngineLogCategory.Robot,
                new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(
                    Resources.LogMessages.MessageKeys.RobotControl_NoAccessory,
                    noAccessoriesString));

            // Returned whether or not any port answered; with no answers every entry is false.
            return groundedSignalStatus;
        }

        /// <summary>
        /// Detect instrument without any Update
        /// </summary>
        /// <param name="device">device</param>
        /// <exception cref="RobotInitializationFailureException">ERROR EX</exception>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "PP:Can't avoid")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "PP:private Need this design.")]
        [Tag("ServiceCall")]
        public void SilentInitializeRobot(string device)
        {
            // The lid-open check is switched off for the whole start-up and the saved setting is
            // put back when the method ends.
            bool enableLidOpenCheck = RobotState.EnableLidOpenCheck;
            RobotState.EnableLidOpenCheck = false;
            try
            {
            // Parameters are assigned before the four SendParameters calls push them to the master
            // and the three slaves, and only then is the device asked for its identity.
            this.AssignParameters();
            this.SerialCommunication.SendParameters(Axis.Master);
            this.SerialCommunication.SendParameters(Axis.Slave1);
            this.SerialCommunication.SendParameters(Axis.Slave2);
            this.SerialCommunication.SendParameters(Axis.Slave3);
            // GetID below writes to this same variable through its out parameter, so later steps
            // use the serial number that GetID reports.
            double instrumentSerialNumber = this.SerialCommunication.GetSerialNumber();
            double firmwarerev;
            int instrumentType, consumableID;
            this.SerialCommunication.GetID(
                out instrumentType,
                out firmwarerev,
                out consumableID,
                out instrumentSerialNumber);

            // The type reported by the device must equal the configured instrument's type;
            // otherwise start-up stops here, before any accessory scan or inventory update.
            if (instrumentType !=
                (int)this.MonitoringManager.Instrument.InstrumentType)
            {
                // Message parameters are the configured type first, then the device's reported
                // type as text.
                List<string> ps = new List<string>();
                ps.Add(this.MonitoringManager.Instrument.InstrumentType.ToString());
                ps.Add(InstrumentTypeFormatter.GetInstrumentString((InstrumentType)instrumentType));
                throw new WrongInstrumentException(
                    null,
                    ps);
            }

            // The hardware revision is only logged, not checked.
            byte hardwareRevision = this.SerialCommunication.GetHWRevision();

            this.MonitoringManager.Log(
                RalsatraLogLevel.Info,
                DataModel.Monitoring.CoreEngineLogCategory.Robot,
                new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(
                    Resources.LogMessages.MessageKeys.RobotControl_HardwareRevision,
                    hardwareRevision));

            // Only firmware revisions 2.21 and 2.22 pass; any other value, e.g. 2.3, throws with
            // "2.3" formatted in invariant culture, so the decimal separator does not depend on
            // the locale.
            if (firmwarerev != 2.22 &
                firmwarerev != 2.21)
            {
                List<string> ps = new List<string>();
                ps.Add((firmwarerev).ToString(CultureInfo.InvariantCulture));
                throw new WrongFirmwareException(
                    null,
                    ps);
            }

            // The robot is purged and all four accessory flags are cleared before the scan, so
            // after it the flags hold only what this start-up found.
            this.SerialCommunication.PurgeRobot();
            this.HasVacuumPump = false;
            this.HasPinchValve = false;
            this.HasUVLamp = false;
            this.HasHEPAFilter = false;
            var noAccessories = new List<Axis>();
            string noAccessoriesString = string.Empty;
            // Same per-port scan as GetConnectionStatusOfAllAccessories, but it also logs type,
            // axis and value for every port that answers and builds no per-type map.
            foreach (Axis axis in Enum.GetValues(typeof(Axis)).OfType<object>().Distinct())
            {
                if ((axis == Axis.Accessory1) || (axis == Axis.Accessory3))
                {
                    continue;
                }

                AccessoryType accessoryType;
                float value;

                if (this.SerialCommunication.QueryAccessoryPort(
                    axis,
                    out accessoryType,
                    out value))
                {
                    this.MonitoringManager.Log(
                        RalsatraLogLevel.Info,
                        DataModel.Monitoring.CoreEngineLogCategory.Robot,
                        new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(
                            Resources.LogMessages.MessageKeys.RobotControl_AccessoryPort,
                            accessoryType,
                            axis,
                            value));
                    if (accessoryType == AccessoryType.VacuumPump)
                    {
                        // As in the other scan, an existing pump mapping in DeviceMap is kept and
                        // Add is skipped.
                        if (!DeviceMap.ContainsKey(GlobalAxis.VacuumPump))
                        {
                            DeviceMap.Add(GlobalAxis.VacuumPump, axis);
                        }

                        this.HasVacuumPump = true;
                        this.MonitoringManager.Log(
                            RalsatraLogLevel.Info,
                            DataModel.Monitoring.CoreEngineLogCategory.Robot,
                            new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(
                                Resources.LogMessages.MessageKeys.RobotControl_VacuumPumpDetected,
                                AxisFormatter.GetAxisString(axis)));
                    }

                    if (accessoryType == AccessoryType.PinchValve)
                    {
                        // An existing pinch valve mapping is kept; EnableAllAxes later homes the
                        // valve on whatever axis is stored here.
                        if (!DeviceMap.ContainsKey(GlobalAxis.PinchValve))
                        {
                            DeviceMap.Add(GlobalAxis.PinchValve, axis);
                        }

                        this.HasPinchValve = true;
                        this.MonitoringManager.Log(
                            RalsatraLogLevel.Info,
                            DataModel.Monitoring.CoreEngineLogCategory.Robot,
                            new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(
                                Resources.LogMessages.MessageKeys.RobotControl_PinchValveDetected,
                                AxisFormatter.GetAxisString(axis)));
                    }
                }
                else
                {
                    noAccessories.Add(axis);
                }
            }

            // Unlike the other scan, the separator comes before each axis, e.g. Slave1 and Slave3
            // give ";Slave1;Slave3".
            for (int i = 0; i < noAccessories.Count(); i++)
            {
                noAccessoriesString = noAccessoriesString + ";";
                noAccessoriesString = string.Concat(noAccessoriesString, noAccessories[i]);
            }

            this.MonitoringManager.Log(
                RalsatraLogLevel.Info,
                DataModel.Monitoring.CoreEngineLogCategory.Robot,
                new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(
                    Resources.LogMessages.MessageKeys.RobotControl_NoAccessory,
                    noAccessoriesString));

            byte registerMaster;
            byte registerSlave1;
            byte registerSlave2;
            byte registerSlave3;
            // Reads one register byte for the master and one for each slave; all four are logged,
            // but only the Slave2 register is tested below.
            this.SerialCommunication.GetPort(
                out registerMaster,
                out registerSlave1,
                out registerSlave2,
                out registerSlave3);
            this.MonitoringManager.Log(
                            RalsatraLogLevel.Info,
                            DataModel.Monitoring.CoreEngineLogCategory.Robot,
                            new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(
                                Resources.LogMessages.MessageKeys.RobotControl_Ports,
                                registerMaster,
                                registerSlave1,
                                registerSlave2,
                                registerSlave3));

            // The tests are exact equality: 0x10 means UV lamp and 0x20 means HEPA filter, and any
            // other value, including 0x30, sets neither.
            if (registerSlave2 == 0x10)
            {
                this.HasUVLamp = true;
                this.MonitoringManager.Log(
                RalsatraLogLevel.Info,
                DataModel.Monitoring.CoreEngineLogCategory.Robot,
                new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(
                    Resources.LogMessages.MessageKeys.RobotControl_UVLampStatus,
                    this.HasUVLamp));
            }

            if (registerSlave2 == 0x20)
            {
                this.hasHepaFilter = true;
                this.MonitoringManager.Log(
                RalsatraLogLevel.Info,
                DataModel.Monitoring.CoreEngineLogCategory.Robot,
                new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(
                    Resources.LogMessages.MessageKeys.RobotControl_HEPAFilterStatus,
                    this.hasHepaFilter));
            }

            // IsInitialized is cleared before the inventory is written, and this method does not
            // set it back to true.
            RobotState.IsInitialized = false;
            if (!RobotState.IsSimulation)
            {
                // On real hardware, name, serial number and firmware come from the device and are
                // written to the inventory. In simulation the simulator's serial number finds them.
                this.MonitoringManager.Instrument.Name = this.MonitoringManager.Instrument.InstrumentType.ToString();
                // The serial number is stored as invariant-culture text, and the firmware revision
                // checked above is stored as well.
                this.MonitoringManager.Instrument.SerialNumber = instrumentSerialNumber.ToString(CultureInfo.InvariantCulture);
                this.MonitoringManager.Instrument.FirmwareVersion = firmwarerev;
                RobotState.InventoryManager.UpdateInstrument();
                // The last-connected record is updated only when the instrument has a positive Id
                // after UpdateInstrument.
                if (this.MonitoringManager.Instrument.Id > 0)
                {
                    RobotState.InventoryManager.UpdateLastConnectedInstrument(this.MonitoringManager.Instrument);
                }
            }
            else
            {
                this.MonitoringManager.Instrument.SerialNumber = instrumentSerialNumber.ToString(CultureInfo.InvariantCulture);
                (this.SerialCommunication as RobotSimulator).UpdateInstrument();
                RobotState.InventoryManager.UpdateCalibratedInstrumentId(this.MonitoringManager.Instrument);
            }

            // Runs on both paths once the instrument record is written; the instrument counter is
            // then fetched into RobotState.InstrumentSerialNumber.
            RobotState.InventoryManager.UpdateInstrumentState();
            RobotState.InstrumentSerialNumber = RobotState.InventoryManager.FetchInstrumentCounter(this.MonitoringManager.Instrument);

            // The waste bottle is initialised only for instruments other than AutoPrep24 whose
            // state is not SouthDockNew.
            if (this.MonitoringManager.Instrument.InstrumentType != InstrumentType.AutoPrep24)
            {
                if (this.MonitoringManager.Instrument.InstrumentState != InstrumentState.SouthDockNew)
                {
                    RobotState.InventoryManager.InitializeWasteBottle();
                }
            }

            // Maintenance state is reported last, once the inventory holds this start-up's data.
            RobotState.ReportMaintenanceState();
            }
            finally
            {
                // Runs on success and on every exception, including WrongInstrumentException and
                // WrongFirmwareException, so a failed start-up still leaves the lid-open check as
                // it was before the call.
                RobotState.EnableLidOpenCheck = enableLidOpenCheck;
            }
        }

        /// <summary>
        /// enable all axis
        /// </summary>
        private void EnableAllAxes()
        {
            this.MonitoringManager.Log(
                RalsatraLogLevel.Info,
                DataModel.Monitoring.CoreEngineLogCategory.Robot,
                new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(
                Resources.LogMessages.MessageKeys.RobotControl_EnableAllAxes));

            // Step a: Set Master and Slaves HP : Blocking Receive

            RobotState.SlaveAxisParameters[Axis.Master].HoldingPower = (int)RobotState.RobotConstants.HoldPower[Axis.Master];
            // Together with the Master line above, this copies holding power from RobotConstants,
            // cast to int, into SlaveAxisParameters, so the SendParameters calls below read the
            // new values.
            RobotState.SlaveAxisParameters[Axis.Slave1].HoldingPower = (int)RobotState.RobotConstants.HoldPower[Axis.Slave1];
            RobotState.SlaveAxisParameters[Axis.Slave2].HoldingPower = (int)RobotState.RobotConstants.HoldPower[Axis.Slave2];
            // Each call sends the stored step periods, delay ramp and the holding power just set,
            // for Master, Slave1 and Slave2 in turn.
            this.SerialCommunication.SendParameters(
                Axis.Master,
                RobotState.SlaveAxisParameters[Axis.Master].MinStepPeriod,
                RobotState.SlaveAxisParameters[Axis.Master].MaxStepPeriod,
                RobotState.SlaveAxisParameters[Axis.Master].DelayRamp,
                RobotState.SlaveAxisParameters[Axis.Master].HoldingPower);
            this.SerialCommunication.SendParameters(
                Axis.Slave1,
                RobotState.SlaveAxisParameters[Axis.Slave1].MinStepPeriod,
                RobotState.SlaveAxisParameters[Axis.Slave1].MaxStepPeriod,
                RobotState.SlaveAxisParameters[Axis.Slave1].DelayRamp,
                RobotState.SlaveAxisParameters[Axis.Slave1].HoldingPower);
            this.SerialCommunication.SendParameters(
                Axis.Slave2,
                RobotState.SlaveAxisParameters[Axis.Slave2].MinStepPeriod,
                RobotState.SlaveAxisParameters[Axis.Slave2].MaxStepPeriod,
                RobotState.SlaveAxisParameters[Axis.Slave2].DelayRamp,
                RobotState.SlaveAxisParameters[Axis.Slave2].HoldingPower);
            // Gripper, bar, Z and Y are set to default speed before the inertia times are sent.
            SetAxisSpeed(GlobalAxis.Gripper, AxisSpeed.Default);
            SetAxisSpeed(GlobalAxis.Bar, AxisSpeed.Default);
            SetAxisSpeed(GlobalAxis.Z, AxisSpeed.Default);
            SetAxisSpeed(GlobalAxis.Y, AxisSpeed.Default);

            // Step c: Set Inertia Time : Blocking Receive
            this.SerialCommunication.SetInertiaTime(
                    Axis.Master,
                    RobotState.RobotConstants.RecoveryDelay[Axis.Master],
                    RobotState.RobotConstants.DefaultSpeedFactor[Axis.Master],
                    RobotState.SlaveAxisParameters[Axis.Master].Limit);
            // Inertia times combine RecoveryDelay and DefaultSpeedFactor from RobotConstants with
            // the stored Limit, and are sent for the master and all three slaves.
            this.SerialCommunication.SetInertiaTime(
                    Axis.Slave1,
                    RobotState.RobotConstants.RecoveryDelay[Axis.Slave1],
                    RobotState.RobotConstants.DefaultSpeedFactor[Axis.Slave1],
                    RobotState.SlaveAxisParameters[Axis.Slave1].Limit);
            this.SerialCommunication.SetInertiaTime(
                    Axis.Slave2,
                    RobotState.RobotConstants.RecoveryDelay[Axis.Slave2],
                    RobotState.RobotConstants.DefaultSpeedFactor[Axis.Slave2],
                    RobotState.SlaveAxisParameters[Axis.Slave2].Limit);
            this.SerialCommunication.SetInertiaTime(
                    Axis.Slave3,
                    RobotState.RobotConstants.RecoveryDelay[Axis.Slave3],
                    RobotState.RobotConstants.DefaultSpeedFactor[Axis.Slave3],
                    RobotState.SlaveAxisParameters[Axis.Slave3].Limit);
            // Gripper, bar and Y are enabled first, the accessory axes come next, and Z is enabled
            // last.
            EnableAxis(GlobalAxis.Gripper, true);
            EnableAxis(GlobalAxis.Bar, true);
            EnableAxis(GlobalAxis.Y, true);

            // The valve is enabled and homed on the axis DeviceMap holds for it, which the
            // accessory scan stores when it sets HasPinchValve.
            if (this.HasPinchValve)
            {
                EnableAxis(GlobalAxis.PinchValve, true);
                this.SerialCommunication.HomeAxis(
                    this.DeviceMap[GlobalAxis.PinchValve],
                    100,
                    true,
                    35,
                    false);
                // The position is recorded as Ready only after HomeAxis has been called.
                RobotState.CurrentPinchPosition = PinchValvePosition.Ready;
            }

            if (this.HasHEPAFilter)
            {
                // The HEPA filter axis is enabled with false as its second argument, unlike every
                // other axis in this method.
                EnableAxis(GlobalAxis.HEPAFilter, false);
            }

            EnableAxis(GlobalAxis.Z, true);
        }
    }
}
