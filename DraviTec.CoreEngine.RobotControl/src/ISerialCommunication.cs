namespace DraviTec.CoreEngine.RobotControl
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using Microsoft.Practices.Unity.InterceptionExtension;
    using DraviTec.CoreEngine.Infrastructure;
    using DraviTec.CoreEngine.Infrastructure.Interfaces;
    using DraviTec.Common.Infrastructure;

    /// <summary>
    /// Interface for serial comm functions
    /// </summary>
    public interface ISerialCommunication : ISimulationEventCreator
    {
        /// <summary>
        /// Creates the port.
        /// </summary>
        /// <param name="portName">Name of the port.</param>
        [Tag("ServiceCall")]
        void CreatePort(string portName);

        /// <summary>
        /// Opens the port.
        /// </summary>
        [Tag("ServiceCall")]
        void OpenPort();

        /// <summary>
        /// Closes the port.
        /// </summary>
        /// <returns>true if the port is closed</returns>
        bool ClosePort();

        /// <summary>
        /// Gets the serial number.
        /// </summary>
        /// <returns>The serial number as a double</returns>
        [Tag("ServiceCall")]
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "tm: Need to have method for this.")]
        double GetSerialNumber();

        /// <summary>
        /// Gets the port.
        /// </summary>
        /// <param name="portA">Already Modified value of port A.</param>
        /// <param name="portB">Already Modified value of port B.</param>
        /// <param name="portC">Already Modified value of port C.</param>
        /// <param name="controlPort">Already Modified value of port Control.</param>
        [Tag("ServiceCall")]
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "tm: To retrive the modified value of ports")]
        void GetPort(out byte portA, out byte portB, out byte portC, out byte controlPort);

        /// <summary>
        /// Gets the position.
        /// </summary>
        /// <param name="axis">The axis.</param>
        /// <param name="isValid">Is position still valid.</param>
        /// <returns>Position</returns>
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "tm: To retrive the modified value of isValid")]
        [Tag("ServiceCall")]
        int GetPosition(Axis axis, out bool isValid);

        /// <summary>
        /// Gets the ID.
        /// </summary>
        /// <param name="softwareID">The software ID - out parameter.</param>
        /// <param name="firmwareVersion">The firmware version number - out parameter.</param>
        /// <param name="monthAndYear"> The month and year of manufacturer - out parameter.</param>
        /// <param name="serialNumber">The serial number - out parameter.</param>
        [Tag("ServiceCall")]
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "tm: To retrive the modified value of the out parameters")]
        void GetID(out int softwareID, out double firmwareVersion, out int monthAndYear, out double serialNumber);

        /// <summary>
        /// Gets the home.
        /// </summary>
        /// <param name="axis">The axis.</param>
        /// <param name="isOpticalHome">Is the current X-Y position the optical home.</param>
        /// <param name="isStateMachineHome">Is the current X-Y position the state machine.</param>
        /// <returns>True if communication </returns>
        [Tag("ServiceCall")]
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "tm: To retrive the modified value of the out parameters")]
        bool GetHome(Axis axis, out bool isOpticalHome, out bool isStateMachineHome);

        /// <summary>
        /// Sets the inertia time.
        /// </summary>
        /// <param name="axis">The axis that needs to be updated.</param>
        /// <param name="inertiaTime">Time between steps to accelerate the motors.</param>
        /// <param name="speedFactor">The speed factor of the motors.</param>
        /// <param name="limit">The number of steps to accelerate the motors.</param>
        [Tag("ServiceCall")]
        void SetInertiaTime(Axis axis, int inertiaTime, int speedFactor, int limit);

        /// <summary>
        /// Sets the speed of the axis.
        /// </summary>
        /// <param name="axis">The axis to be updated.</param>
        [Tag("ServiceCall")]
        void SendParameters(Axis axis);

        /// <summary>
        /// Sets the speed of the axis.
        /// </summary>
        /// <param name="axis">The axis that needs to be updated.</param>
        /// <param name="minStepPeriod">Maximum speed of the motor.</param>
        /// <param name="maxStepPeriod">Minimum speed of the motor.</param>
        /// <param name="delayRamp">Time between steps to accelerate the motors.</param>
        /// <param name="holdingPower">The motor holding power.</param>
        [Tag("ServiceCall")]
        void SendParameters(Axis axis, int minStepPeriod, int maxStepPeriod, int delayRamp, int holdingPower);

        /// <summary>
        /// Scans all COM port list for Instrument.
        /// </summary>
        /// <param name="isUsbConnection">if set to <c>true</c> [is usb connection].</param>
        /// <returns>The list of port names which returns successful communication.</returns>
        [Tag("ServiceCall")]
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "Needed.", MessageId = "0#")]
        List<string> ScanUsbPort(out bool isUsbConnection);

        /// <summary>
        /// Purge Robot.
        /// </summary>
        [Tag("ServiceCall")]
        void PurgeRobot();

        /// <summary>
        /// Moves specified axis by the steps specified with the given power.
        /// </summary>
        /// <param name="axis">The axis that needs to be moved.</param>
        /// <param name="steps">The steps by which the axis needs to be moved.</param>
        /// <param name="power">The power with which the axis should be moved.</param>
        /// <param name="relative">If true, the movement is relative. If false, movement is absolute.</param>
        /// <param name="wait">If false, return immediately else wait till motion is complete..</param>
        [Tag("ServiceCall")]
        void MoveAxis(Axis axis, int steps, int power, bool relative, bool wait);

        /// <summary>
        /// Main Board axis enable Command
        /// </summary>
        /// <param name="axis">Axis to be enabled</param>
        /// <param name="choice">To diable or enable the Axis</param>
        /// <param name="stepMode">Set axis as full step or half step for X/Y/Z</param>
        /// X => Full/Half
        /// Y => Full/Half
        /// Z => Half...
        /// Theta/Z2 => Full
        /// Optics Focus => N/A
        /// Optics 1-4 => N/A
        [Tag("ServiceCall")]
        void EnableAxis(Axis axis, EnableChoice choice, StepModeChoice stepMode);

        /// <summary>
        /// Moves axes X and Y
        /// </summary>
        /// <param name="xSteps">X Step Count</param>
        /// <param name="ySteps">Y Step Count</param>
        /// <param name="xPower">X-Axis Power</param>
        /// <param name="yPower">Y-Axis Power</param>
        /// <param name="relative">Relative Move</param>
        void MoveXY(int xSteps, int ySteps, int xPower, int yPower, bool relative);

        /// <summary>
        /// Homes the axis.
        /// </summary>
        /// <param name="axis">The axis that needs to be homed.</param>
        /// <param name="power">The power with which the air should be homed.</param>
        /// <param name="wait">If false, return immediately else wait till motion is complete..</param>
        /// <param name="homingStepPeriod">The speed of the axis at homing</param>
        /// <param name="opticalOnly">The optical only home command</param>
        [Tag("ServiceCall")]
        void HomeAxis(Axis axis, int power, bool wait, int homingStepPeriod, bool opticalOnly);

        /// <summary>
        /// Moves the Z-axis at the specified step X until a 
        /// state-change(on) is measured on the liquid-level-sense.  The 
        /// state-change(on) is verified three times.  Once this occurs, 
        /// the Z-axis is return to its previous position prior to 
        /// executing this command.
        /// </summary>
        /// <param name="maxZ">Steps to move Z before giving up.</param>
        /// <param name="power">The power used during the movement.</param>
        /// <param name="msTimeToLogAfterTrigger">How much time to spend logging AFTER the trigger. Send 0 to end log on trigger.</param>
        /// <param name="resetDigitalSensorLog">Clears the digital response log before the command.</param>
        [Tag("ServiceCall")]
        void MoveOnZAxisUntilLiquidDetected(int maxZ, int power, long msTimeToLogAfterTrigger, bool resetDigitalSensorLog);

        /// <summary>
        /// Goes the pinch position.
        /// </summary>
        /// <param name="axis">The axis.</param>
        /// <param name="pinchPosition">The pinch position.</param>
        [Tag("ServiceCall")]
        void GoPinchPosition(Axis axis, PinchValvePosition pinchPosition);

        /// <summary>
        /// Queries the accessory port.
        /// </summary>
        /// <param name="axis">The axis.</param>
        /// <param name="accessory">The accessory.</param>
        /// <param name="accessoryVersion">The accessory version.</param>
        /// <returns>True on Success</returns>
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "tm: To retrive the error number")]
        [Tag("ServiceCall")]
        bool QueryAccessoryPort(Axis axis, out AccessoryType accessory, out float accessoryVersion);

        /// <summary>
        /// Tells whether Lid sensor threshold is reached. Just once
        /// </summary>
        /// <returns>true if lid is open.</returns>
        [Tag("ServiceCall")]
        bool IsLidOpen();

        /// <summary>
        /// When a lid is opened and closed then Z goes for homing & there is a waiting time for 1st lidCheck.
        /// So this implementation resets this issue.
        /// </summary>
        [Tag("ServiceCall")]
        void ResetLastLidCheckTime();

        /// <summary>
        /// Determines whether the vacuum exists.
        /// </summary>
        /// <returns>
        /// true if the vacuum exists; otherwise, false.
        /// </returns>
        [Tag("ServiceCall")]
        bool VacuumExists();

        /// <summary>
        /// Sends the command.
        /// </summary>
        /// <param name="value">The value.</param>
        [Tag("ServiceCall")]
        void SendCommand(string value);

        /// <summary>
        /// Gets home distance
        /// </summary>
        /// <param name="axis">The axis of interest</param>
        /// <param name="maxSteps">The step until which the operation needs to be performed if the home is not found.</param>
        /// <param name="power">The power with which the axis should be home.</param>
        /// <returns>Home Distance</returns>
        [Tag("ServiceCall")]
        int GetHomeDistance(Axis axis, int maxSteps, int power);

        /// <summary>
        /// Copies the home distance to position.
        /// </summary>
        /// <param name="axis">The axis of interest</param>
        /// <param name="maxSteps">The step until which the operation needs to be performed if the home is not found.</param>
        /// <param name="power">The power with which the axis should be home.</param>
        [Tag("ServiceCall")]
        void CopyHomeDistanceToPosition(Axis axis, int maxSteps, int power);

        /// <summary>
        /// Gets the hardware revision.
        /// </summary>
        /// <returns>>Hardware revision</returns>
        [Tag("ServiceCall")]
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "tm: Need to have method for this.")]
        byte GetHWRevision();

        /// <summary>
        /// Gets the accessory e e p rom byte.
        /// </summary>
        /// <param name="axis">The axis.</param>
        /// <param name="address">The address.</param>
        /// <returns>The byte of the EEPROM at the given address.</returns>
        [Tag("ServiceCall")]
        byte GetAccessoryEEPROMByte(Axis axis, byte address);

        /// <summary>
        /// Disposes this instance.
        /// </summary>
        [Tag("ServiceCall")]
        void Dispose();

        /// <summary>
        /// Gets a value indicating whether this instance can open port.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance can open port; otherwise, <c>false</c>.
        /// </value>
        [Tag("ServiceCall")]
        bool CanOpenPort { get; }

        /// <summary>
        /// Gets the vacuum status.
        /// </summary>
        /// <param name="axis">The axis of interest</param>
        /// <param name="setPressure">set pressure.</param>
        /// <param name="monitoredPressure">monitored pressure.</param>
        /// <param name="pumpState">Pump status.</param>
        /// <param name="valveState">Valve status.</param>
        /// <param name="vacuumStatus">Is vacuum status success.</param>
        /// <param name="bottleState">Is bottle State True.</param>
        /// <param name="pumpPower">The Pump power value.</param>
        /// <returns>True on Success</returns>
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "tm: To retrieve the modified value of the out parameters")]
        [Tag("ServiceCall")]
        bool GetVacuumStatus(Axis axis, out double setPressure, out double monitoredPressure, out bool pumpState, out bool valveState, out bool vacuumStatus, out bool bottleState, out byte pumpPower);

        /// <summary>
        /// Turns the vacuum on/off.
        /// </summary>
        /// <param name="axis">The axis of interest</param>
        /// <param name="switchOn">If true turns the vacuum on, else turns it off.</param>
        /// <param name="targetPressure">The target pressure to set.</param>
        /// <param name="flowValvePositionOpen">Open flow valve.</param>
        /// <returns>True onsuccess</returns>
        [Tag("ServiceCall")]
        bool Vacuum(Axis axis, bool switchOn, double targetPressure, bool flowValvePositionOpen);

        /// <summary>
        /// Starts the lid check.
        /// </summary>
        void StartLidCheck();

        /// <summary>
        /// Stops the lid check.
        /// </summary>
        /// <param name="hepaFilterTurnedOn">Indicates if vaccum sensor (Hepa Filter) is set in status</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "hepa", Justification = "Required in the way given.")]
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "Technical need.")]
        void StopLidCheck(bool hepaFilterTurnedOn = false);

        /// <summary>
        /// Checks whether the lid is actually open (user demand)
        /// </summary>
        /// <returns>Returns true if lid is open, false otherwise</returns>
        [Tag("ServiceCall")]
        bool IsLidOpenOnInstrument();
    }

    /// <summary>
    /// Interface for Serial Port Search
    /// </summary>
    public interface ISerialPortSearch
    {
        /// <summary>
        /// Registers the event.
        /// </summary>
        void RegisterEvent();

        /// <summary>
        /// Scans for all.
        /// </summary>
        /// <param name="isUsbConnection">Out boolean , OS connection type</param>
        /// <returns>list of ports which passes the desired criteria in it's internal thread.</returns>
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "Needed.", MessageId = "0#")]
        List<string> ScanAllPorts(out bool isUsbConnection);
    }
}
