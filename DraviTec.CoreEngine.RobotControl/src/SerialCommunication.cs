/*
 * Sends commands to the instrument over a serial port and blocks each caller until the matching
 * replies arrive. CreatePort must run before OpenPort, and every command method goes through
 * SendPacket, which needs an open port. SendPacket frames the command bytes with a rolling packet
 * id, registers a CASMessage under that id in pendingMessages, writes the frame and waits on the
 * message's events. On the serial event thread, OnDataReceived appends bytes to the receive buffer
 * and ProcessReceived cuts out whole frames, checks them and hands each one to the waiting message
 * by id. The id counter and send lock are static, so they are shared by every instance. Several
 * interface members throw NotSupportedException or do nothing.
 */
namespace DraviTec.CoreEngine.RobotControl
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO.Ports;
    using System.Threading;
    using DraviTec.Common.Infrastructure;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring;
    using DraviTec.CoreEngine.Infrastructure;
    using DraviTec.CoreEngine.Infrastructure.Exceptions;
    using DraviTec.CoreEngine.Infrastructure.Interfaces;
    using DraviTec.CoreEngine.Infrastructure.Utility;
    using DraviTec.CoreEngine.RobotControl.Resources;
    using Microsoft.Practices.Unity.InterceptionExtension;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Internationalization;
    using Unity;

    /// <summary>
    /// Serial transport to the instrument. Each command is sent as one packet, framed as the
    /// RobotSimulator frames it (start 0xAA, length, packet id, command data, checksum, end 0x55),
    /// and answered by one or two replies carrying the same packet id, framed alike with an error
    /// number in front of the reply data. A CASMessage collects the replies of a packet.
    /// </summary>
    public class SerialCommunication : ISerialCommunication, ISimulationEventCreator, IDisposable
    {
        /// <summary>
        /// The start and end bytes frame packets in both directions, and ProcessReceived searches
        /// for the start byte to find the next frame in the receive buffer.
        /// </summary>
        private const byte StartPrefix = 0xaa;
        private const byte EndPrefix = 0x55;
        /// <summary>
        /// Command codes go in the first data byte of a packet, which SendPacket also records as
        /// the message's Command.
        /// </summary>
        private const byte GetStatus = 0x01;
        private const byte DiscardTips = 0x03;
        private const byte HomeAxisCommand = 0x04;
        private const byte StartMoveAxis = 0x06;
        private const byte EnableAxisCommand = 0x07;
        private const byte SendParametersCommand = 0x08;
        private const byte GetId = 0x0c;
        private const byte MoveUntilLiquidDetectedCommand = 0x0d;
        private const byte CopyHomeDistanceCommand = 0x0e;
        private const byte GetSerialNumberCommand = 0x13;
        private const byte GetHomeCommand = 0x15;
        private const byte GetHomeDistanceCommand = 0x16;
        private const byte SetInertiaTimeCommand = 0x17;
        private const byte PinchValvePositionCommand = 0x19;
        private const byte GetHwRevision = 0x1c;
        private const byte GetAccessoryEepromByteCommand = 0x29;
        /// <summary>
        /// Packet ids run from 1 to 10000 and then wrap back to 1, so id 0 is never sent and every
        /// id fits in the two id bytes.
        /// </summary>
        private const int MaxPackageCount = 10000;
        private const int BaudRate = 115200;
        /// <summary>
        /// Applies to the first reply of every packet and to port reads and writes.
        /// </summary>
        private const int ReplyTimeoutMs = 5000;
        /// <summary>
        /// Allows two minutes for the second reply, which only arrives once a waited motion has
        /// finished.
        /// </summary>
        private const int MotionTimeoutMs = 120000;
        /// <summary>
        /// The pressure range in mbar that Vacuum clamps to before sending.
        /// </summary>
        private const double VacMax = 80.0;
        private const double VacMin = 0.0;

        /// <summary>
        /// Static, so packets from all instances are numbered from one sequence and written one at
        /// a time.
        /// </summary>
        private static readonly object SendLock = new object();

        /// <summary>
        /// The id of the last packet sent; the bad-packet-id log in ProcessReceived reads it
        /// without taking the lock.
        /// </summary>
        private static int sequentialNumber;

        /// <summary>
        /// Maps a packet id to the message waiting for its replies. The calling thread writes it
        /// and the serial event thread reads it, so every access locks the dictionary itself.
        /// </summary>
        private readonly Dictionary<int, CASMessage> pendingMessages = new Dictionary<int, CASMessage>();

        /// <summary>
        /// Holds received bytes that are not yet parsed, so a frame split across several
        /// DataReceived events is assembled here.
        /// </summary>
        private readonly List<byte> received = new List<byte>();

        private IUnityContainer container;

        private IMonitoringManager monitoringManager;

        private SerialPort port;

        /// <summary>
        /// Initializes a new instance of the <see cref="SerialCommunication"/> class.
        /// </summary>
        public SerialCommunication()
        {
            // Both are copied once from RobotState when the object is constructed.
            this.container = RobotState.Container;
            this.monitoringManager = RobotState.MonitoringManager;
        }

        /// <summary>
        /// Gets a value indicating whether a port has been created that exists on this computer.
        /// </summary>
        public bool CanOpenPort
        {
            get
            {
                // Only checks that the port name is in the system's current port list; the port is
                // neither opened nor tested.
                return this.port != null && Array.IndexOf(SerialPort.GetPortNames(), this.port.PortName) >= 0;
            }
        }

        [Tag("ServiceCall")]
        public void CreatePort(string portName)
        {
            // Closing first detaches the handler from any previous port and disposes it, so that
            // port can no longer feed the receive buffer.
            this.ClosePort();
            this.port = new SerialPort(portName, BaudRate, Parity.None, 8, StopBits.One);
            this.port.ReadTimeout = ReplyTimeoutMs;
            this.port.WriteTimeout = ReplyTimeoutMs;
            // DataReceived is raised on a thread of the serial port, not on the caller's thread,
            // which is why the shared buffers are locked.
            this.port.DataReceived += this.OnDataReceived;
            this.monitoringManager.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.Hardware, new RalsatraMessage(LogMessages.MessageKeys.Port_Created, portName));
        }

        [Tag("ServiceCall")]
        public void OpenPort()
        {
            if (this.port == null)
            {
                this.monitoringManager.Log(RalsatraLogLevel.Error, CoreEngineLogCategory.Hardware, new RalsatraMessage(LogMessages.MessageKeys.OpenPort_CalledForNull));
                throw new SerialCommunicationException();
            }

            this.port.Open();
            // Drops bytes already in the driver's buffer. Bytes already copied into the received
            // list stay there.
            this.port.DiscardInBuffer();
            this.monitoringManager.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.Hardware, new RalsatraMessage(LogMessages.MessageKeys.Port_Open, this.port.PortName));
        }

        public bool ClosePort()
        {
            if (this.port != null)
            {
                if (this.port.IsOpen)
                {
                    this.port.Close();
                }

                // The handler is detached before Dispose so that no late event reaches this
                // object.
                this.port.DataReceived -= this.OnDataReceived;
                this.port.Dispose();
                // The port name is logged before the field is cleared.
                this.monitoringManager.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.Hardware, new RalsatraMessage(LogMessages.MessageKeys.Port_Closed, this.port.PortName));
                this.port = null;
            }

            // Returns true whether or not a port existed.
            return true;
        }

        [Tag("ServiceCall")]
        public double GetSerialNumber()
        {
            byte[] reply = this.SendPacket(new byte[] { GetSerialNumberCommand }, 1).PacketData1;
            // The first four reply bytes are read big-endian, so 00 01 E2 40 gives 123456.
            return ReadNumber(reply, 0, 4);
        }

        [Tag("ServiceCall")]
        public void GetPort(out byte portA, out byte portB, out byte portC, out byte controlPort)
        {
            // The code shows no command for reading the port registers.
            throw new NotSupportedException();
        }

        [Tag("ServiceCall")]
        public int GetPosition(Axis axis, out bool isValid)
        {
            // isValid becomes true only after a reply has been parsed; any exception from
            // SendPacket propagates to the caller.
            isValid = false;
            byte[] reply = this.SendPacket(new byte[] { GetStatus, Convert.ToByte(axis, CultureInfo.InvariantCulture) }, 1).PacketData1;
            // The two bytes are read as unsigned and cast to short to restore the sign: 0xFFF6
            // gives 65526, then -10. Multiplying by TravelDirection returns the position in the
            // caller's direction.
            int position = (short)(int)ReadNumber(reply, 0, 2) * RobotState.SlaveAxisParameters[axis].TravelDirection;
            isValid = true;
            return position;
        }

        [Tag("ServiceCall")]
        public void GetID(out int softwareID, out double firmwareVersion, out int monthAndYear, out double serialNumber)
        {
            // Reply: software id, firmware major and minor (2, 22 for 2.22), month and year (2 bytes),
            // serial number (4 bytes).
            byte[] reply = this.SendPacket(new byte[] { GetId }, 1).PacketData1;
            softwareID = reply[0];
            // Reply bytes 3 and 5 would give firmware 3.05.
            firmwareVersion = reply[1] + (reply[2] / 100.0);
            // Bytes 3 and 4 hold the month and year, and bytes 5 to 8 hold the serial number, both
            // big-endian.
            monthAndYear = (int)ReadNumber(reply, 3, 2);
            serialNumber = ReadNumber(reply, 5, 4);
            this.monitoringManager.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.Hardware, new RalsatraMessage(LogMessages.MessageKeys.SerialCommunication_SoftwareId_FirmwareVersion, softwareID, firmwareVersion, serialNumber));
        }

        [Tag("ServiceCall")]
        public bool GetHome(Axis axis, out bool isOpticalHome, out bool isStateMachineHome)
        {
            byte[] reply = this.SendPacket(new byte[] { GetHomeCommand, Convert.ToByte(axis, CultureInfo.InvariantCulture) }, 1).PacketData1;
            isOpticalHome = reply[0] != 0;
            isStateMachineHome = reply[1] != 0;
            // The return value repeats isOpticalHome; the state-machine flag is returned only
            // through its out parameter.
            return isOpticalHome;
        }

        [Tag("ServiceCall")]
        public void SetInertiaTime(Axis axis, int inertiaTime, int speedFactor, int limit)
        {
            // Zero means the stored axis value; the values are clamped to one byte as the simulator does.
            inertiaTime = Clamp(inertiaTime == 0 ? RobotState.SlaveAxisParameters[axis].InertiaTime : inertiaTime, 1, 255);
            speedFactor = Clamp(speedFactor == 0 ? RobotState.SlaveAxisParameters[axis].SpeedFactor : speedFactor, 1, 255);
            // The limit is not clamped, and only its lower 16 bits are sent: 1000 becomes 0x03,
            // 0xE8.
            if (limit == 0)
            {
                limit = RobotState.SlaveAxisParameters[axis].Limit;
            }

            this.SendPacket(new byte[] { SetInertiaTimeCommand, Convert.ToByte(axis, CultureInfo.InvariantCulture), Convert.ToByte(inertiaTime), Convert.ToByte(speedFactor), High(limit), Low(limit) }, 1);
        }

        [Tag("ServiceCall")]
        public void SendParameters(Axis axis)
        {
            // An axis without stored parameters is sent the values of a newly constructed
            // RobotParameters.
            RobotParameters parameters = RobotState.SlaveAxisParameters.ContainsKey(axis) ? RobotState.SlaveAxisParameters[axis] : new RobotParameters();
            this.SendParameters(axis, parameters.MinStepPeriod, parameters.MaxStepPeriod, parameters.DelayRamp, parameters.HoldingPower);
        }

        [Tag("ServiceCall")]
        public void SendParameters(Axis axis, int minStepPeriod, int maxStepPeriod, int delayRamp, int holdingPower)
        {
            this.SendPacket(
                new byte[]
                {
                    SendParametersCommand,
                    Convert.ToByte(axis, CultureInfo.InvariantCulture),
                    Convert.ToByte(Clamp(minStepPeriod, 1, 255)),
                    Convert.ToByte(Clamp(maxStepPeriod, 1, 255)),
                    Convert.ToByte(Clamp(delayRamp, 1, 255)),
                    Convert.ToByte(Clamp(holdingPower, 1, 100) * 255 / 100)
                },
                1);
        }

        [Tag("ServiceCall")]
        public List<string> ScanUsbPort(out bool isUsbConnection)
        {
            // The port scan is delegated to an ISerialPortSearch, which is resolved from the
            // container on every call.
            return this.container.Resolve<ISerialPortSearch>().ScanAllPorts(out isUsbConnection);
        }

        [Tag("ServiceCall")]
        public void PurgeRobot()
        {
            this.SendPacket(new byte[] { DiscardTips }, 1);
        }

        [Tag("ServiceCall")]
        public void MoveAxis(Axis axis, int steps, int power, bool relative, bool wait)
        {
            // Zero selects the axis's stored move power. The percentage is clamped to 1..100 and
            // later scaled to a byte, so 100 becomes 255 and 40 becomes 102.
            power = Clamp(power == 0 ? RobotState.SlaveAxisParameters[axis].MovePower : power, 1, 100);
            string speed = SpeedFormatter.GetSpeedString(RobotState.CurrentSpeeds[axis], RobotState.CurrentDistancePerSec[axis]);
            this.monitoringManager.Log(RalsatraLogLevel.Info, CoreEngineLogCategory.Hardware, new RalsatraMessage(relative ? LogMessages.MessageKeys.SerialCommunication_MoveAxisRelative : LogMessages.MessageKeys.SerialCommunication_MoveAxisAbsolute, AxisFormatter.GetAxisString(axis), steps, power, speed));

            int direction = RobotState.SlaveAxisParameters[axis].TravelDirection;
            // Steps are multiplied by TravelDirection and sent as 16-bit two's complement: -100
            // becomes 0xFF9C, with high byte FF and low byte 9C.
            int sentSteps = steps * direction;
            // The last byte is 0xFF for a relative move and 0x00 for an absolute one. With wait
            // set, two replies are expected, so the call returns only when the move is done or
            // after up to two minutes.
            this.SendPacket(new byte[] { StartMoveAxis, Convert.ToByte(axis, CultureInfo.InvariantCulture), Convert.ToByte(power * 255 / 100), High(sentSteps), Low(sentSteps), Convert.ToByte(Convert.ToInt32(relative) * 0xff) }, wait ? 2 : 1);

            // The stored position is kept in the caller's units, not in sentSteps. It is updated
            // as soon as SendPacket returns, even when the move was not waited for.
            RobotState.CurrentPositions[axis] = relative ? RobotState.CurrentPositions[axis] + steps : steps;
        }

        [Tag("ServiceCall")]
        public void EnableAxis(Axis axis, EnableChoice choice, StepModeChoice stepMode)
        {
            // Enable is sent as 0xFF and disable as 0x00. Step mode One is sent as 0x00 and any
            // other mode as 0xFF.
            this.SendPacket(new byte[] { EnableAxisCommand, Convert.ToByte(axis, CultureInfo.InvariantCulture), Convert.ToByte(choice == EnableChoice.Enable ? 0xff : 0x00), Convert.ToByte(stepMode == StepModeChoice.One ? 0x00 : 0xff) }, 1);
        }

        [Tag("ServiceCall")]
        public void MoveXY(int xSteps, int ySteps, int xPower, int yPower, bool relative)
        {
            // Neither move is waited for, so the Y command is sent as soon as the X command has
            // been acknowledged.
            this.MoveAxis(Axis.X, xSteps, xPower, relative, false);
            this.MoveAxis(Axis.Y, ySteps, yPower, relative, false);
        }

        [Tag("ServiceCall")]
        public void HomeAxis(Axis axis, int power, bool wait, int homingStepPeriod, bool opticalOnly)
        {
            power = Clamp(power == 0 ? RobotState.SlaveAxisParameters[axis].HomePower : power, 1, 100);
            // A step period outside one byte's range 1..255 is replaced by the axis's stored
            // homing step period.
            if (homingStepPeriod < 1 || homingStepPeriod > 255)
            {
                homingStepPeriod = RobotState.SlaveAxisParameters[axis].HomingStepPeriod;
            }

            // The homing direction byte is 0x00 when TravelDirection is -1 and 0xFF otherwise.
            byte homingDirection = Convert.ToByte(RobotState.SlaveAxisParameters[axis].TravelDirection == -1 ? 0x00 : 0xff);
            this.SendPacket(new byte[] { HomeAxisCommand, Convert.ToByte(axis, CultureInfo.InvariantCulture), Convert.ToByte(power * 255 / 100), homingDirection, Convert.ToByte(homingStepPeriod), Convert.ToByte(opticalOnly ? 0x01 : 0x00) }, wait ? 2 : 1);
            // The stored position is set to zero once the command is accepted, even when the
            // homing was not waited for.
            RobotState.CurrentPositions[axis] = 0;
        }

        [Tag("ServiceCall")]
        public void MoveOnZAxisUntilLiquidDetected(int maxZ, int power, long msTimeToLogAfterTrigger, bool resetDigitalSensorLog)
        {
            power = Clamp(power == 0 ? RobotState.SlaveAxisParameters[Axis.Z].MovePower : power, 1, 100);
            maxZ = maxZ * RobotState.SlaveAxisParameters[Axis.Z].TravelDirection;
            // Only the lower 16 bits of the log time are sent, so 70000 ms becomes 4464.
            int logTime = (int)(msTimeToLogAfterTrigger & 0xffff);
            // This command always waits for the second reply, up to two minutes, whatever the
            // caller asks.
            this.SendPacket(new byte[] { MoveUntilLiquidDetectedCommand, Convert.ToByte(power * 255 / 100), High(maxZ), Low(maxZ), High(logTime), Low(logTime), Convert.ToByte(resetDigitalSensorLog ? 0x01 : 0x00) }, 2);
        }

        [Tag("ServiceCall")]
        public void GoPinchPosition(Axis axis, PinchValvePosition pinchPosition)
        {
            this.SendPacket(new byte[] { PinchValvePositionCommand, Convert.ToByte(axis, CultureInfo.InvariantCulture), Convert.ToByte(pinchPosition, CultureInfo.InvariantCulture) }, 1);
        }

        [Tag("ServiceCall")]
        public bool QueryAccessoryPort(Axis axis, out AccessoryType accessory, out float accessoryVersion)
        {
            // The code shows no command for querying an accessory port.
            throw new NotSupportedException();
        }

        [Tag("ServiceCall")]
        public bool IsLidOpen()
        {
            // The code shows no command for reading the lid sensor.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Does nothing on this transport.
        /// </summary>
        [Tag("ServiceCall")]
        public void ResetLastLidCheckTime()
        {
        }

        [Tag("ServiceCall")]
        public bool VacuumExists()
        {
            // The code shows no command for detecting the vacuum.
            throw new NotSupportedException();
        }

        [Tag("ServiceCall")]
        public void SendCommand(string value)
        {
            // The text is a list of decimal byte values separated by single spaces, such as "1 3",
            // and the first value becomes the command byte. Two spaces in a row produce an empty
            // entry, which Convert.ToByte rejects with a FormatException, as it does any value
            // above 255.
            string[] parameterList = value.Split(' ');
            byte[] cmdData = new byte[parameterList.Length];
            for (int i = 0; i < parameterList.Length; i++)
            {
                cmdData[i] = Convert.ToByte(parameterList[i], CultureInfo.InvariantCulture);
            }

            this.SendPacket(cmdData, 1);
        }

        [Tag("ServiceCall")]
        public int GetHomeDistance(Axis axis, int maxSteps, int power)
        {
            power = Clamp(power == 0 ? RobotState.SlaveAxisParameters[axis].MovePower : power, 1, 100);
            // The limit is negated and then turned by TravelDirection: 500 with direction 1 is
            // sent as -500, which is 0xFE0C.
            maxSteps = -maxSteps * RobotState.SlaveAxisParameters[axis].TravelDirection;
            CASMessage message = this.SendPacket(new byte[] { GetHomeDistanceCommand, Convert.ToByte(axis, CultureInfo.InvariantCulture), Convert.ToByte(power * 255 / 100), High(maxSteps), Low(maxSteps) }, 2);
            // The distance comes from the second reply's first two bytes as a signed 16-bit value;
            // it is not multiplied by TravelDirection.
            return (short)(int)ReadNumber(message.PacketData2, 0, 2);
        }

        [Tag("ServiceCall")]
        public void CopyHomeDistanceToPosition(Axis axis, int maxSteps, int power)
        {
            power = Clamp(power == 0 ? RobotState.SlaveAxisParameters[axis].MovePower : power, 1, 100);
            maxSteps = -maxSteps * RobotState.SlaveAxisParameters[axis].TravelDirection;
            this.SendPacket(new byte[] { CopyHomeDistanceCommand, Convert.ToByte(axis, CultureInfo.InvariantCulture), Convert.ToByte(power * 255 / 100), High(maxSteps), Low(maxSteps) }, 2);
        }

        [Tag("ServiceCall")]
        public byte GetHWRevision()
        {
            // Returns the first data byte of the first reply.
            return this.SendPacket(new byte[] { GetHwRevision }, 1).PacketData1[0];
        }

        [Tag("ServiceCall")]
        public byte GetAccessoryEEPROMByte(Axis axis, byte address)
        {
            // The axis and the EEPROM address are sent, and the first data byte of the reply is
            // returned.
            return this.SendPacket(new byte[] { GetAccessoryEepromByteCommand, Convert.ToByte(axis, CultureInfo.InvariantCulture), address }, 1).PacketData1[0];
        }

        [Tag("ServiceCall")]
        public void Dispose()
        {
            this.ClosePort();
            GC.SuppressFinalize(this);
        }

        [Tag("ServiceCall")]
        public bool GetVacuumStatus(Axis axis, out double setPressure, out double monitoredPressure, out bool pumpState, out bool valveState, out bool vacuumStatus, out bool bottleState, out byte pumpPower)
        {
            // The code shows no command for reading the vacuum status.
            throw new NotSupportedException();
        }

        [Tag("ServiceCall")]
        public bool Vacuum(Axis axis, bool switchOn, double targetPressure, bool flowValvePositionOpen)
        {
            // CurrentPressure keeps the requested value as given, while RequestedPressure below
            // gets the value after the special case or the clamp.
            RobotState.CurrentPressure = targetPressure;

            // 127..128 mbar switches pressure control off; other values are clamped and sent in half mbar.
            if (targetPressure >= 127 && targetPressure <= 128)
            {
                targetPressure = 0xff;
            }
            else
            {
                targetPressure = Math.Max(VacMin, Math.Min(VacMax, targetPressure));
            }

            RobotState.RequestedPressure = targetPressure;
            // Half-mbar units: 40.5 mbar is sent as 81 and the maximum of 80 as 160.
            // Convert.ToInt32 rounds halves to even, so 40.25 gives 80.
            int pressure = Convert.ToInt32(targetPressure * 2, CultureInfo.InvariantCulture);
            // Bit 0 switches the pump on and bit 1 opens the flow valve, so both together give 3.
            byte statusByte = Convert.ToByte((switchOn ? 0x01 : 0x00) | (flowValvePositionOpen ? 0x02 : 0x00));
            this.SendPacket(new byte[] { EnableAxisCommand, Convert.ToByte(axis, CultureInfo.InvariantCulture), statusByte, Convert.ToByte(pressure & 0xff), 0 }, 1);
            // Returns true whenever SendPacket did not throw.
            return true;
        }

        /// <summary>
        /// Lid checking and vacuum simulation have no effect on this transport.
        /// </summary>
        public void StartLidCheck()
        {
        }

        public void StopLidCheck(bool hepaFilterTurnedOn = false)
        {
        }

        [Tag("ServiceCall")]
        public bool IsLidOpenOnInstrument()
        {
            // The code shows no command for reading the lid sensor.
            throw new NotSupportedException();
        }

        public void SetSimulatedVacuum(double pressure)
        {
        }

        public void ResetSimulatedVacuum()
        {
        }

        private static int Clamp(int value, int min, int max)
        {
            // Clamp(300, 1, 255) gives 255 and Clamp(0, 1, 100) gives 1.
            return Math.Max(min, Math.Min(max, value));
        }

        private static byte High(int value)
        {
            // Takes bits 8 to 15: 0x1234 gives 0x12 and -2 gives 0xFF. Bits above 16 are dropped.
            return Convert.ToByte(((value & 0xff00) / 0x100) & 0xff);
        }

        private static byte Low(int value)
        {
            return Convert.ToByte(value & 0xff);
        }

        private static double ReadNumber(byte[] data, int offset, int length)
        {
            // Accumulates the bytes big-endian in a long, so a four-byte value cannot overflow
            // before it is returned as a double.
            long number = 0;
            for (int i = offset; i < offset + length; i++)
            {
                number = (number * 0x100) + data[i];
            }

            return number;
        }

        /// <summary>
        /// Sends a packet and waits for its replies. The first reply acknowledges the command, the
        /// second one (for moves that are waited for) reports that it is done.
        /// </summary>
        private CASMessage SendPacket(byte[] cmdData, int expectedReplies)
        {
            // Called before the port check and before a packet id is taken, so nothing is
            // registered or sent if it throws.
            RobotState.CanExecute(true, false);

            // A port that was never created or is closed is reported as a possibly lost
            // connection, and nothing is sent.
            if (this.port == null || !this.port.IsOpen)
            {
                throw new SerialCommunicationWithPossibleConnectionLostException();
            }

            CASMessage message = new CASMessage(expectedReplies);
            message.Command = cmdData[0];
            lock (SendLock)
            {
                // Incremented under SendLock, so two callers never get the same id. After 10000
                // the next id is 1.
                sequentialNumber++;
                if (sequentialNumber > MaxPackageCount)
                {
                    sequentialNumber = 1;
                }

                message.PacketId = sequentialNumber;
                byte[] sendPacket = Frame(sequentialNumber, cmdData);
                // The message is registered before the write so that a reply arriving quickly on
                // the event thread can find it. The indexer replaces any older entry that has the
                // same id.
                lock (this.pendingMessages)
                {
                    this.pendingMessages[sequentialNumber] = message;
                }

                this.monitoringManager.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.Hardware, new RalsatraMessage(LogMessages.MessageKeys.SerialCommunication_SendThread, sequentialNumber, this.port.PortName, BitConverter.ToString(sendPacket)));
                // Writing inside SendLock keeps frames from interleaving on the wire. The waits
                // below happen outside the lock, so other callers can send while this one waits.
                this.port.Write(sendPacket, 0, sendPacket.Length);
            }

            try
            {
                if (!message.FirstReplyDone.WaitOne(ReplyTimeoutMs))
                {
                    this.monitoringManager.Log(RalsatraLogLevel.Error, CoreEngineLogCategory.Hardware, new RalsatraMessage(LogMessages.MessageKeys.SerialCommunication_NoFirstReply, this.port.PortName));
                    throw new SerialCommunicationWithPossibleConnectionLostException();
                }

                // A nonzero error number from the instrument is raised as an
                // InstrumentErrorException with that number as ErrorId.
                if (message.ErrorNumber1 != 0)
                {
                    this.monitoringManager.Log(RalsatraLogLevel.Error, CoreEngineLogCategory.Hardware, new RalsatraMessage(LogMessages.MessageKeys.SerialCommunication_ErrorInFirstReply, message.ErrorNumber1));
                    throw new InstrumentErrorException { ErrorId = message.ErrorNumber1 };
                }

                if (expectedReplies > 1)
                {
                    // The second reply is awaited only after the first reply has arrived without
                    // an error.
                    if (!message.SecondReplyDone.WaitOne(MotionTimeoutMs))
                    {
                        this.monitoringManager.Log(RalsatraLogLevel.Error, CoreEngineLogCategory.Hardware, new RalsatraMessage(LogMessages.MessageKeys.SerialCommunication_NoSecondReply, this.port.PortName));
                        throw new SerialCommunicationWithPossibleConnectionLostException();
                    }

                    if (message.ErrorNumber2 != 0)
                    {
                        this.monitoringManager.Log(RalsatraLogLevel.Error, CoreEngineLogCategory.Hardware, new RalsatraMessage(LogMessages.MessageKeys.SerialCommunication_ErrorInSecondReply, message.ErrorNumber2));
                        throw new InstrumentErrorException { ErrorId = message.ErrorNumber2 };
                    }
                }

                return message;
            }
            finally
            {
                // The entry is removed on success, timeout or error alike, so a late reply for
                // this id is logged as unknown.
                lock (this.pendingMessages)
                {
                    this.pendingMessages.Remove(message.PacketId);
                }
            }
        }

        /// <summary>
        /// Frames the data: start, length MSB, length LSB, packet id MSB, packet id LSB, data,
        /// checksum (sum of the bytes from the length on, modulo 256), end.
        /// </summary>
        private static byte[] Frame(int packetId, byte[] data)
        {
            // Adds seven bytes of framing, so one data byte gives an eight-byte packet.
            byte[] packet = new byte[data.Length + 7];
            packet[0] = StartPrefix;
            // The length field counts the whole frame, including the start and end bytes.
            packet[1] = High(packet.Length);
            packet[2] = Low(packet.Length);
            packet[3] = High(packetId);
            packet[4] = Low(packetId);
            Array.Copy(data, 0, packet, 5, data.Length);
            // The checksum must be computed before the end byte is placed. For data {0x01} with id
            // 1 it sums 00 08 00 01 01, which is 0x0A.
            packet[5 + data.Length] = Checksum(packet);
            packet[6 + data.Length] = EndPrefix;
            return packet;
        }

        private static byte Checksum(byte[] packet)
        {
            int sum = 0;
            // Skips the start byte at index 0 and the last two positions, which hold the checksum
            // and the end byte. For received frames the sum also covers the error byte.
            for (int i = 1; i < packet.Length - 2; i++)
            {
                sum = (sum + packet[i]) & 0xff;
            }

            return Convert.ToByte(sum);
        }

        private void OnDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            SerialPort serialPort = (SerialPort)sender;
            // Reads whatever bytes are available now; count can be smaller than the buffer.
            byte[] buffer = new byte[serialPort.BytesToRead];
            int count = serialPort.Read(buffer, 0, buffer.Length);
            // Appending and parsing happen under one lock, so overlapping events cannot interleave
            // bytes.
            lock (this.received)
            {
                for (int i = 0; i < count; i++)
                {
                    this.received.Add(buffer[i]);
                }

                this.ProcessReceived();
            }
        }

        /// <summary>
        /// Takes the complete replies off the receive buffer and hands each one to the CAS message
        /// with its packet id: start, length (2), packet id (2), error number, data, checksum, end.
        /// </summary>
        private void ProcessReceived()
        {
            while (true)
            {
                // Without a start byte the whole buffer is treated as noise and discarded.
                int start = this.received.IndexOf(StartPrefix);
                if (start < 0)
                {
                    this.received.Clear();
                    return;
                }

                this.received.RemoveRange(0, start);
                // The two length bytes must be present before the frame size is known.
                if (this.received.Count < 3)
                {
                    return;
                }

                int length = (this.received[1] * 0x100) + this.received[2];
                // A frame shorter than 8 bytes cannot hold the start, length, id, error, checksum
                // and end bytes. Only this start byte is dropped, and the search resumes at the
                // next 0xAA.
                if (length < 8)
                {
                    this.received.RemoveAt(0);
                    continue;
                }

                // An incomplete frame stays in the buffer until later events bring the rest.
                if (this.received.Count < length)
                {
                    return;
                }

                byte[] packet = this.received.GetRange(0, length).ToArray();
                // The frame is removed before it is checked, so a bad frame is discarded in full.
                this.received.RemoveRange(0, length);
                byte checksum = Checksum(packet);
                // A frame with a wrong end byte or checksum is logged and skipped, so a caller
                // waiting for it may time out.
                if (packet[length - 1] != EndPrefix || packet[length - 2] != checksum)
                {
                    this.monitoringManager.Log(RalsatraLogLevel.Error, CoreEngineLogCategory.Hardware, new RalsatraMessage(LogMessages.MessageKeys.SerialCommunication_BadCheckSum, packet[length - 2], checksum));
                    continue;
                }

                int packetId = (packet[3] * 0x100) + packet[4];
                // The data lies between the error byte at index 5 and the checksum, so a 10-byte
                // frame carries 2 data bytes.
                byte[] data = new byte[length - 8];
                Array.Copy(packet, 6, data, 0, data.Length);

                CASMessage message;
                lock (this.pendingMessages)
                {
                    this.pendingMessages.TryGetValue(packetId, out message);
                }

                // No entry means the caller has already given up or the id is unknown; the frame
                // is logged and dropped.
                if (message == null)
                {
                    this.monitoringManager.Log(RalsatraLogLevel.Error, CoreEngineLogCategory.Hardware, new RalsatraMessage(LogMessages.MessageKeys.SerialCommunication_BadPacketId, packetId, sequentialNumber));
                    continue;
                }

                message.ReceivedReply(packet[5], data);
            }
        }
    }
}
