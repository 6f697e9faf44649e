using DraviTec.CoreEngine.Infrastructure;
using DraviTec.CoreEngine.Infrastructure.Exceptions;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using DraviTec.CoreEngine.Infrastructure.Utility;
using MessageKeys = DraviTec.CoreEngine.RobotControl.Resources.LogMessages.MessageKeys;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using System;
using Microsoft.Practices.Unity.InterceptionExtension;
using System.Diagnostics.CodeAnalysis;
using DraviTec.Common.Infrastructure;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;

namespace DraviTec.CoreEngine.RobotControl
{
    /// <summary>
    /// class containing methods for Robot control 
    /// </summary>
    public partial class RobotControlManager : IRobotControlManager, IDisposable
    {
        #region methods
        /// <summary>
        /// Moves the specified 'axis' to the given 'position'. steps are measured in mirco steps.
        /// </summary>
        /// <param name="axis">axis to be moved</param>
        /// <param name="position">move position</param>
        /// <param name="power">power</param>
        /// <param name="waitForCompletion"> waits for completion</param>
        /// <param name="withLoweredZAxisCheck">wether the remaining distance for the move should according to worktableSizeWithZAxisDown</param>
        [TagAttribute("ServiceCall")]
        public void MoveAxisToPosition(Axis axis, double position, int power, bool waitForCompletion, bool withLoweredZAxisCheck)
        {
            // When the robot is not initialized the call does nothing and raises no error.
            if (RobotState.IsInitialized)
            {
                // The pipetting axis has its own unit conversion in GetStepsForDistance and is
                // moved through MovePAxisToPosition, so it is rejected here.
                if (axis == Axis.PAxis) throw new InvalidInstrumentParameterException();
                //Calculate steps for given position
                int steps = GetStepsForDistance(position, axis);

                //if same position is given
                if (steps == RobotState.CurrentPositions[axis])
                {
                    MonitoringManager.Log(RalsatraLogLevel.Information, CoreEngineLogCategory.RobotControl, new RalsatraMessage(MessageKeys.RobotControl_IsAlreadyOnPosition, AxisFormatter.GetAxisString(axis), position));
                    return;
                }

                //check maxsteps 

                if (steps > RobotState.SlaveAxisParameters[axis].WorktableSizeInsteps)
                {
                    steps = RobotState.SlaveAxisParameters[axis].WorktableSizeInsteps;
                }
                //check minsteps 
                if (steps < 0)
                {
                    MonitoringManager.Log(RalsatraLogLevel.Information, CoreEngineLogCategory.RobotControl, new RalsatraMessage(MessageKeys.RobotControl_MovementToNegativePosition, AxisFormatter.GetAxisString(axis)));
                    throw new InvalidInstrumentParameterException();
                }

                //calculate the distance between current position and given position.
                // remaining distance per axis must be < worktableSizeWithZAxisDown otherwise throw exception
                // check the remaining distance only if withLoweredZAxisCheck = true and zaxis down position= 1mm
                // in teach mode do not check
                if (axis == Axis.XAxis)
                {
                    // Only the distance actually travelled counts, measured in steps after
                    // clamping: the absolute difference from the current X step position must not
                    // exceed MaxXMovementWithZDown converted to steps. Any Z step position above 0
                    // counts as lowered.
                    if (withLoweredZAxisCheck && RobotState.CurrentPositions[Axis.ZAxis] > 0 && Math.Abs(steps - RobotState.CurrentPositions[Axis.XAxis]) > GetStepsForDistance(RobotState.RobotConstants.MaxXMovementWithZDown, axis))
                    {
                        throw new MovementWithLoweredZAxisException();
                    }
                }

                if (axis == Axis.YAxis)
                {
                    // Same lowered-Z rule as for X, using the Y limit converted with the Y
                    // steps-per-mm factor.
                    if (withLoweredZAxisCheck && RobotState.CurrentPositions[Axis.ZAxis] > 0 && Math.Abs(steps - RobotState.CurrentPositions[Axis.YAxis]) > GetStepsForDistance(RobotState.RobotConstants.MaxYMovementWithZDown, axis))
                    {
                        throw new MovementWithLoweredZAxisException();
                    }
                }

                SerialCommunication.MoveAxis(axis, steps, power, false, waitForCompletion);
                RobotState.InventoryManager.IncreaseAxisUsage(axis);
            }
        }

