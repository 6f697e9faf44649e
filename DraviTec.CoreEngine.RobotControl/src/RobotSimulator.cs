#pragma warning disable SA1005 // SingleLineCommentsMustBeginWithSingleSpace
#pragma warning disable SA1515 // SingleLineCommentMustBePrecededByBlankLine
#pragma warning disable SA1513 // ClosingCurlyBracketMustBeFollowedByBlankLine
#pragma warning disable SA1636 // FileHeaderCopyrightTextMustMatch
#pragma warning disable SA1642 // ConstructorSummaryDocumentationMustBeginWithStandardText

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using Unity;
using Microsoft.Practices.Unity.InterceptionExtension;
using DraviTec.CoreEngine.Infrastructure;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using DraviTec.CoreEngine.Infrastructure.Utility;
using DraviTec.CoreEngine.ObjectModel.Calibration;
using DraviTec.CoreEngine.RobotControl.Resources;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;

namespace DraviTec.CoreEngine.RobotControl
{
    /// <summary>
    /// Class to represent a RobotSimulator.
    /// </summary>
    public class RobotSimulator : ISerialCommunication, ISimulationEventCreator, IDisposable
    {
        #region Constant(s)

        /// <summary>
        /// The address to send packages to.
        /// </summary>
        private const byte EndAddress = 0x07;

        /// <summary>
        /// Max. vacuum (in mbar).
        /// </summary>
        private const double VacMax = 80.0;

        /// <summary>
        /// Min. vacuum (in mbar).
        /// </summary>
        private const double VacMin = 0.0;

        /// <summary>
        /// Start prefix of all packets.
        /// </summary>
        private const byte StartPrefix = 0xaa;

        /// <summary>
        /// End prefix of all packets.
        /// </summary>
        private const byte EndPrefix = 0x55;

        /// <summary>
        /// Get status command.
        /// </summary>
        private const byte GetStatus = 0x01;

        /// <summary>
        /// Set pinch valve position command.
        /// </summary>
        private const byte PinchValvePositionCommand = 0x19;

        /// <summary>
        /// Start move axis command.
        /// </summary>
        private const byte StartMoveAxis = 0x06;

        /// <summary>
        /// Get hardware revision command.
        /// </summary>
        private const byte GetHwRevision = 0x1c;

        /// <summary>
        /// Start pipetting, discard tips command.
        /// </summary>
        private const byte DiscardTips = 0x03;

        /// <summary>
        /// Home axis command.
        /// </summary>
        private const byte HomeAxisCommand = 0x04;

        /// <summary>
        /// Type of message command.
        /// </summary>
        private const byte GetId = 0x0c;

        /// <summary>
        /// Get home command.
        /// </summary>
        private const byte GetHomeCommand = 0x15;

        /// <summary>
        /// Get serial number command.
        /// </summary>
        private const byte GetSerialNumberCommand = 0x13;

        /// <summary>
        /// Enable axis command.
        /// </summary>
        private const byte EnableAxisCommand = 0x07;

        /// <summary>
        /// Reserved command code.
        /// </summary>
        private const byte ReservedCommand = 0x87;

        /// <summary>
        /// Get home distance command.
        /// </summary>
        private const byte GetHomeDistanceCommand = 0x16;

        /// <summary>
        /// Copy home distance to position command.
        /// </summary>
        private const byte CopyHomeDistanceCommand = 0x0e;

        /// <summary>
        /// Get accessory EEPROM byte command.
        /// </summary>
        private const byte GetAccessoryEepromByteCommand = 0x29;

        /// <summary>
        /// Move Z axis until liquid detected command.
        /// </summary>
        private const byte MoveUntilLiquidDetectedCommand = 0x0d;

        /// <summary>
        /// Send stepping motor parameters command.
        /// </summary>
        private const byte SendParametersCommand = 0x08;

        /// <summary>
        /// Set inertia time command.
        /// </summary>
        private const byte SetInertiaTimeCommand = 0x17;

        /// <summary>
        /// Delay after sending a packet (in milliseconds).
        /// </summary>
        private const byte SendDelay = 10;
        #endregion Constant(s)

        #region Member(s)
        /// <summary>
        /// Sequential number of the packages sent.
        /// </summary>
        private static int sequentialNumber;

        /// <summary>
        /// Lock guarding the sequential number.
        /// </summary>
        private static readonly object SendLock = new object();

        /// <summary>
        /// The number of packages sent when the sequential number will restart from 0.
        /// </summary>
        private const int MaxPackageCount = 10000;

        /// <summary>
        /// Counter of the packages sent by this instance.
        /// </summary>
        private int packagePrefix;

        /// <summary>
        /// Target pressure for a pressure controlled vacuum execution.
        /// </summary>
        private static double overridePressure;

        /// <summary>
        /// The container.
        /// </summary>
        private IUnityContainer container;

        /// <summary>
        /// The monitoring manager.
        /// </summary>
        private IMonitoringManager monitoringManager;

        /// <summary>
        /// Boolean signal to determine if the port can be open.
        /// </summary>
        private bool canOpenPort;

        /// <summary>
        /// This variable will store the simulated vacuum and only reset when the robot is restarted.
        /// This simulates that a change in vacuum happens over time and is unmodified by a robot move.
        /// </summary>
        private double simulatedVacuum;
        #endregion Member(s)

        #region Constructor(s)
        /// <summary>
        /// Initializes a new instance of the <see cref="RobotSimulator"/> class.
        /// </summary>
        public RobotSimulator()
        {
            // -1 marks that no simulated vacuum is set, so GetVacuumStatus reports the last
            // requested pressure instead.
            this.simulatedVacuum = -1;
            this.container = RobotState.Container;
            this.monitoringManager = RobotState.MonitoringManager;
            // The port counts as openable only after CreatePort has been called.
            this.CanOpenPort = false;
        }
        #endregion Constructor(s)

        #region Properties
        /// <summary>
        /// Gets a value indicating whether this instance can open port.
        /// </summary>
        public bool CanOpenPort
        {
            get
            {
                return this.canOpenPort;
            }

            private set
            {
                this.canOpenPort = value;
            }
        }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Sets the serial port name.
        /// </summary>
        /// <param name="portName">The name of the port to be opened.</param>
        [Tag("ServiceCall")]
        public void CreatePort(string portName)
        {
            // No port is opened; this only records that a port name was given.
            this.CanOpenPort = true;
        }

