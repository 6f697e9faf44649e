namespace DraviTec.CoreEngine.RobotControl
{
    using System;
    using System.Collections.Generic;
    using DraviTec.Common.ObjectModel.Worktable;
    using DraviTec.CoreEngine.Infrastructure;
    using DraviTec.CoreEngine.Infrastructure.Interfaces;
    using Microsoft.Practices.Unity.InterceptionExtension;
    using Unity;

    /// <summary>
    /// Construction of the manager and the axis moves the other pieces call.
    /// </summary>
    public partial class RobotControlManager : IRobotControlManager, IDisposable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RobotControlManager"/> class.
        /// </summary>
        /// <param name="container">The unity container that holds the serial communications registered by RobotControlModule.</param>
        public RobotControlManager(IUnityContainer container)
        {
            this.Container = container;
            this.MonitoringManager = container.Resolve<IMonitoringManager>();

            // The SerialCommunication property returns the secondary one (the simulator) while
            // RobotState.IsSimulation is set, the primary one (the serial port) otherwise.
            this.primarySerialCommunication = container.Resolve<ISerialCommunication>("SerialCommunication");
            this.secondarySerialCommunication = container.Resolve<ISerialCommunication>("RobotSimulator");

            this.CreateDeviceMap();
            this.CreateAxisMap();
            this.CreateGlobalAxisMap();

            // The axes that carry the tip, slowed down while a wet tip holds liquid.
            this.activeGlobalAxes = new List<GlobalAxis> { GlobalAxis.XAxis, GlobalAxis.YAxis, GlobalAxis.ZAxis };
            this.availableComPorts = new List<string>();
            this.connectedPort = string.Empty;
        }

        /// <summary>
        /// Moves the specified 'axis' to the given 'position', without the lowered Z axis check.
        /// </summary>
        /// <param name="axis">axis to be moved</param>
        /// <param name="position">move position</param>
        /// <param name="power">power</param>
        /// <param name="waitForCompletion">waits for completion</param>
        [Tag("ServiceCall")]
        public void MoveAxisToPosition(Axis axis, double position, int power, bool waitForCompletion = true)
        {
            this.MoveAxisToPosition(axis, position, power, waitForCompletion, false);
        }

        /// <summary>
        /// Moves the axis by the given distance from its current position, within the worktable.
        /// </summary>
        /// <param name="axis">axis to be moved</param>
        /// <param name="distance">distance in mm, negative towards home</param>
        /// <param name="power">power</param>
        /// <param name="waitForCompletion">waits for completion</param>
        [Tag("ServiceCall")]
        public void MoveOnAxis(Axis axis, double distance, int power, bool waitForCompletion = true)
        {
            if (RobotState.IsInitialized)
            {
                int steps = GetStepsForDistance(distance, axis);

                // As in MoveOnXYAxes, the move is cut at both ends of the worktable.
                if (RobotState.CurrentPositions[axis] + steps > RobotState.SlaveAxisParameters[axis].WorktableSizeInsteps)
                {
                    steps = RobotState.SlaveAxisParameters[axis].WorktableSizeInsteps - RobotState.CurrentPositions[axis];
                }

                if (RobotState.CurrentPositions[axis] + steps < 0)
                {
                    steps = -RobotState.CurrentPositions[axis];
                }

                SerialCommunication.MoveAxis(axis, steps, power, true, waitForCompletion);
                RobotState.InventoryManager.IncreaseAxisUsage(axis);
            }
        }

        /// <summary>
        /// Moves the P axis to the given position; P positions are given in steps.
        /// </summary>
        /// <param name="steps">target position in steps</param>
        /// <param name="power">power</param>
        /// <param name="wait">waits for completion</param>
        [Tag("ServiceCall")]
        public void MovePAxisToPosition(double steps, int power, bool wait = true)
        {
            SerialCommunication.MoveAxis(Axis.PAxis, GetStepsForDistance(steps, Axis.PAxis), power, false, wait);
            RobotState.InventoryManager.IncreaseAxisUsage(Axis.PAxis);
        }

        /// <summary>
        /// Moves the P axis by a number of steps, to free a jammed piston.
        /// </summary>
        /// <param name="distanceInsteps">relative distance in steps</param>
        /// <param name="power">power</param>
        /// <param name="wait">waits for completion</param>
        [Tag("ServiceCall")]
        public void MovePAxisRelativeToUnjam(int distanceInsteps, int power, bool wait)
        {
            SerialCommunication.MoveAxis(Axis.PAxis, distanceInsteps, power, true, wait);
            RobotState.InventoryManager.IncreaseAxisUsage(Axis.PAxis);
        }

        /// <summary>
        /// Homes all axes: Z first, so the head is raised before X and Y travel.
        /// </summary>
        /// <param name="moveRight">if set, the robot then goes to its rest position at the right</param>
        /// <param name="ejectTip">if set, a tip still held is discarded</param>
        /// <param name="homePAxis">if set, the P axis is homed as well</param>
        [Tag("ServiceCall")]
        public void MoveAllAxesToHome(bool moveRight, bool ejectTip, bool homePAxis)
        {
            this.MoveToAxisHome(Axis.ZAxis);
            this.MoveToAxisHome(Axis.YAxis);
            this.MoveToAxisHome(Axis.XAxis);

            // A tip is held while the current tip has a capacity; a discarded tip is marked -1.
            if (ejectTip && this.CurrentTip != null && this.CurrentTip.Capacity > 0)
            {
                this.DiscardTip();
            }

            if (homePAxis)
            {
                this.MoveToAxisHome(Axis.PAxis);
            }

            if (moveRight)
            {
                this.MoveToRestPosition(true);
            }
        }

        /// <summary>
        /// Homes the axis and returns the number of steps it travelled to home.
        /// </summary>
        /// <param name="axis">axis to be homed</param>
        /// <param name="maxDistance">the distance in mm after which the search for home stops</param>
        /// <returns>steps travelled to home</returns>
        [Tag("ServiceCall")]
        public double MoveAxisToHomeWithStepCount(Axis axis, double maxDistance)
        {
            int homeDistance = SerialCommunication.GetHomeDistance(axis, GetStepsForDistance(maxDistance, axis), 0);
            RobotState.CurrentPositions[axis] = 0;
            return homeDistance;
        }

        /// <summary>
        /// Determines whether the axis is at its home.
        /// </summary>
        /// <param name="axis">the axis</param>
        /// <returns>true if the axis is at home</returns>
        [Tag("ServiceCall")]
        public bool IsOnAxisHomePosition(Axis axis)
        {
            bool isOpticalHome;
            bool isStateMachineHome;
            return SerialCommunication.GetHome(axis, out isOpticalHome, out isStateMachineHome);
        }

        /// <summary>
        /// Lowers Z towards the tube bottom until the level sensor detects liquid.
        /// </summary>
        /// <param name="tubeBottom">Z position in mm where the search ends</param>
        /// <param name="movePower">power</param>
        [Tag("ServiceCall")]
        public void MoveOnZAxisUntilLiquidDetected(double tubeBottom, int movePower)
        {
            SerialCommunication.MoveOnZAxisUntilLiquidDetected(GetStepsForDistance(tubeBottom, Axis.ZAxis), movePower, RobotState.RobotConstants.MsTimeToLogAfterTrigger, true);
        }

        /// <summary>
        /// Moves the robot to the pinch position.
        /// </summary>
        /// <param name="pinchPosition">the position</param>
        [Tag("ServiceCall")]
        public void GoPinchPosition(Position pinchPosition)
        {
            this.MoveToXYPosition(pinchPosition.PosX, pinchPosition.PosY, false);
        }

        /// <summary>
        /// Tells whether the lid is open.
        /// </summary>
        /// <returns>true if the lid is open</returns>
        [Tag("ServiceCall")]
        public bool IsLidOpen()
        {
            return SerialCommunication.IsLidOpen();
        }

        /// <summary>
        /// Gets the software id of the instrument, which names its instrument type.
        /// </summary>
        /// <returns>the software id</returns>
        [Tag("ServiceCall")]
        public int GetId()
        {
            int softwareId;
            double firmwareVersion;
            int monthAndYear;
            double serialNumber;
            SerialCommunication.GetID(out softwareId, out firmwareVersion, out monthAndYear, out serialNumber);
            return softwareId;
        }

        /// <summary>
        /// The default socket filter of Get2DPositionFromCarriagePosition: the sockets of the third
        /// socket type, the filter sockets the carriage sits under.
        /// </summary>
        /// <param name="socket">the socket</param>
        /// <returns>true for a filter socket</returns>
        private static bool IsSocketTypeThree(WorktableSocket socket)
        {
            return socket.SocketType == SocketType.Filter;
        }

        /// <summary>
        /// Sets the axis parameters the instrument is initialised with from the robot constants.
        /// </summary>
        private void AssignParameters()
        {
            foreach (Axis axis in new[] { Axis.XAxis, Axis.YAxis, Axis.ZAxis, Axis.PAxis })
            {
                SystemSpeed speed = RobotState.RobotConstants.SpeedFast[axis];
                RobotParameters parameters = new RobotParameters();
                parameters.MovePower = speed.MovePower;
                parameters.MinStepPeriod = speed.MinStepPeriod;
                parameters.MaxStepPeriod = speed.MaxStepPeriod;
                parameters.DelayRamp = speed.DelayRamp;
                parameters.InertiaTime = RobotState.RobotConstants.RecoveryDelay[axis];
                parameters.SpeedFactor = RobotState.RobotConstants.DefaultSpeedFactor[axis];
                parameters.HoldingPower = RobotState.RobotConstants.HoldPower[axis];
                parameters.HomePower = RobotState.RobotConstants.HomePower[axis];
                parameters.HomingStepPeriod = RobotState.RobotConstants.HomeSpeed[axis];
                parameters.TravelDirection = 1;
                parameters.WorktableSizeInsteps = GetStepsForDistance(RobotState.RobotConstants.WorkTableSize[axis], axis);
                RobotState.SlaveAxisParameters[axis] = parameters;
            }
        }
    }
}