        /// <summary>
        /// Calculates the distance in steps for a given distance in mm
        /// </summary>
        /// <param name="distance">The distance.</param>
        /// <param name="axis">The axis.</param>
        /// <returns></returns>
        public int GetStepsForDistance(double distance, Axis axis)
        {
            // Unknown axes yield 0 steps. Convert.ToInt32 rounds half to even and throws
            // OverflowException if the product is outside the Int32 range; for example 12.5 mm at
            // 80 steps/mm gives 1000 steps.
            int steps = 0;
            switch (axis)
            {
                case Axis.XAxis:
                    steps = Convert.ToInt32(distance * RobotState.RobotConstants.WorkTableStepsPerMM[Axis.XAxis]);
                    break;
                case Axis.YAxis:
                    steps = Convert.ToInt32(distance * RobotState.RobotConstants.WorkTableStepsPerMM[Axis.YAxis]);
                    break;
                case Axis.ZAxis:
                    steps = Convert.ToInt32(distance * RobotState.RobotConstants.WorkTableStepsPerMM[Axis.ZAxis]);
                    break;
                case Axis.PAxis:
                    // P axis values are already in steps and are only rounded to an integer.
                    steps = Convert.ToInt32(distance);
                    break;
                default:
                    break;
            }
            return steps;
        }

        /// <summary>
        /// Moves the XY axes of the robot
        /// </summary>
        /// <param name="xDistance">X axis distance</param>
        /// <param name="yDistance">Y axis distance</param>
        /// <param name="allowTravelWithZDown">Allow travel and also don't throw exception if z is lowered</param>
        [TagAttribute("ServiceCall")]
        public void MoveOnXYAxes(double xDistance, double yDistance, bool allowTravelWithZDown)
        {
            if (RobotState.IsInitialized)
            {
                //Calculate steps for given position
                int xSteps = GetStepsForDistance(xDistance, Axis.XAxis);
                int ySteps = GetStepsForDistance(yDistance, Axis.YAxis);
                //check maxsteps
                if ((RobotState.CurrentPositions[Axis.XAxis] + xSteps) > RobotState.SlaveAxisParameters[Axis.XAxis].WorktableSizeInsteps)
                {
                    xSteps = RobotState.SlaveAxisParameters[Axis.XAxis].WorktableSizeInsteps - RobotState.CurrentPositions[Axis.XAxis];
                }
                if (RobotState.CurrentPositions[Axis.YAxis] + ySteps > RobotState.SlaveAxisParameters[Axis.YAxis].WorktableSizeInsteps)
                {
                    ySteps = RobotState.SlaveAxisParameters[Axis.YAxis].WorktableSizeInsteps - RobotState.CurrentPositions[Axis.YAxis];
                }
                //check minsteps 
                if (RobotState.CurrentPositions[Axis.XAxis] + xSteps < 0)
                {
                    xSteps = (-RobotState.CurrentPositions[Axis.XAxis]);
                }
                if (RobotState.CurrentPositions[Axis.YAxis] + ySteps < 0)
                {
                    ySteps = (-RobotState.CurrentPositions[Axis.YAxis]);
                }
                // check the remaining distance only if withLoweredZAxisCheck = true and zaxis down position= 1mm
                if ((RobotState.CurrentPositions[Axis.ZAxis] > 0))
                {
                    // Relative moves with Z lowered are refused unless allowTravelWithZDown is
                    // set, and even then each requested millimetre distance must stay within its
                    // MaxX/MaxYMovementWithZDown. The requested distances are checked, not the
                    // clamped step counts.
                    if ((allowTravelWithZDown && (xDistance > RobotState.RobotConstants.MaxXMovementWithZDown || yDistance > RobotState.RobotConstants.MaxYMovementWithZDown)) || !allowTravelWithZDown)
                    {
                        throw new MovementWithLoweredZAxisException();
                    }
                }
                // Offsets are sent as relative steps with power 0 and the final argument true;
                // MoveToXYPosition passes false for absolute targets.
                SerialCommunication.MoveXY(xSteps, ySteps, 0, 0, true);
                RobotState.InventoryManager.IncreaseAxisUsage(Axis.XAxis);
                RobotState.InventoryManager.IncreaseAxisUsage(Axis.YAxis);
            }
        }