        /// <summary>
        /// Opens the serial port.
        /// </summary>
        [Tag("ServiceCall")]
        public void OpenPort()
        {
        }

        /// <summary>
        /// Closes the serial port.
        /// </summary>
        /// <returns>Returns true if the port closed successfully.</returns>
        [Tag("ServiceCall")]
        public bool ClosePort()
        {
            return true;
        }

        /// <summary>
        /// Gets the serial number.
        /// </summary>
        /// <returns>Returns the serial number.</returns>
        [Tag("ServiceCall")]
        public double GetSerialNumber()
        {
            double serialNumber;

            // Fixed serial number reported by the simulator for every instance.
            serialNumber = Convert.ToDouble(5092.0);

            byte[] cmdData = new byte[1];
            cmdData[0] = GetSerialNumberCommand;
            // The packet is still built and logged so the command trace matches a real robot
            // session.
            this.SendPacket(cmdData);

            return serialNumber;
        }

        /// <summary>
        /// Gets the ports.
        /// </summary>
        /// <param name="portA">Module port A.</param>
        /// <param name="portB">Module port B.</param>
        /// <param name="portC">Module port C.</param>
        /// <param name="controlPort">Module control port.</param>
        [Tag("ServiceCall")]
        public void GetPort(out byte portA, out byte portB, out byte portC, out byte controlPort)
        {
            portA = 0x00;
            portB = 0x00;
            // Fixed port bytes; only port C reports bits set (0x70).
            portC = 0x70;
            controlPort = 0x00;
        }

