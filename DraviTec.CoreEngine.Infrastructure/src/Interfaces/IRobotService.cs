namespace DraviTec.CoreEngine.Infrastructure.Interfaces
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using DraviTec.Common.Infrastructure;
    using DraviTec.Common.ObjectModel.Inventory;
    using DraviTec.CoreEngine.ObjectModel.Worktable;

    /// <summary>
    /// Exposes methods related to the robot control.
    /// </summary>
    public interface IRobotService
    {
        /// <summary>
        /// Turns the UVLamp on or off.
        /// </summary>
        /// <param name="switchUVLampTarget">Target for the UVLamp.</param>
        void SwitchUVLamp(bool switchUVLampTarget);

        /// <summary>
        /// Initializes the robot.
        /// </summary>
        void InitializeRobot();

        /// <summary>
        /// Moves the specified axis on distance.
        /// </summary>
        /// <param name="axis">The axis that should be moved.</param>
        /// <param name="power">The power that should be used during the barge. 0 is use the default power.</param>
        /// <param name="distance">Max.  distance.</param>
        /// <param name="waitForCompletion">if set to <c>true</c> run is executed synchronously. Otherwise just returns after the command was sent.</param>
        void MoveOnAxis(Axis axis, double distance, int power, bool waitForCompletion);

        /// <summary>
        /// Moves the axis to home.
        /// </summary>
        /// <param name="axis">The axis.</param>
        void MoveToAxisHome(Axis axis);

        /// <summary>
        /// Gets or sets the current tip.
        /// </summary>
        /// <value>The current tip.</value>
        Tip CurrentTip { get; set; }

        /// <summary>
        /// Discards the tip.
        /// </summary>
        void DiscardTip();

        /// <summary>
        /// Return the Z-travel limit, calculated with tip length and tube depth parameters.
        /// </summary>
        /// <param name="wellIdentifier">The wellIdentifier of the liquid in the labware object to dive into.</param>
        /// <returns>The Z-travel limit.</returns>
        double GetZLimit(WellIdentifier wellIdentifier);

        /// <summary>
        /// Detects the liquid level, the tip is resetted on top of the sensor before and afterwards.
        /// Z Pipettier Position 0 should be on top of the sensor, tip is lifted this distance necessary during detection
        /// </summary>
        /// <param name="levelSensingSettings">The level sensing settings.</param>
        /// <param name="wellIdentifier">The wellIdentifier of the liquid in the container object we want to measure.</param>
        /// <param name="levelSensorResetHeightAboveTube">The level sensor reset height above the tube.</param>
        /// <returns>
        /// The absolute position of the liquid level.
        /// </returns>
        [SuppressMessage(
            "Microsoft.Maintainability",
            "CA1506:AvoidExcessiveClassCoupling",
            Justification = "rs:Needs solution to solve class coupling.")]
        double DetectLiquidLevel(LevelSensingOptions levelSensingSettings, WellIdentifier wellIdentifier, double levelSensorResetHeightAboveTube);

        /// <summary>
        /// Moves to rest position.
        /// </summary>
        /// <param name="waitForCompletion">if set to <c>true</c> run is executed synchronously. Otherwise just returns after the command was sent.</param>
        void MoveToRestPosition(bool waitForCompletion);

        /// <summary>
        /// Gets the current positions.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1024:UsePropertiesWhereAppropriate",
            Justification = "ab: Need to have method for this.")]
        System.Collections.Generic.Dictionary<Axis, double> CurrentPositions { get; }

        /// <summary>
        /// Axis speed command, speed in mm/s.
        /// </summary>
        /// <param name="globalAxis">The global Axis.</param>
        /// <param name="speed">The speed structure of the axis.</param>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1045:DoNotPassTypesByReference",
            Justification = "nk: To retrive the error number")]
        void SetAxisSpeed(GlobalAxis globalAxis, AxisSpeed speed);

        /// <summary>
        /// Moves the specified axis to position.
        /// </summary>
        /// <param name="axis">The axis.</param>
        /// <param name="position">The position.</param>
        /// <param name="power">The power to be used during the move. 0 is use the default power.</param>
        /// <param name="waitForCompletion">if set to <c>true</c> run is executed synchronously. Otherwise just returns after the command was sent.</param>
        /// <param name="withLoweredZAxisCheck">if set to <c>true</c> is checking before if zAxis is at it home position.</param>
        void MoveAxisToPosition(Axis axis, double position, int power, bool waitForCompletion, bool withLoweredZAxisCheck);

        /// <summary>
        /// Moves the specified axis to position.
        /// </summary>
        /// <param name="axis">The axis.</param>
        /// <param name="position">The position.</param>
        /// <param name="power">The power to be used during the move. 0 is use the default power.</param>
        /// <param name="waitForCompletion">if set to <c>true</c> run is executed synchronously. Otherwise just returns after the command was sent.</param>
        void MoveAxisToPosition(Axis axis, double position, int power, bool waitForCompletion);

        /// <summary>
        /// Moves to xy position.
        /// </summary>
        /// <param name="xPosition">The Xpos.</param>
        /// <param name="yPosition">The YPos.</param>
        /// <param name="allowTravelWithZDown">if set to <c>true</c> allows the x y axis movement without moving  z axis first to the top.</param>
        void MoveToXYPosition(double xPosition, double yPosition, bool allowTravelWithZDown);

        /// <summary>
        /// Set Parameters
        /// </summary>
        /// <param name="axis">The axis.</param>
        /// <param name="minStepPeriod">Low speed divide this by 10, to get the real Step Period.</param>
        /// <param name="maxStepPeriod">High speed divide this by 10, to get the real Step Period.</param>
        /// <param name="delayRamp">Speed gain self adjusting this.</param>
        /// <param name="holdingPower">Power Percentage.</param>
        void SendParameters(Axis axis, int minStepPeriod, int maxStepPeriod, int delayRamp, int holdingPower);

        /// <summary>
        /// Drives the steps down, this is the default operation
        /// </summary>
        /// <param name="steps">The steps.</param>
        /// <param name="power">The power.</param>
        /// <param name="wait">if set to <c>true</c> wait.</param>
        void MovePAxisToPosition(double steps, int power, bool wait);

        /// <summary>
        /// Gets or sets the current position.
        /// </summary>
        /// <value>Identifier of the current well.</value>
        WellIdentifier CurrentWellIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the current tip usage count.
        /// </summary>
        /// <value>The current tip usage count.</value>
        int CurrentTipUsageCount { get; set; }

        /// <summary>
        /// Moves the axis to home with step count.
        /// </summary>
        /// <param name="axis">The axis.</param>
        /// <param name="maxDistance">The max distance.</param>
        /// <returns>End Position</returns>
        double MoveAxisToHomeWithStepCount(Axis axis, double maxDistance);

        /// <summary>
        /// Runs the probing, detecting the bottom of the L_shaped lower x "nipple"
        /// </summary>
        /// <param name="probeDistance">The probe distance.</param>
        /// <returns>The bottom position.</returns>
        double DoDetectBottomWithProbeDistance(double probeDistance);

        /// <summary>
        /// Extend the Z-axis downwards, by releasing the magnets, so that the weight of the pipettor can additionally press it down.
        /// </summary>
        /// <param name="extendTo">The extend to.</param>
        void ExtendZAxis(double extendTo);

        /// <summary>
        /// Gets the position of the specified axis.
        /// </summary>
        /// <param name="axis">The axis.</param>
        /// <param name="isValid">Set to <c>true</c> if the returned position is valid.</param>
        /// <returns>
        /// The current position of the axis.
        /// </returns>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1021:AvoidOutParameters",
            Justification = "nk: To retrive the modified value of isValid")]
        double GetPosition(Axis axis, out bool isValid);

        /// <summary>
        /// Set the axis step speed in steps/sec
        /// DO NOT use MoveAxisToPosition function right after AxisStepSpeed function.
        /// Make sure GetCurrentAxisSpeedInMillimeterPerSec value is within the limits, if not, adjust the inertia or delay ramp value manually based on the axis acceleration/deceleration.
        /// </summary>
        /// <param name="axis">The axis.</param>
        /// <param name="distancePerSecond">The distance per second.</param>
        void SetAxisStepSpeed(Axis axis, double distancePerSecond);

        /// <summary>
        /// Gets or sets the device map.
        /// </summary>
        /// <value>The device map.</value>
        Dictionary<GlobalAxis, Axis> DeviceMap { get; }

        /// <summary>
        /// Sends all configured axes to position 0, ZAxis first
        /// </summary>
        /// <param name="moveRight">if set to <c>true</c> [move right].</param>
        /// <param name="ejectTip">if set to <c>true</c> [eject tip].</param>
        /// <param name="homePAxis">if set to <c>true</c> [home p axis].</param>
        void MoveAllAxesToHome(bool moveRight, bool ejectTip, bool homePAxis);

        /// <summary>
        /// Does the safe shutdown.
        /// </summary>
        void DoSafeShutdown();

        /// <summary>
        /// Gets the vacuum status.
        /// </summary>
        /// <returns>Gets the vacuum status.</returns>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1024:UsePropertiesWhereAppropriate",
            Justification = "nk:Need method.")]
        bool GetVacuumStatus();

        /// <summary>
        /// Initializes the and home the robot.
        ///
        /// Must be 2 steps of movement, move in Y first within safety position, then move x/y together to rest position, because y axis needs to be moved back into and of valve before x could rotate towards the valve
        /// </summary>
        void InitializeAndMoveRobotToHomePosition();

        /// <summary>
        /// Resets the instrument state.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1024:UsePropertiesWhereAppropriate",
            Justification = "Needed.")]
        void ResetInstrumentState();
    }
}