        /// <summary>
        /// Moves the robot to the rest position
        /// </summary>
        [TagAttribute("ServiceCall")]
        public void MoveToRestPosition(bool waitForCompletion)
        {
            // The rest position is measured back from the far X end of the table by RestPositionOffsetX,
            // with Y at 0. waitForCompletion is not passed on, and the lowered-Z check is strict
            // because travel with Z down is not allowed.
            double position = RobotState.RobotConstants.WorkTableSize[Axis.XAxis] - RestPositionOffsetX;
            MoveToXYPosition(position, 0, false);
        }

        /// <summary>
        /// Moves the robot to the specified position
        /// </summary>
        /// <param name="xPosition">x position</param>
        /// <param name="yPosition">y position</param>
        /// <param name="allowTravelWithZDown">Allow travel and also don't throw exception if z is lowered</param>
        [TagAttribute("ServiceCall")]
        public void MoveToXYPosition(double xPosition, double yPosition, bool allowTravelWithZDown)
        {
            // When the robot is not initialized this returns without moving or raising an error.
            if (!RobotState.IsInitialized)
            {
                return;
            }
            //Calculate steps for given position
            int xSteps = GetStepsForDistance(xPosition, Axis.XAxis);
            int ySteps = GetStepsForDistance(yPosition, Axis.YAxis);
            //if same position is given
            if (xSteps == RobotState.CurrentPositions[Axis.XAxis] && ySteps == RobotState.CurrentPositions[Axis.YAxis])
            {
                MonitoringManager.Log(RalsatraLogLevel.Information, CoreEngineLogCategory.RobotControl, new RalsatraMessage(MessageKeys.RobotControl_IsAlreadyOnXYPosition, xPosition, yPosition));
                return;
            }

            //check maxsteps
            if (xSteps > RobotState.SlaveAxisParameters[Axis.XAxis].WorktableSizeInsteps)
            {
                xSteps = RobotState.SlaveAxisParameters[Axis.XAxis].WorktableSizeInsteps;
            }
            if (ySteps > RobotState.SlaveAxisParameters[Axis.YAxis].WorktableSizeInsteps)
            {
                ySteps = RobotState.SlaveAxisParameters[Axis.YAxis].WorktableSizeInsteps;
            }
            //check minsteps 
            if (xSteps < 0)
            {
                MonitoringManager.Log(RalsatraLogLevel.Information, CoreEngineLogCategory.RobotControl, new RalsatraMessage(MessageKeys.RobotControl_MovementToNegativePosition, AxisFormatter.GetAxisString(Axis.XAxis)));
                throw new InvalidInstrumentParameterException();
            }
            if (ySteps < 0)
            {
                MonitoringManager.Log(RalsatraLogLevel.Information, CoreEngineLogCategory.RobotControl, new RalsatraMessage(MessageKeys.RobotControl_MovementToNegativePosition, AxisFormatter.GetAxisString(Axis.YAxis)));
                throw new InvalidInstrumentParameterException();
            }
            //calculate the distance between current position and given position.
            double xDistance = (xPosition - CurrentPositions[Axis.XAxis]);
            double yDistance = (yPosition - CurrentPositions[Axis.YAxis]);
            // check the remaining distance per axis must be < worktableSizeWithZAxisDown otherwise throw exception
            // check the remaining distance only if withLoweredZAxisCheck = true and zaxis down position= 1mm
            // in teach mode do not check
            if ((RobotState.CurrentPositions[Axis.ZAxis] > 0))
            {
                double tMaxXMovementWithZDown = RobotState.RobotConstants.MaxXMovementWithZDown;
                //  Increase the max distance of X axis to 160mm if a tip is loaded after aspiration/wet pipetting
                if (allowTravelWithZDown)
                {
                    // MaxXMovementWithZDown is shared robot state, so this widened limit must be
                    // undone in the finally block below; otherwise every later lowered-Z check
                    // would use it.
                    RobotState.RobotConstants.MaxXMovementWithZDown = WetTipMaxXMovementWithZDown;
                }

                try
                {
                    // With Z lowered, travel is refused outright unless allowTravelWithZDown is
                    // set; if it is set, each signed millimetre distance must not exceed its
                    // limit. Distances are signed, so a move towards a lower coordinate never
                    // exceeds the limit here.
                    if ((allowTravelWithZDown && (xDistance > RobotState.RobotConstants.MaxXMovementWithZDown || yDistance > RobotState.RobotConstants.MaxYMovementWithZDown)) || !allowTravelWithZDown)
                    {
                        throw new MovementWithLoweredZAxisException();
                    }
                }
                finally
                {
                    // Runs whether or not the check throws, so the shared limit always returns to
                    // the value saved before the widening.
                    RobotState.RobotConstants.MaxXMovementWithZDown = tMaxXMovementWithZDown;
                }
            }
            SerialCommunication.MoveXY(xSteps, ySteps, 0, 0, false);
            RobotState.InventoryManager.IncreaseAxisUsage(Axis.XAxis);
            RobotState.InventoryManager.IncreaseAxisUsage(Axis.YAxis);
        }