        /// <summary>
        /// Gets the position from Zaxis.
        /// </summary>
        /// <param name="axis">Axis to get position.</param>
        /// <param name="isValid">Out parameter as a value indicating whether the position is valid.</param>
        /// <returns>Returns the position.</returns>
        [Tag("ServiceCall")]
        public int GetPosition(Axis axis, out bool isValid)
        {
            byte[] cmdData = new byte[2];

            // Stays false if SendPacket throws before returning.
            isValid = false;

            cmdData[0] = GetStatus;
            cmdData[1] = Convert.ToByte(axis, CultureInfo.InvariantCulture);

            this.SendPacket(cmdData);

            isValid = true;

            // An axis never moved or homed reads as position 0.
            if (RobotState.CurrentPositions.ContainsKey(axis))
            {
                return RobotState.CurrentPositions[axis];
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Gets the id.
        /// </summary>
        /// <param name="softwareID">software id numer.</param>
        /// <param name="firmwareVersion">version number.</param>
        /// <param name="monthAndYear">month and year of production.</param>
        /// <param name="serialNumber">serial number of the module.</param>
        [Tag("ServiceCall")]
        public void GetID(out int softwareID, out double firmwareVersion, out int monthAndYear, out double serialNumber)
        {
            // firmware version 2.22 is minimal needed version
            firmwareVersion = 2.22;
            // Fixed production month/year value that goes with the firmware version above.
            monthAndYear = 1008; // v2.22 minimal EEPROM data, for dummy robot we assume
            // The software ID follows the configured instrument type, so each instrument type
            // identifies as itself.
            softwareID = (int)this.container.Resolve<IMonitoringManager>().Instrument.InstrumentType;

            byte[] cmdData = new byte[1];
            // GetSerialNumber sends its own packet, so this call logs two packets: serial number
            // first, then GetId.
            serialNumber = this.GetSerialNumber();

            cmdData[0] = GetId;
            this.SendPacket(cmdData);
        }

        /// <summary>
        /// Gets the home optical sensor and digital logic.
        /// </summary>
        /// <param name="axis">Axis.</param>
        /// <param name="isOpticalHome">Out parameter as a value indicating whether the optical sensor is home.</param>
        /// <param name="isStateMachineHome">Out parameter as a value indicating whether the state machine is home.</param>
        /// <returns>Returns if the axis is in the home position or not depending on the backing field for axis position.</returns>
        [Tag("ServiceCall")]
        public bool GetHome(Axis axis, out bool isOpticalHome, out bool isStateMachineHome)
        {
            byte[] cmdData = new byte[2];

            cmdData[0] = GetHomeCommand;
            cmdData[1] = Convert.ToByte(axis, CultureInfo.InvariantCulture);

            this.SendPacket(cmdData);

            isOpticalHome = false;
            isStateMachineHome = false;

            bool isHome = false;
            // Unlike GetPosition, this indexer throws KeyNotFoundException for an axis with no
            // stored position.
            if (RobotState.CurrentPositions[axis] == 0)
            {
                isHome = true;
            }
            else
            {
                isHome = false;
            }

            return isHome;
        }

        /// <summary>
        /// Sets the motor power inertia time, speed factor and step limit per second.
        /// </summary>
        /// <param name="axis">Axis to set.</param>
        /// <param name="inertiaTime">Awaited time.</param>
        /// <param name="speedFactor">Speed of the motor.</param>
        /// <param name="limit">Limit of steps.</param>
        [Tag("ServiceCall")]
        public void SetInertiaTime(Axis axis, int inertiaTime, int speedFactor, int limit)
        {
            if (!this.CheckAxis(axis))
            {
                return;
            }

            byte[] cmdData = new byte[6];

            // A zero argument means "use the stored axis parameter"; the stored value is then
            // clamped like a caller value.
            if (inertiaTime == 0)
            {
                inertiaTime = RobotState.SlaveAxisParameters[axis].InertiaTime;
            }

            // The value must fit in one byte; it is clamped to 1..255.
            if (inertiaTime > 255)
            {
                inertiaTime = 255;
            }

            if (inertiaTime < 1)
            {
                inertiaTime = 0x01;
            }

            if (speedFactor == 0)
            {
                speedFactor = RobotState.SlaveAxisParameters[axis].SpeedFactor;
            }

            if (speedFactor > 255)
            {
                speedFactor = 255;
            }

            if (speedFactor < 1)
            {
                speedFactor = 0x01;
            }

            // limit is not clamped; only its low 16 bits are sent, high byte first (e.g. 300 ->
            // 0x01 0x2C).
            if (limit == 0)
            {
                limit = RobotState.SlaveAxisParameters[axis].Limit;
            }

            cmdData[0] = SetInertiaTimeCommand;
            cmdData[1] = Convert.ToByte(axis, CultureInfo.InvariantCulture);
            cmdData[2] = Convert.ToByte(inertiaTime);
            cmdData[3] = Convert.ToByte(speedFactor);
            cmdData[4] = Convert.ToByte((((limit & 0xff00) / 0x100) & 0xff));
            cmdData[5] = Convert.ToByte((limit & 0xff));
            this.SendPacket(cmdData);
        }

        /// <summary>
        /// Sends the parameters for stepping motor.
        /// </summary>
        /// <param name="axis">The axis to send parameters for.</param>
        [Tag("ServiceCall")]
        public void SendParameters(Axis axis)
        {
            // Axes other than X, Y, Z and Pipette fall through with default RobotParameters
            // values, which the clamps below then force into range.
            RobotParameters parameters = new RobotParameters();

            if (axis == Axis.X)
            {
                parameters = RobotState.SlaveAxisParameters[Axis.X];
            }

            if (axis == Axis.Y)
            {
                parameters = RobotState.SlaveAxisParameters[Axis.Y];
            }

            if (axis == Axis.Z)
            {
                parameters = RobotState.SlaveAxisParameters[Axis.Z];
            }

            if (axis == Axis.Pipette)
            {
                parameters = RobotState.SlaveAxisParameters[Axis.Pipette];
            }

            this.SendParameters(axis, parameters.MinStepPeriod, parameters.MaxStepPeriod, parameters.DelayRamp, parameters.HoldingPower);
        }

        /// <summary>
        /// Sends the parameters for stepping motor.
        /// </summary>
        /// <param name="axis">The axis to send parameters for.</param>
        /// <param name="minStepPeriod">It specifies min period between 2 steps in TCl.</param>
        /// <param name="maxStepPeriod">It specifies max period between 2 steps in TCL.</param>
        /// <param name="delayRamp">It specifies how many steps are required to completely ramp up the speed when moving.</param>
        /// <param name="holdingPower">Motor power value when standing. (percentage value).</param>
        [Tag("ServiceCall")]
        public void SendParameters(Axis axis, int minStepPeriod, int maxStepPeriod, int delayRamp, int holdingPower)
        {
            if (!this.CheckAxis(axis))
            {
                return;
            }

            byte[] cmdData = new byte[6];

            // Each period and ramp value must fit one byte, so it is clamped to 1..255.
            if (minStepPeriod > 255)
            {
                minStepPeriod = 255;
            }

            if (minStepPeriod < 1)
            {
                minStepPeriod = 1;
            }

            if (maxStepPeriod > 255)
            {
                maxStepPeriod = 255;
            }

            if (maxStepPeriod < 1)
            {
                maxStepPeriod = 1;
            }

            if (delayRamp > 255)
            {
                delayRamp = 255;
            }

            if (delayRamp < 1)
            {
                delayRamp = 1;
            }

            // Holding power is a percentage clamped to 1..100 and scaled to 0..255 below.
            if (holdingPower > 100)
            {
                holdingPower = 100;
            }

            if (holdingPower < 1)
            {
                holdingPower = 1;
            }

            // 8 = Set stepping motor parameters.
            cmdData[0] = SendParametersCommand;
            cmdData[1] = Convert.ToByte(axis, CultureInfo.InvariantCulture);
            cmdData[2] = Convert.ToByte(minStepPeriod);
            cmdData[3] = Convert.ToByte(maxStepPeriod);
            cmdData[4] = Convert.ToByte(delayRamp);
            // Percentage to byte: 100 -> 255, 50 -> 127, 1 -> 2 (integer division).
            cmdData[5] = Convert.ToByte(holdingPower * 255 / 100);
            this.SendPacket(cmdData);
        }

        /// <summary>
        /// Scans the usb ports.
        /// </summary>
        /// <param name="isUsbConnection">Out parameter as a value indicating whether the USB protocol is used.</param>
        /// <returns>Returns a list of USB port names.</returns>
        [Tag("ServiceCall")]
        public List<string> ScanUsbPort(out bool isUsbConnection)
        {
            List<string> usbPortNames = new List<string>();
            // Always reports exactly one fixed port name and a USB connection.
            usbPortNames.Add(Resources.Messages.ScanUsbFake0);

            isUsbConnection = true;
            return usbPortNames;
        }

        /// <summary>
        /// Send packet, and receive answer (synchronously).
        /// </summary>
        /// <param name="cmdData">Data to send.</param>
        /// <returns>Returns the received parameters.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Performance", "CA1804:RemoveUnusedLocals", MessageId = "packetString", Justification = "Needed.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", 
            "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Technical need.")]
        private int SendPacket(byte[] cmdData)
        {
            // Called before taking the lock, so the CanExecute check runs before any packet number
            // is used.
            RobotState.CanExecute(true, false);

            // The lock is static, so all simulator instances share one sequence counter and send
            // one packet at a time.
            lock (SendLock)
            {
                // Frame layout: start, length MSB, length LSB, sequence MSB, sequence LSB, command
                // data, checksum, end; that is 7 bytes around the data.
                byte[] sendPacket = new byte[cmdData.Length + 7];
                string packetString = string.Empty;
                string sendDataString = string.Empty;

                // The sequence number runs 1..MaxPackageCount and then restarts at 1, so it always
                // fits the two sequence bytes.
                sequentialNumber++;

                // Avoid committing state 0.
                if (sequentialNumber == 0)
                {
                    sequentialNumber = 1;
                }

                if (sequentialNumber > MaxPackageCount)
                {
                    sequentialNumber = 1;
                }

                // Start prefix, type packet.
                sendPacket[0] = StartPrefix;

                // Packet Length in MSB.
                int packageLength = cmdData.Length + 7;
                // Length counts the whole frame. Example: 2 data bytes -> 9 -> 0x00 0x09.
                sendPacket[1] = Convert.ToByte((packageLength & 0xff00) / 0x100);

                // Packet Length in LSB.
                sendPacket[2] = Convert.ToByte(packageLength & 0xff);

                // Sequential number in MSB.
                sendPacket[3] = Convert.ToByte((sequentialNumber & 0xff00) / 0x100);

                // Sequential number in LSB.
                sendPacket[4] = Convert.ToByte(sequentialNumber & 0xff);

                for (int i = 0; i < cmdData.Length; i++)
                {
                    // Data.
                    sendPacket[5 + i] = cmdData[i];
                }

                // Sums bytes 1 to the end modulo 256. The checksum and end slots are still 0 at
                // this point, so only length, sequence and data count. Example: length 00 09,
                // sequence 00 01, data 01 02 -> 0x0D.
                int sum = 0;
                for (int j = 1; j < sendPacket.Length; j++)
                {
                    sum += sendPacket[j];
                    sum &= 0xff;
                }

                // Checksum in LSB.
                sendPacket[5 + cmdData.Length] = Convert.ToByte(sum & 0xff);

                // End prefix.
                sendPacket[6 + cmdData.Length] = EndPrefix;

                // Counts packets for this instance only; the shared sequence number is separate.
                this.packagePrefix++;

                // A logging failure is logged and swallowed, so the packet still counts as sent.
                try
                {
                    sendDataString = StringFormatter.Format(CultureInfo.InvariantCulture, Messages.SerialCommunication_SendPackageInfo, sendPacket[0], sendPacket[1], sendPacket[2], sendPacket[3], sendPacket[4]);
                    this.monitoringManager.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.Hardware, new RalsatraMessage(LogMessages.MessageKeys.SerialCommunication_SendPackageInfo, sendDataString, Thread.CurrentThread.ManagedThreadId));

                    // Logs the data, checksum and end bytes; the header bytes were logged in the
                    // line above.
                    for (int i = 5; i < sendPacket.Length; i++)
                    {
                        packetString = packetString + " " + StringFormatter.Format(CultureInfo.InvariantCulture, Messages.SerialCommunication_Info, sendPacket[i]);
                    }

                    this.monitoringManager.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.Hardware, new RalsatraMessage(LogMessages.MessageKeys.SerialCommunication_Info, packetString));
                }
                catch (Exception exception)
                {
                    RobotState.MonitoringManager.Log(CoreEngineLogCategory.Hardware, exception);
                }