        /// <summary>
        /// Moves the robot to the safety position 
        /// </summary>
        [TagAttribute("ServiceCall")]
        public void MoveToSafetyPosition()
        {
            if (RobotState.IsInitialized)
            {
                //temporarily increase movement speed
                SetAxisSpeed(GlobalAxis.XyAxis, AxisSpeed.SafetyPositionMove);

                //Calculate steps for given position
                int xSteps = GetStepsForDistance(RobotState.RobotConstants.WorkTableSleepPositionX, Axis.XAxis);
                int ySteps = GetStepsForDistance(RobotState.RobotConstants.WorkTableSleepPositionY, Axis.YAxis);

                //if same position is given
                if (xSteps == RobotState.CurrentPositions[Axis.XAxis] && ySteps == RobotState.CurrentPositions[Axis.YAxis])
                {
                    MonitoringManager.Log(RalsatraLogLevel.Information, CoreEngineLogCategory.RobotControl, new RalsatraMessage(MessageKeys.RobotControl_IsAlreadyOnXYPosition, RobotState.RobotConstants.WorkTableSleepPositionX, RobotState.RobotConstants.WorkTableSleepPositionY));
                    SetAxisSpeed(GlobalAxis.XyAxis, AxisSpeed.MediumSpeed);
                    return;
                }

                //check maxsteps
                if (xSteps > RobotState.SlaveAxisParameters[Axis.XAxis].WorktableSizeInsteps)
                {
                    xSteps = RobotState.SlaveAxisParameters[Axis.XAxis].WorktableSizeInsteps;
                }
                if (ySteps > RobotState.SlaveAxisParameters[Axis.YAxis].WorktableSizeInsteps)
                {
                    ySteps = RobotState.SlaveAxisParameters[Axis.YAxis].WorktableSizeInsteps;
                }

                //check minsteps 
                if (xSteps < 0)
                {
                    MonitoringManager.Log(RalsatraLogLevel.Information, CoreEngineLogCategory.RobotControl, new RalsatraMessage(MessageKeys.RobotControl_MovementToNegativePosition, AxisFormatter.GetAxisString(Axis.XAxis)));
                    throw new InvalidInstrumentParameterException();
                }
                if (ySteps < 0)
                {
                    MonitoringManager.Log(RalsatraLogLevel.Information, CoreEngineLogCategory.RobotControl, new RalsatraMessage(MessageKeys.RobotControl_MovementToNegativePosition, AxisFormatter.GetAxisString(Axis.YAxis)));
                    throw new InvalidInstrumentParameterException();
                }

                //calculate the distance between current position and given position.
                // remaining distance per axis must be < worktableSizeWithZAxisDown otherwise throw exception
                // check the remaining distance only if withLoweredZAxisCheck = true and zaxis down position= 1mm
                // in teach mode do not check
                double xDistance = (xSteps - RobotState.CurrentPositions[Axis.XAxis]);
                double yDistance = (ySteps - RobotState.CurrentPositions[Axis.YAxis]);
                if ((RobotState.CurrentPositions[Axis.ZAxis] > 0))
                {

                    if ((xDistance > GetStepsForDistance(RobotState.RobotConstants.MaxXMovementWithZDown, Axis.XAxis) || yDistance > GetStepsForDistance(RobotState.RobotConstants.MaxYMovementWithZDown, Axis.YAxis)))
                    {
                        throw new MovementWithLoweredZAxisException();
                    }
                }

                //move to safety position
                SerialCommunication.MoveXY(xSteps, ySteps, RobotState.RobotConstants.HomePower[Axis.XAxis], RobotState.RobotConstants.HomePower[Axis.YAxis], false);
                RobotState.InventoryManager.IncreaseAxisUsage(Axis.XAxis);
                RobotState.InventoryManager.IncreaseAxisUsage(Axis.YAxis);
                //reset axis speed to default values
                SetAxisSpeed(GlobalAxis.XyAxis, AxisSpeed.MediumSpeed);

                // SP96 instruments then drive Z to the end of its table with the extended Z
                // parameters, restore the slave parameters and speeds, and set the P axis to 90%
                // of its table. Other instruments move the pinch valve instead.
                if (RobotState.MonitoringManager.Instrument.InstrumentType == InstrumentType.SP96)
                {
                    // temporary fast speed
                    SetAxisSpeed(GlobalAxis.ZAxis, AxisSpeed.FastSpeed);
                    // send fast speed to the slave
                    SerialCommunication.SendParameters(Axis.ZAxis, (int)RobotState.RobotConstants.ExtendZMinDelay, (int)RobotState.RobotConstants.ExtendZMaxDelay,
                        (int)RobotState.RobotConstants.ExtendZDelayRamp, (int)RobotState.RobotConstants.ExtendZHoldPower);
                    // move the Z axis to the end of the worktable
                    MoveAxisToPosition(Axis.ZAxis, RobotState.RobotConstants.WorkTableSize[Axis.ZAxis], (int)RobotState.RobotConstants.ExtendZMovePower,
                     true);
                    // restore the parameters to slave's previous value
                    SerialCommunication.SendParameters(Axis.ZAxis, RobotState.SlaveAxisParameters[Axis.ZAxis].MinStepPeriod,
                        RobotState.SlaveAxisParameters[Axis.ZAxis].MaxStepPeriod,
                        RobotState.SlaveAxisParameters[Axis.ZAxis].DelayRamp, RobotState.SlaveAxisParameters[Axis.ZAxis].HoldingPower);
                    // restore the default speed
                    SetAxisSpeed(GlobalAxis.ZAxis, AxisSpeed.MediumSpeed);
                    //Reset tip adapter speed and pipetting axis position
                    SetAxisSpeed(GlobalAxis.TipAdapterAxis, AxisSpeed.MediumSpeed);
                    // For example, with WorkTableSizeP = 1000 the P axis is sent to 900, which
                    // GetStepsForDistance treats directly as steps.
                    MovePAxisToPosition(RobotState.RobotConstants.WorkTableSizeP * 0.9, 0, true);
                }
                else
                {
                    MovePinchValveToPosition(PinchValvePosition.Op1);
                }
            }
        }

        /// <summary> 
        /// Switch the UV lamp to on or off.
        /// </summary> 
        /// <param name="onArgs"> True to turn Uv lamp on, otherwise false.</param> 
        [TagAttribute("ServiceCall")]
        public void SwitchUVLamp(bool onArgs)
        {
            // The UV lamp is driven as an axis; the state flag is set after the enable call, so it
            // is left unchanged if that call throws.
            if (onArgs == true)
            {
                EnableAxis(GlobalAxis.UvAxis, true);
                RobotState.IsUVLampOn = true;
            }
            else
            {
                EnableAxis(GlobalAxis.UvAxis, false);
                RobotState.IsUVLampOn = false;
            }
        }

        /// <summary> 
        /// Switch ON/OFF the speed of slave 2 from medium speed to slow speed. 
        /// </summary> 
        /// <param name="onArgs"> True to turn ON, otherwise false.</param> 
        [TagAttribute("ServiceCall")]
        public void SwitchToSlowSpeedForWetTips(bool onArgs)
        {
            // Only the flag changes here; no command is sent to the slave.
            if (onArgs == true)
            {
                RobotState.IsSlowSpeedForWetTipsOn = true;
            }
            else
            {
                RobotState.IsSlowSpeedForWetTipsOn = false;
            }
        }