                // Holds the lock for the delay, so simulated sends are spaced at least 10 ms apart
                // across all instances.
                Thread.Sleep(10);

                return sequentialNumber;
            }
        }

        /// <summary>
        /// Purges the robot.
        /// </summary>
        [Tag("ServiceCall")]
        public void PurgeRobot()
        {
            byte[] cmdData = new byte[1];
            cmdData[0] = DiscardTips;
            this.SendPacket(cmdData);
        }

        /// <summary>
        /// Moves axis.
        /// </summary>
        /// <param name="axis">Axis to move.</param>
        /// <param name="steps">Number of steps to make.</param>
        /// <param name="power">Power as percentage of maximum power.</param>
        /// <param name="relative">Bool that decides whether the move is relative or absolute.</param>
        /// <param name="wait">Bool that decides whether to wait until the axis has finished moving or not.</param>
        [Tag("ServiceCall")]
        public void MoveAxis(Axis axis, int steps, int power, bool relative, bool wait)
        {
            if (!this.CheckAxis(axis))
            {
                return;
            }

            byte[] cmdData = new byte[6];

            // Power 0 means "use the stored move power"; the result is clamped to 1..100 percent.
            if (power == 0)
            {
                power = RobotState.SlaveAxisParameters[axis].MovePower;
            }

            if (power > 100)
            {
                power = 100;
            }

            if (power < 1)
            {
                power = 1;
            }

            string speed = SpeedFormatter.GetSpeedString(RobotState.CurrentSpeeds[axis], RobotState.CurrentDistancePerSec[axis]);
            if (relative)
            {
                this.monitoringManager.Log(RalsatraLogLevel.Info, CoreEngineLogCategory.Hardware, new RalsatraMessage(LogMessages.MessageKeys.SerialCommunication_MoveAxisRelative, AxisFormatter.GetAxisString(axis), steps, power, speed));
            }
            else
            {
                this.monitoringManager.Log(RalsatraLogLevel.Info, CoreEngineLogCategory.Hardware, new RalsatraMessage(LogMessages.MessageKeys.SerialCommunication_MoveAxisAbsolute, AxisFormatter.GetAxisString(axis), steps, power, speed));
            }

            // Percent to byte: 100 -> 255, 50 -> 127.
            power = Convert.ToByte((power * 255) / 100);
            // The sent step count carries the axis travel direction.
            steps = steps * RobotState.SlaveAxisParameters[axis].TravelDirection;

            cmdData[0] = StartMoveAxis;
            cmdData[1] = Convert.ToByte(axis, CultureInfo.InvariantCulture);
            cmdData[2] = Convert.ToByte(power);
            // Only the low 16 bits are sent, high byte first; negative values go out as two's
            // complement (e.g. -1 -> 0xFF 0xFF).
            cmdData[3] = Convert.ToByte(((steps & 0xff00) / 0x100) & 0xff);
            cmdData[4] = Convert.ToByte((steps & 0xff));
            // Relative moves send 0xFF, absolute moves send 0x00.
            cmdData[5] = Convert.ToByte(Convert.ToInt32(relative) * 0xff);
            this.SendPacket(cmdData);

            if (relative)
            {
                // steps already includes TravelDirection; multiplying again gives back the
                // caller's sign when the direction is 1 or -1.
                RobotState.CurrentPositions[axis] = RobotState.CurrentPositions[axis] + (steps * RobotState.SlaveAxisParameters[axis].TravelDirection);
            }
            else
            {
                RobotState.CurrentPositions[axis] = (steps * RobotState.SlaveAxisParameters[axis].TravelDirection);
            }

            // Gives a simulated move a short duration; this applies whether or not wait is set.
            Thread.Sleep(100);
        }

        /// <summary>
        /// The enabling and disabling of motor power when standing.
        /// </summary>
        /// <param name="axis">The axis to change.</param>
        /// <param name="choice">True if the axis should be enabled.</param>
        /// <param name="stepMode">Enables or disables 32 microsteps (not used).</param>
        [Tag("ServiceCall")]
        public void EnableAxis(Axis axis, EnableChoice choice, StepModeChoice stepMode)
        {
            if (!this.CheckAxis(axis))
            {
                return;
            }

            byte[] cmdData = new byte[4];

            cmdData[0] = EnableAxisCommand;
            cmdData[1] = Convert.ToByte(axis, CultureInfo.InvariantCulture);
            if (choice == EnableChoice.Enable)
            {
                // 0xFF enables and 0x00 disables motor power when standing.
                cmdData[2] = Convert.ToByte(0xff);
            }
            else
            {
                cmdData[2] = Convert.ToByte(0x00);
            }

            if (stepMode == StepModeChoice.One)
            {
                cmdData[3] = Convert.ToByte(0x00);
            }
            else
            {
                cmdData[3] = Convert.ToByte(0xff);
            }

            cmdData[3] = Convert.ToByte(0x00);
            this.SendPacket(cmdData);
        }

        /// <summary>
        /// Moves X and Y.
        /// </summary>
        /// <param name="xSteps">Steps for X axis.</param>
        /// <param name="ySteps">Steps for Y axis.</param>
        /// <param name="xPower">Power for X axis.</param>
        /// <param name="yPower">Power for Y axis.</param>
        /// <param name="relative">Bool that decides whether the move is relative or absolute.</param>
        [Tag("ServiceCall")]
        public void MoveXY(int xSteps, int ySteps, int xPower, int yPower, bool relative)
        {
            // Both axes must pass the check before either packet is sent.
            if (!this.CheckAxis(Axis.X) || !this.CheckAxis(Axis.Y))
            {
                return;
            }

            byte[] cmdData = new byte[6];

            if (xPower == 0)
            {
                xPower = RobotState.SlaveAxisParameters[Axis.X].MovePower;
            }

            if (yPower == 0)
            {
                yPower = RobotState.SlaveAxisParameters[Axis.Y].MovePower;
            }

            if (xPower > 100)
            {
                xPower = 100;
            }

            if (xPower < 1)
            {
                xPower = 1;
            }

            if (yPower > 100)
            {
                yPower = 100;
            }

            if (yPower < 1)
            {
                yPower = 1;
            }

            string speedX = SpeedFormatter.GetSpeedString(RobotState.CurrentSpeeds[Axis.X], RobotState.CurrentDistancePerSec[Axis.X]);
                     
            string speedY = SpeedFormatter.GetSpeedString(RobotState.CurrentSpeeds[Axis.Y], RobotState.CurrentDistancePerSec[Axis.Y]);

            if (relative)
            {
                this.monitoringManager.Log(RalsatraLogLevel.Info, CoreEngineLogCategory.Hardware, new RalsatraMessage(LogMessages.MessageKeys.SerialCommunication_MoveXYRelative, xSteps, ySteps, xPower, yPower, speedX, speedY));
            }
            else
            {
                this.monitoringManager.Log(RalsatraLogLevel.Info, CoreEngineLogCategory.Hardware, new RalsatraMessage(LogMessages.MessageKeys.SerialCommunication_MoveXYAbsolute, xSteps, ySteps, xPower, yPower, speedX, speedY));
            }

            // Each power is scaled separately from 1..100 percent to 0..255.
            xPower = Convert.ToByte((xPower * 255) / 100);
            yPower = Convert.ToByte((yPower * 255) / 100);
            xSteps = xSteps * RobotState.SlaveAxisParameters[Axis.X].TravelDirection;
            ySteps = ySteps * RobotState.SlaveAxisParameters[Axis.Y].TravelDirection;

            // send command for x axis command packet
            cmdData[0] = StartMoveAxis;
            cmdData[1] = Convert.ToByte(Axis.X, CultureInfo.InvariantCulture);
            cmdData[2] = Convert.ToByte(xPower);
            cmdData[3] = Convert.ToByte(((xSteps & 0xff00) / 0x100) & 0xff);
            cmdData[4] = Convert.ToByte((xSteps & 0xff));
            cmdData[5] = Convert.ToByte(Convert.ToInt32(relative) * 0xff);
            // X and Y go out as two separate move packets, X first, with consecutive sequence
            // numbers.
            this.SendPacket(cmdData);

            // send command for y axis command packet
            cmdData[0] = StartMoveAxis;
            cmdData[1] = Convert.ToByte(Axis.Y, CultureInfo.InvariantCulture);
            cmdData[2] = Convert.ToByte(yPower);
            cmdData[3] = Convert.ToByte(((ySteps & 0xff00) / 0x100) & 0xff);
            cmdData[4] = Convert.ToByte((ySteps & 0xff));
            cmdData[5] = Convert.ToByte(Convert.ToInt32(relative) * 0xff);
            this.SendPacket(cmdData);

            // Positions update only after both packets are sent, using the same direction round
            // trip as MoveAxis.
            if (relative)
            {
                RobotState.CurrentPositions[Axis.X] = RobotState.CurrentPositions[Axis.X] + (xSteps * RobotState.SlaveAxisParameters[Axis.X].TravelDirection);
                RobotState.CurrentPositions[Axis.Y] = RobotState.CurrentPositions[Axis.Y] + (ySteps * RobotState.SlaveAxisParameters[Axis.Y].TravelDirection);
            }
            else
            {
                RobotState.CurrentPositions[Axis.X] = (xSteps * RobotState.SlaveAxisParameters[Axis.X].TravelDirection);
                RobotState.CurrentPositions[Axis.Y] = (ySteps * RobotState.SlaveAxisParameters[Axis.Y].TravelDirection);
            }
        }

        /// <summary>
        /// Homes an axis.
        /// </summary>
        /// <param name="axis">The axis to home.</param>
        /// <param name="power">Power for the axis.</param>
        /// <param name="wait">Bool that decides whether to wait until the axis has finished moving or not.</param>
        /// <param name="homingStepPeriod">The period that should be used when using lowspeed homing.</param>
        /// <param name="opticalOnly">Optical home only.</param>
        [Tag("ServiceCall")]
        public void HomeAxis(Axis axis, int power, bool wait, int homingStepPeriod, bool opticalOnly)
        {
            if (!this.CheckAxis(axis))
            {
                return;
            }

            byte[] cmdData = new byte[6];

            // Power 0 means "use the stored home power"; the result is clamped to 1..100 percent
            // and then scaled to 0..255.
            if (power == 0)
            {
                power = RobotState.SlaveAxisParameters[axis].HomePower;
            }

            byte zHomingType = 0x00;

            if (opticalOnly)
            {
                // Bit 0 of the last command byte requests optical-only homing.
                zHomingType = Convert.ToByte(zHomingType | 0x01);
            }

            if (power > 100)
            {
                power = 100;
            }

            if (power < 1)
            {
                power = 1;
            }

            power = Convert.ToByte((power * 255) / 100);

            // An out-of-range period is replaced by the stored homing step period, not clamped to
            // 1 or 255.
            if (homingStepPeriod > 255)
            {
                homingStepPeriod = RobotState.SlaveAxisParameters[axis].HomingStepPeriod;
            }

            if (homingStepPeriod < 1)
            {
                homingStepPeriod = RobotState.SlaveAxisParameters[axis].HomingStepPeriod;
            }

            byte homingPower = Convert.ToByte(0xff);
            // The homing direction byte is 0x00 for a reversed axis (TravelDirection -1) and 0xFF
            // otherwise.
            if (RobotState.SlaveAxisParameters[axis].TravelDirection == -1)
            {
                homingPower = Convert.ToByte(0x00);
            }

            cmdData[0] = HomeAxisCommand;
            cmdData[1] = Convert.ToByte(axis, CultureInfo.InvariantCulture);
            cmdData[2] = Convert.ToByte(power);
            cmdData[3] = homingPower;
            cmdData[4] = Convert.ToByte(homingStepPeriod); // In special Z version this means low speed HS.
            cmdData[5] = zHomingType;
            this.SendPacket(cmdData);

            // The simulated axis is at 0 right after homing, so GetHome reports it as home.
            RobotState.CurrentPositions[axis] = 0;
        }

        /// <summary>
        /// Moves Z axis until liquid detected.
        /// </summary>
        /// <param name="maxZ">Maximum value of Z axis.</param>
        /// <param name="power">Power value of motor.</param>
        /// <param name="msTimeToLogAfterTrigger">Miliseconds to log after liquid detected.</param>
        /// <param name="resetDigitalSensorLog">Reset the lowspeed homing log position in digital sensor.</param>
        [Tag("ServiceCall")]
        public void MoveOnZAxisUntilLiquidDetected(int maxZ, int power, long msTimeToLogAfterTrigger, bool resetDigitalSensorLog)
        {
            if (!this.CheckAxis(Axis.Z))
            {
                return;
            }

            byte[] cmdData = new byte[7];

            if (power == 0)
            {
                power = RobotState.SlaveAxisParameters[Axis.Z].MovePower;
            }

            if (power > 100)
            {
                power = 100;
            }

            if (power < 1)
            {
                power = 1;
            }

            power = Convert.ToByte((power * 255) / 100);
            // maxZ is sent as its low 16 bits with the travel direction applied.
            maxZ = maxZ * RobotState.SlaveAxisParameters[Axis.Z].TravelDirection;

            cmdData[0] = MoveUntilLiquidDetectedCommand;
            cmdData[1] = Convert.ToByte(power);
            cmdData[2] = Convert.ToByte(((maxZ & 0xff00) / 0x100) & 0xff);
            cmdData[3] = Convert.ToByte((maxZ & 0xff));
            // Only the low 16 bits of the log time are sent (e.g. 70000 ms goes out as 4464).
            cmdData[4] = Convert.ToByte(((msTimeToLogAfterTrigger & 0xff00) / 0x100) & 0xff);
            cmdData[5] = Convert.ToByte((msTimeToLogAfterTrigger & 0xff));
            // 0x01 resets the digital sensor log; 0x00 keeps it.
            cmdData[6] = Convert.ToByte(resetDigitalSensorLog ? 0x01 : 0x00);
            this.SendPacket(cmdData);
        }

        /// <summary>
        /// Moves the pinch axis to a specific position.
        /// </summary>
        /// <param name="axis">The axis to set to the pinch position (VPX or VPY).</param>
        /// <param name="pinchPosition">The pinch position.</param>
        [Tag("ServiceCall")]
        public void GoPinchPosition(Axis axis, PinchValvePosition pinchPosition)
        {
            byte[] cmdData = new byte[3];
            cmdData[0] = PinchValvePositionCommand;
            cmdData[1] = Convert.ToByte(axis, CultureInfo.InvariantCulture);
            cmdData[2] = Convert.ToByte(pinchPosition, CultureInfo.InvariantCulture);
            this.SendPacket(cmdData);
        }

        /// <summary>
        /// Queries the accessory port.
        /// </summary>
        /// <param name="axis">The port to query, either accessory 1 or accessory 2.</param>
        /// <param name="accessory">The accessory type.</param>
        /// <param name="accessoryVersion">The accessory version.</param>
        /// <returns>Returns a value indicating whether the accessory changed.</returns>
        [Tag("ServiceCall")]
        public bool QueryAccessoryPort(Axis axis, out AccessoryType accessory, out float accessoryVersion)
        {
            // Elite8 reports no accessory and "not changed" on every port.
            if (this.container.Resolve<IMonitoringManager>().Instrument.InstrumentType == InstrumentType.Elite8)
            {
                accessory = AccessoryType.None;
                accessoryVersion = 0;
                return false;
            }

            // Other instruments always report a fixed accessory per serial port and always
            // "changed".
            switch (axis)
            {
                case Axis.SerialAcc1:
                    accessory = AccessoryType.Cbs;
                    accessoryVersion = 0;
                    break;
                case Axis.SerialAcc2:
                    accessory = AccessoryType.PakWarmingDevice;
                    accessoryVersion = 0;
                    break;
                default:
                    accessory = AccessoryType.None;
                    accessoryVersion = 0;
                    break;
            }

            return true;
        }

        /// <summary>
        /// Checks if the lid is open.
        /// </summary>
        /// <returns>Returns a value indicating whether the lid is open.</returns>
        [Tag("ServiceCall")]
        public bool IsLidOpen()
        {
            return false;
        }

        /// <summary>
        /// Resets the lid check.
        /// </summary>
        public void ResetLastLidCheckTime()
        {
        }

        /// <summary>
        /// Checks the vacuum exists.
        /// </summary>
        /// <returns>Returns true if vacuum exists.</returns>
        [Tag("ServiceCall")]
        public bool VacuumExists()
        {
            return false;
        }

        /// <summary>
        /// Sends the command.
        /// </summary>
        /// <param name="value">The value.</param>
        [Tag("ServiceCall")]
        public void SendCommand(string value)
        {
            // Expects space-separated decimal byte values (0..255). Repeated spaces give empty
            // tokens, which Convert.ToByte rejects with FormatException; values above 255 throw
            // OverflowException.
            string[] parameterList = value.Split(' ');
            byte[] cmdData = new byte[parameterList.Length];
            for (int i = 0; i < parameterList.Length; i++)
            {
                cmdData[i] = Convert.ToByte(parameterList[i], CultureInfo.InvariantCulture);
            }

            this.SendPacket(cmdData);
        }

        /// <summary>
        /// Moves the axis to home and returns the distance in steps moved.
        /// </summary>
        /// <param name="axis">The axis to move home.</param>
        /// <param name="maxSteps">The maximum number of steps the axis move.</param>
        /// <param name="power">The power percentage.</param>
        /// <returns>The distance moved (in steps).</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2233:OperationsShouldNotOverflow", MessageId = "maxSteps+8", Justification = "NEEDED.")]
        public int GetHomeDistance(Axis axis, int maxSteps, int power)
        {
            if (!this.CheckAxis(axis))
            {
                return 0;
            }

            byte[] cmdData = new byte[5];

            if (power == 0)
            {
                power = RobotState.SlaveAxisParameters[axis].MovePower;
            }

            if (power > 100)
            {
                power = 100;
            }

            if (power < 1)
            {
                power = 1;
            }

            // Percent to byte, as in MoveAxis.
            power = Convert.ToByte((power * 255) / 100);

            // for this axis we use 8 additional step
            // because the light barrier stands at position zero
            // if we are at position 0 we can NOT initialize because:
            // we stand on ( and will not leave) the light barrier (and HOME can not be found)
            if (axis == Axis.Pipette)
            {
                maxSteps = maxSteps + 8;
            }

            // The sign is inverted so the axis travels toward home. Example: maxSteps 100 with
            // TravelDirection 1 -> -100, sent as 0xFF 0x9C.
            maxSteps = -maxSteps * RobotState.SlaveAxisParameters[axis].TravelDirection;

            // note: maxSteps will be complement of two
            cmdData[0] = GetHomeDistanceCommand;
            cmdData[1] = Convert.ToByte(axis, CultureInfo.InvariantCulture);
            cmdData[2] = Convert.ToByte(power);
            cmdData[3] = Convert.ToByte(((maxSteps & 0xff00) / 0x100) & 0xff);
            cmdData[4] = Convert.ToByte((maxSteps & 0xff));
            this.SendPacket(cmdData);

            // A fixed home distance is returned per instrument type instead of a measured one.
            if (this.container.Resolve<IMonitoringManager>().Instrument.InstrumentType == InstrumentType.Elite8)
            {
                return 650;
            }

            return 3050;
        }

        /// <summary>
        /// Copies the home distance with respect to the TR to the axis' position.
        /// </summary>
        /// <param name="axis">The axis to move home.</param>
        /// <param name="maxSteps">The maximum number of steps the axis will move.</param>
        /// <param name="power">The power percentage.</param>
        [Tag("ServiceCall")]
        public void CopyHomeDistanceToPosition(Axis axis, int maxSteps, int power)
        {
            if (!this.CheckAxis(axis))
            {
                return;
            }

            byte[] cmdData = new byte[5];

            if (power == 0)
            {
                power = RobotState.SlaveAxisParameters[axis].MovePower;
            }

            if (power > 100)
            {
                power = 100;
            }

            if (power < 1)
            {
                power = 1;
            }

            power = Convert.ToByte((power * 255) / 100);
            // Same inversion as GetHomeDistance, but with no extra Pipette steps.
            maxSteps = -maxSteps * RobotState.SlaveAxisParameters[axis].TravelDirection;
            cmdData[0] = CopyHomeDistanceCommand;
            cmdData[1] = Convert.ToByte(axis, CultureInfo.InvariantCulture);
            cmdData[2] = Convert.ToByte(power);
            cmdData[3] = Convert.ToByte(((maxSteps & 0xff00) / 0x100) & 0xff);
            cmdData[4] = Convert.ToByte((maxSteps & 0xff));
            this.SendPacket(cmdData);
        }

        /// <summary>
        /// Gets the accessory eeprom byte.
        /// </summary>
        /// <param name="axis">The axis.</param>
        /// <param name="address">The address.</param>
        /// <returns>The eeprom byte.</returns>
        [Tag("ServiceCall")]
        public byte GetAccessoryEEPROMByte(Axis axis, byte address)
        {
            byte[] cmdData = new byte[3];
            byte data = 0;

            cmdData[0] = GetAccessoryEepromByteCommand;
            cmdData[1] = Convert.ToByte(axis, CultureInfo.InvariantCulture);
            cmdData[2] = address;

            this.SendPacket(cmdData);

            // Every simulated EEPROM byte reads as 0.
            return data;
        }

        /// <summary>
        /// Gets the firmware revision.
        /// </summary>
        /// <returns>Switch setting.</returns>
        [Tag("ServiceCall")]
        public byte GetHWRevision()
        {
            byte[] cmdData = new byte[1];
            cmdData[0] = GetHwRevision;
            this.SendPacket(cmdData);
            
            // Fixed hardware revision value.
            return Convert.ToByte(0x0c);
        }

        /// <summary>
        /// Releases the simulator.
        /// </summary>
        [Tag("ServiceCall")]
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Updates the instrument.
        /// </summary>
        public void UpdateInstrument()
        {
            // update serial number when EEPROM present
            CalibratedInstrument calibratedInstrument = RobotState.InventoryManager.GetLatestCalibratedInstrument(this.monitoringManager.Instrument);
            // With no calibration record, the instrument's serial number and head ID are left
            // unchanged.
            if (calibratedInstrument != null)
            {
                this.monitoringManager.Instrument.SerialNumber = calibratedInstrument.InstrumentSerialNumber.SerialNumber;
                this.monitoringManager.Instrument.PipettorHeadId = calibratedInstrument.PipettorHeadId;
            }
        }
        
        /// <summary>
        /// Checks the axis.
        /// </summary>
        /// <param name="axis">The axis to check.</param>
        /// <returns>Returns true if the axis is StepMode[0].</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "dev: The parameter will be used after updating the method.")]
        private bool CheckAxis(Axis axis)
        {
            // Every axis is accepted, so callers never take their early-return path.
            return true;
        }

        /// <summary>
        /// Vacuums the specified axis.
        /// </summary>
        /// <param name="axis">The axis.</param>
        /// <param name="switchOn">if set to <c>true</c> [switch on].</param>
        /// <param name="targetPressure">The target pressure.</param>
        /// <param name="flowValvePositionOpen">if set to <c>true</c> [flow valve position open].</param>
        /// <returns>Returns true if vacuum was applied successfully.</returns>
        public bool Vacuum(Axis axis, bool switchOn, double targetPressure, bool flowValvePositionOpen)
        {
            byte[] cmdData = new byte[5];
            // overridePressure is static and keeps the unclamped request, so GetVacuumStatus on
            // any instance reports it.
            overridePressure = targetPressure;
            RobotState.CurrentPressure = targetPressure;

            this.CheckAxis(axis);

            // Correct pressure format. (127–128 mbar: pressure control is switched off.
            //  129–255 mbar: corresponds to pressure values between 64,5 mbar and 127,5 mbar)
            if (targetPressure >= 127 && targetPressure <= 128)
            {
                // 127..128 mbar is the "pressure control off" code.
                targetPressure = 0xff;
            }
            else
            {
                // Max pressure in mBar.
                if (targetPressure > VacMax)
                {
                    targetPressure = VacMax;
                }
                else if (targetPressure < VacMin)
                {
                    targetPressure = VacMin;
                }
            }

            // The requested pressure is stored after clamping, unlike overridePressure.
            RobotState.RequestedPressure = targetPressure;

            // Sent in half-mbar units: 40 mbar -> 80. Convert.ToInt32 rounds halves to even.
            targetPressure = Convert.ToInt32(targetPressure * 2, CultureInfo.InvariantCulture);

            byte statusByte = 0;

            if (switchOn)
            {
                // Switch on vacuum pump.
                statusByte = 0x01;
            }

            // Bit 0 switches the pump on; bit 1 opens the flow valve; both may be set.
            if (flowValvePositionOpen)
            {
                statusByte = Convert.ToByte(statusByte | 0x02);
            }

            cmdData[0] = EnableAxisCommand;
            cmdData[1] = Convert.ToByte(axis, CultureInfo.InvariantCulture);
            cmdData[2] = Convert.ToByte(statusByte);
            // Only the low byte of the scaled pressure is sent; byte 4 stays 0.
            cmdData[3] = Convert.ToByte((Convert.ToInt32(targetPressure) & 0xff));
            this.SendPacket(cmdData);
            return true;
        }

        /// <summary>
        /// Gets the vacuum status.
        /// </summary>
        /// <param name="axis">The axis.</param>
        /// <param name="setPressure">The set pressure.</param>
        /// <param name="monitoredPressure">The monitored pressure.</param>
        /// <param name="pumpState">State of the pump.</param>
        /// <param name="valveState">State of the valve.</param>
        /// <param name="vacuumStatus">Status of the vacuum.</param>
        /// <param name="bottleState">State of the bottle.</param>
        /// <param name="pumpPower">The pump power.</param>
        /// <returns>Returns true if vacuum status request succeeded.</returns>
        public bool GetVacuumStatus(Axis axis, out double setPressure, out double monitoredPressure, out bool pumpState, out bool valveState, out bool vacuumStatus, out bool bottleState, out byte pumpPower)
        {
            // Without a simulated vacuum the monitored value equals the last requested pressure,
            // so pressure checks always match.
            if (this.simulatedVacuum == -1)
            {
                RobotState.CurrentPressure = overridePressure;
                monitoredPressure = overridePressure;
            }
            else
            {
                monitoredPressure = this.simulatedVacuum;
            }

            // Everything else reports a fixed "all on" state with pump power 0.
            setPressure = overridePressure;
            pumpState = true;
            valveState = true;
            vacuumStatus = true;
            bottleState = true;
            pumpPower = 0;
            return true;
        }

        /// <summary>
        /// Starts the lid check.
        /// </summary>
        public void StartLidCheck()
        {
        }

        /// <summary>
        /// Stops the lid check.
        /// </summary>
        /// <param name="hepaFilterTurnedOn">If set to <c>true</c> [hepa filter turned on].</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "Technical need.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "hepa", Justification = "Required in the way given.")]
        public void StopLidCheck(bool hepaFilterTurnedOn = false)
        {
        }

        /// <summary>
        /// Performs the lid open check.
        /// </summary>
        public void PerformLidOpenCheck()
        {
        }

        /// <summary>
        /// Sets the simulated vacuum.
        /// </summary>
        /// <param name="pressure">The pressure.</param>
        public void SetSimulatedVacuum(double pressure)
        {
            // Any value other than -1 overrides the monitored pressure until ResetSimulatedVacuum
            // is called.
            this.simulatedVacuum = pressure;
            RobotState.CurrentPressure = pressure;
        }

        /// <summary>
        /// Resets the simulated vacuum.
        /// </summary>
        public void ResetSimulatedVacuum()
        {
            this.SetSimulatedVacuum(-1);
        }

        /// <summary>
        /// Determines whether lid is open on instrument. This does not take into account the Hepa Off command.
        /// </summary>
        /// <returns>Returns true if the lid is open on the instrument.</returns>
        public bool IsLidOpenOnInstrument()
        {
            return false;
        }
        #endregion Methods
    }
}