        /// <summary>
        /// Disables the axis.
        /// </summary>
        [TagAttribute("ServiceCall")]
        public void DisableAllAxis()
        {
            // Cleared first, so the move methods that check IsInitialized do nothing from here on
            // until initialization sets it again.
            RobotState.IsInitialized = false;
            EnableAxis(GlobalAxis.PipettingAxis, false);
            EnableAxis(GlobalAxis.XyAxis, false);
            EnableAxis(GlobalAxis.TipAdapterAxis, false);
            // The pinch valve and HEPA filter axes are addressed only when the hardware reports
            // them present.
            if (HasPinchValve)
            {
                EnableAxis(GlobalAxis.PinchValveAxis, false);
            }
            if (HasHEPAFilter)
            {
                EnableAxis(GlobalAxis.HepaFilterAxis, false);
            }
            // The Z axis is passed true, unlike the other axes in this method.
            EnableAxis(GlobalAxis.ZAxis, true);
        }

        /// <summary> 
        /// Gets the current Tip Detection status. 
        /// </summary> 
        /// <param name="portA">The current port a status</param> 
        /// <param name="portB">The current port b status.</param> 
        /// <param name="portC">The current port c status.</param> 
        /// <param name="controlPort">The control port status.</param> 
        [TagAttribute("ServiceCall")]
        public void GetPort(out byte portA, out byte portB, out byte portC, out byte controlPort)
        {
            SerialCommunication.GetPort(out portA, out portB, out portC, out controlPort);
        }

        /// <summary> 
        /// Sets the inertia time for the specified axis 
        /// </summary> 
        /// <param name="axis">Axis for which the inertia time must be set.</param> 
        /// <param name="inertiaTime">Inertia time in milliseconds.</param> 
        /// <param name="speedFactor">2 = 30mm per second, 1 = 60mm per second, 0 = 120mm/s.</param> 
        [TagAttribute("ServiceCall")]
        public void SetInertiaTime(Axis axis, int inertiaTime, int speedFactor)
        {
            // The last argument is always 0. speedFactor follows the mapping given in the
            // documentation above.
            SerialCommunication.SetInertiaTime(axis, inertiaTime, speedFactor, 0);
        }
        #endregion
    }
}
