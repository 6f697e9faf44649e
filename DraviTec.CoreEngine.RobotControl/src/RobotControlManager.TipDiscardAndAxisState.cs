/*
 * Drives the pipetting robot through tip disposal, sets the speed of the tip head's P axis from a
 * requested volume rate, and exposes single-axis enable and home checks plus teardown of the
 * serial links. DiscardTip picks a routine by instrument type: QIAcubeHT delegates to
 * DiscardTipQIAcubeHT, while TalriTro runs an inline sequence that homes the ejector Z axis until
 * it succeeds or the operator decides. Both routines end by homing the P axis, and both leave the
 * head recorded as empty. SetPVolSpeed maps a microlitre rate onto step periods, sends them over
 * SerialCommunication and caches them in RobotState so an identical later request returns early.
 */
#define CODE_ANALYSIS

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Unity;
using Microsoft.Practices.Unity.InterceptionExtension;
using DraviTec.CoreEngine.Infrastructure;
using DraviTec.CoreEngine.Infrastructure.Exceptions;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using DraviTec.CoreEngine.ObjectModel;
using DraviTec.CoreEngine.ObjectModel.Calibration;
using DraviTec.CoreEngine.ObjectModel.Worktable;
using DraviTec.CoreEngine.RobotControl.Resources;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using AvailableOption = DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
using DraviTec.Common.ObjectModel.DataTypes;
using DraviTec.Common.ObjectModel.Inventory;
using DraviTec.Common.ObjectModel.Worktable;
using Adapter = DraviTec.Common.ObjectModel.Worktable.Adapter; using Plate = DraviTec.Common.ObjectModel.Worktable.Plate; using Tip = DraviTec.Common.ObjectModel.Worktable.Tip;

namespace DraviTec.CoreEngine.RobotControl
{
  /// <summary>
  /// Manages the commands that are made available for service engineers through the Service UI.
  /// </summary>
  public partial class RobotControlManager : IRobotControlManager, IDisposable
  {
    /// <summary>
    /// Discards the current tip.
    /// </summary>
    /// <param name="avoidA1">if set to <c>true</c> the tip is not dropped above socket A1.</param>
    /// <returns></returns>
    [Tag("ServiceCall")]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Technical need.")]
    [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "Required.")]
    public bool DiscardTip(bool avoidA1 = false)
    {
      // Only the QIAcubeHT branch assigns this, so every other instrument type returns false.
      var tipDiscardSucess = false;

      // An instrument that is neither TalriTro nor QIAcubeHT moves nothing here, yet it still
      // reaches the end and has its tip state cleared.
      if (RobotState.MonitoringManager.Instrument.InstrumentType != InstrumentType.TalriTro)
      {
        if (RobotState.MonitoringManager.Instrument.InstrumentType == InstrumentType.QIAcubeHT)
        {
          tipDiscardSucess = this.DiscardTipQIAcubeHT(avoidA1);
        }
      }
      else
      {
        var success = false;
        // Counts failed homing strokes since the last prompt; the loop below ends only on a clean
        // stroke or an exception.
        var retries = 0;

        // A capacity of -1 is the empty-head marker used throughout this method, so the capacity
        // is reported only for a real tip.
        if (this.CurrentTip != null && this.CurrentTip.Capacity != -1)
        {
          RobotState.MonitoringManager.ReportNonContinuationMessage(new StatusMessage(MessageClass.Information, false, DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.CoreEngine_DisposingTipWithCapacity.Id, this.CurrentTip.Capacity), CoreEngineLogCategory.Pipetting);
        }
        else
        {
          RobotState.MonitoringManager.ReportNonContinuationMessage(new StatusMessage(MessageClass.Information, false, DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys.CoreEngine_DisposingTip.Id), CoreEngineLogCategory.Pipetting);
        }

        // Fetched once; its X, Y and Z values drive every approach move that follows.
        var ejectorPosition = RobotState.InventoryManager.GetCurrentEjectorPosition();

        SetAxisSpeed(GlobalAxis.Ejector, AxisSpeed.Slow);

        // The ejector is raised at slow speed before any horizontal travel, so the tip cannot drag
        // across the worktable.
        this.MoveToAxisHome(Axis.EjectorZ);

        // Ensuring that tip is not get dropped in gripper
        if (this.CurrentPositions[Axis.EjectorX] < RobotState.RobotConstants.SafePositionX)
        {
          this.MonitoringManager.Log(Ralsatra.ApplicationFramework.Foundation.Logging.RalsatraLogLevel.Debug, CoreEngineLogCategory.Pipetting, new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(LogMessages.MessageKeys.DisposeTip_MoveOutsideSafetyArea, this.CurrentPositions[Axis.EjectorX], RobotState.RobotConstants.SafePositionX));

          // The first move keeps the current Y and changes only X to the safe position.
          this.MoveToXYPosition(RobotState.RobotConstants.SafePositionX, this.CurrentPositions[Axis.EjectorY], false);
        }

        this.MonitoringManager.Log(Ralsatra.ApplicationFramework.Foundation.Logging.RalsatraLogLevel.Debug, CoreEngineLogCategory.Pipetting, new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(LogMessages.MessageKeys.DisposeTip_MoveOutsideSplashGuard, RobotState.RobotConstants.SafePositionX, ejectorPosition.PosY));
        // Y changes only after X is at the safe position, so the Y travel happens outside the area
        // guarded by SafePositionX.
        this.MoveToXYPosition(RobotState.RobotConstants.SafePositionX, ejectorPosition.PosY, false);

        this.MonitoringManager.Log(Ralsatra.ApplicationFramework.Foundation.Logging.RalsatraLogLevel.Debug, CoreEngineLogCategory.Pipetting, new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(LogMessages.MessageKeys.DisposeTip_MoveInsideSplashGuard, ejectorPosition.PosX + RobotState.RobotConstants.TipDescentXOffset, ejectorPosition.PosY));
        // The approach lands TipDescentXOffset away from the slot, descends in Z there, and only
        // then slides sideways into the slot at PosX.
        this.MoveAxisToPosition(Axis.EjectorX, ejectorPosition.PosX + RobotState.RobotConstants.TipDescentXOffset, 0, true);
        this.MoveAxisToPosition(Axis.EjectorZ, ejectorPosition.PosZ, 0, true);

        this.MonitoringManager.Log(Ralsatra.ApplicationFramework.Foundation.Logging.RalsatraLogLevel.Debug, CoreEngineLogCategory.Pipetting, new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(LogMessages.MessageKeys.DisposeTip_MoveInsideSlot, ejectorPosition.PosX, ejectorPosition.PosY));
        this.MoveAxisToPosition(Axis.EjectorX, ejectorPosition.PosX, 0, true);
        // The stripping stroke is the Z homing inside the loop, and it runs at FastStrip speed
        // rather than Slow.
        SetAxisSpeed(GlobalAxis.Ejector, AxisSpeed.FastStrip);
        while (!success)
        {
          // Each pass assumes success, and only the catch block sets it back to false.
          success = true;
          try
          {
            //// Home– up using Optical sensor
            this.MoveToAxisHome(Axis.EjectorZ);
            if (CurrentTip != null)
            {
              // The tip state is reset only after the homing stroke returns, so a failed stroke
              // leaves the tip recorded on the head.
              CurrentTip.Capacity = -1;
            }
            this.CurrentTipUsageCount = 0;
            RobotState.ParkingPositionForCurrentTip = null;
          }
          catch (InstrumentErrorException iex)
          {
            Console.Write(iex);
            success = false;
            retries++;
            // The operator is asked only once retries exceeds the limit; with TipDisposalHomeTries
            // at 2, the third consecutive failure triggers the prompt.
            if (retries > RobotState.RobotConstants.TipDisposalHomeTries)
            {
              Liquid liquid;
              var ex = new TipEjectionFailedException();

              // The stopwatch is paused while ReportContinuationMessage waits for the operator's
              // choice, so the waiting time is not counted.
              CoreEngineStopwatch.Stopwatch.Stop();
              StatusMessage status = this.MonitoringManager.ReportContinuationMessage(ex.GetStatusMessage(), CoreEngineLogCategory.PEX);
              CoreEngineStopwatch.Stopwatch.Start();

              if (status.SelectedOption is AvailableOption.RetryOption)
              {
                // Retry clears the counter, so the loop gets the full number of silent attempts
                // again after the notification is reported.
                retries = 0;

                liquid = new Liquid();

                // Every outcome records the same ExceptionForLiquid for the current well, paired
                // with the operator's chosen status.
                var backnotif = new Notification(new ExceptionForLiquid { Exception = ex.GetType().Name, AffectedWell = this.CurrentWellIdentifier, SocketName = this.CurrentWellIdentifier.SocketName }, status);
                liquid.NotificationList.Add(backnotif);

                RobotState.RuntimeInventoryManager.ReportLiquidStateForBothInstrument(new LiquidInformation(liquid, this.CurrentWellIdentifier));
                RobotState.LiquidHandler.UpdateAndReportTargetLiquidState(backnotif);
              }
              else if (status.SelectedOption is AvailableOption.ManualInteractionOption) // manual interaction
              {
                // X, Y and the ejector are disabled before the manual-interaction message is
                // shown, and the method waits for that message to be answered before touching them
                // again.
                this.EnableAxis(GlobalAxis.RobotX, false);
                this.EnableAxis(GlobalAxis.RobotY, false);
                this.EnableAxis(GlobalAxis.Ejector, false);

                var manex = new TipEjectionFailedManualInteractionException();

                CoreEngineStopwatch.Stopwatch.Stop();
                this.MonitoringManager.ReportContinuationMessage(manex.GetStatusMessage(), CoreEngineLogCategory.PEX);
                CoreEngineStopwatch.Stopwatch.Start();

                // All axes are enabled and homed after the manual step; retries is left unchanged
                // here, so another failure prompts at once.
                this.EnableAllAxes();
                this.MoveAllAxesToHome(false, false, false);

                liquid = new Liquid();

                var mannotif = new Notification(new ExceptionForLiquid { Exception = ex.GetType().Name, AffectedWell = this.CurrentWellIdentifier, SocketName = this.CurrentWellIdentifier.SocketName }, status);
                liquid.NotificationList.Add(mannotif);

                RobotState.RuntimeInventoryManager.ReportLiquidStateForBothInstrument(new LiquidInformation(liquid, this.CurrentWellIdentifier));
                RobotState.LiquidHandler.UpdateAndReportTargetLiquidState(mannotif);
              }
              else
              {
                liquid = new Liquid();

                var abNotif = new Notification(new ExceptionForLiquid { Exception = ex.GetType().Name, AffectedWell = this.CurrentWellIdentifier, SocketName = this.CurrentWellIdentifier.SocketName }, status);
                liquid.NotificationList.Add(abNotif);

                RobotState.RuntimeInventoryManager.ReportLiquidStateForBothInstrument(new LiquidInformation(liquid, this.CurrentWellIdentifier));
                RobotState.LiquidHandler.UpdateAndReportTargetLiquidState(abNotif);

                // Any other choice throws out of the loop, so the empty-tip assignment and the
                // liquid reset at the end are never reached.
                throw new UserStoppedRunException();
              }
            }
          }
        }
        // After a clean strip the P axis is moved to 0 and then homed at PCalibration speed, and
        // the tip head is then returned to Slow.
        SetAxisSpeed(GlobalAxis.Ejector, AxisSpeed.Slow);

        SetAxisSpeed(GlobalAxis.TipHead, AxisSpeed.PCalibration);
        this.MovePAxisToPosition(0.0, RobotState.SlaveAxisParameters[Axis.TipHeadP].MovePower);
        this.MoveToAxisHome(Axis.TipHeadP);
        SetAxisSpeed(GlobalAxis.TipHead, AxisSpeed.Slow);
      }

      // Both instrument paths end by marking the head empty. On TalriTro the return value stays
      // false even on success.
      this.CurrentTip = new Tip { Capacity = -1 };
      // Clearing the held liquid goes with marking the head empty, because a discarded tip carries
      // no liquid.
      RobotState.CurrentLiquidHeld = null;

      return tipDiscardSucess;
    }

    /// <summary>
    /// Discards the tip on a QIAcube HT.
    /// </summary>
    private bool DiscardTipQIAcubeHT(bool avoidA1)
    {
      Dictionary<GlobalAxis, AxisSpeed> ejectorAndTiltSpeeds = new Dictionary<GlobalAxis, AxisSpeed>();

      this.SetAxisSpeed(GlobalAxis.Ejector, AxisSpeed.Slow);

      // Home – up using Optical sensor
      this.MoveToAxisHome(Axis.EjectorZ);

      this.SetAxisSpeed(GlobalAxis.TipHead, AxisSpeed.Slow);

      // The speeds returned here are kept, reapplied just before the Z drop, and their count
      // decides the return value.
      ejectorAndTiltSpeeds = this.ChangeToSlowSpeedsIfNeeded();

      // We do not have Tip Sensor on QIACube HT – hence we assume the tip is on the tip holder.
      if (avoidA1)
      {
        // The detour is taken only when avoidA1 is set and the current well sits in socket A1;
        // every other case drives straight to the default ejector location.
        if (RobotState.CurrentWellIdentifier.SocketName == "A1")
        {
          // move Y beside A1
          WorktableSocket rightAdapterSocket = new WorktableSocket();
          var rightAdapter = new Adapter();

          // Builds an identifier for A1 and fills its plate and adapter ids from the inventory
          // socket named A1.
          WellIdentifier well = new WellIdentifier();
          well.PositionLabel = "A1";
          well.SocketName = "A1";

          // FirstOrDefault takes the first socket named A1; if none matches, rightAdapter stays
          // the new Adapter created above.
          rightAdapterSocket = this.Container.Resolve<Inventory>().WorktableSetup.GetAllSockets().Where(t => t.SocketName == well.SocketName).FirstOrDefault();

          if (rightAdapterSocket != null)
          {
            rightAdapter = rightAdapterSocket.SocketContent as Adapter;
          }

          well.PlateId = (rightAdapter.Plate as Plate).PlateId;
          well.AdapterId = rightAdapter.AdapterId;

          // The path is stepwise: shift Y by the socket offset, move X beside A1, then move Y and
          // finally X to the default location, instead of one combined XY move.
          this.MoveOnAxis(Axis.EjectorY, RobotState.RobotConstants.InhibitA1.YSocketOffset, RobotState.SlaveAxisParameters[Axis.EjectorY].MovePower);

          // ensure X-axis is outside slot A1 to drop tip.
          this.MoveAxisToPosition(Axis.EjectorX, RobotState.RobotConstants.InhibitA1.XOffsetBesideA1, RobotState.SlaveAxisParameters[Axis.EjectorX].MovePower);
          this.MoveAxisToPosition(Axis.EjectorY, RobotState.RobotConstants.EjectorLocationDefaultY, RobotState.SlaveAxisParameters[Axis.EjectorY].MovePower);
          this.MoveAxisToPosition(Axis.EjectorX, RobotState.RobotConstants.EjectorLocationDefaultX, RobotState.SlaveAxisParameters[Axis.EjectorX].MovePower);
        }
        else
        {
          this.MoveToXYPosition(RobotState.RobotConstants.EjectorLocationDefaultX, RobotState.RobotConstants.EjectorLocationDefaultY, false);
        }
      }
      else
      {
        this.MoveToXYPosition(RobotState.RobotConstants.EjectorLocationDefaultX, RobotState.RobotConstants.EjectorLocationDefaultY, false);
      }

      // The saved speeds are restored after the horizontal travel and before the Z descent that
      // drops the tip.
      this.SetAxesSpeeds(ejectorAndTiltSpeeds);

      // Drop the tip into the holder
      this.MoveAxisToPosition(Axis.EjectorZ, RobotState.RobotConstants.EjectorLocationDefaultZ, 0);

      // Home– rotate using mechanical endstop
      this.SetAxisSpeed(GlobalAxis.TipHead, AxisSpeed.PCalibration);
      // P is homed at calibration speed and then driven to 0 at Slow speed, which is the reverse
      // of the order used on TalriTro.
      this.MoveToAxisHome(Axis.TipHeadP);
      this.SetAxisSpeed(GlobalAxis.TipHead, AxisSpeed.Slow);

      MovePAxisToPosition(0.0, RobotState.SlaveAxisParameters[Axis.TipHeadP].MovePower);

      // Close pulling
      RobotState.VolumeOfAirHeld = 0;
      RobotState.VolumeOfAirUsedForTipPickup = 0;

      //// At last the tip head needs move to the safePosition.
      this.MoveToAxisHome(Axis.EjectorZ);

      this.MoveAxisToPosition(Axis.EjectorX, RobotState.RobotConstants.SafePositionX, 0);

      // The result reports only whether ChangeToSlowSpeedsIfNeeded returned any entries, not
      // whether the tip was actually dropped.
      if (ejectorAndTiltSpeeds.Count > 0)
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Sets the P VOL speed between minimum and maximum speed
    /// </summary>
    /// <param name="µlPerSec">The microliter per sec.</param>
    /// <param name="usedPercentage"> Percentage used for Push Out Volume.</param>
    [Tag("ServiceCall")]
    public void SetPVolSpeed(double µlPerSec, double usedPercentage)
    {
      // A repeated request with the same stored rate and percentage only logs a message; no
      // parameters are sent to the axis.
      if (RobotState.CurrentSpeeds[Axis.TipHeadP] == AxisSpeed.PVol && RobotState.VolumePerSec == µlPerSec && RobotState.PercentFactor == usedPercentage)
      {
        MonitoringManager.Log(Ralsatra.ApplicationFramework.Foundation.Logging.RalsatraLogLevel.Debug, CoreEngineLogCategory.PEX, new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(LogMessages.MessageKeys.RobotControl_PSpeedAlreadySet, µlPerSec, usedPercentage));

        return;
      }

      // The rate is scaled by the percentage; for example, 200 µl/s at 50 gives 100 µl/s.
      µlPerSec = µlPerSec * usedPercentage / 100;

      // Clamps the rate into the band from SpeedPULPerSecondSlowest to SpeedPULPerSecondFastest,
      // both multiplied by HeadPAxisSpeedFactor.
      if (µlPerSec < RobotState.RobotConstants.SpeedPULPerSecondSlowest * RobotState.RobotConstants.HeadPAxisSpeedFactor)
      {
        µlPerSec = RobotState.RobotConstants.SpeedPULPerSecondSlowest * RobotState.RobotConstants.HeadPAxisSpeedFactor;
      }

      if (µlPerSec > RobotState.RobotConstants.SpeedPULPerSecondFastest * RobotState.RobotConstants.HeadPAxisSpeedFactor)
      {
        µlPerSec = RobotState.RobotConstants.SpeedPULPerSecondFastest * RobotState.RobotConstants.HeadPAxisSpeedFactor;
      }

      // Dividing by the factor brings the rate back into the constants' own units, and
      // Convert.ToInt32 rounds to the nearest value with ties to even; with a factor of 2, 100
      // becomes 50.
      int µlPerSecRoboterNormalized = Convert.ToInt32(µlPerSec / RobotState.RobotConstants.HeadPAxisSpeedFactor);

      int maxStepPeriod;
      int minStepPeriod;
      if (this.MonitoringManager.Instrument.InstrumentType == InstrumentType.TalriTro)
      {
        // The normalized rate's position in the PUL range is mapped linearly from
        // SpeedPSSMinSlowest to SpeedPSSMaxFastest. For example, with a PUL range of 10 to 110, a
        // rate of 60, MinSlowest 1000 and MaxFastest 200, the result is 1000 + 50 × -800 / 100 =
        // 600.
        maxStepPeriod = Convert.ToInt32(RobotState.RobotConstants.SpeedPSSMinSlowest + (µlPerSecRoboterNormalized - RobotState.RobotConstants.SpeedPULPerSecondSlowest) * (RobotState.RobotConstants.SpeedPSSMaxFastest - RobotState.RobotConstants.SpeedPSSMinSlowest) / (RobotState.RobotConstants.SpeedPULPerSecondFastest - RobotState.RobotConstants.SpeedPULPerSecondSlowest));
        // In integer arithmetic the product is formed before the division, so the fraction of the
        // range is not truncated to zero.
        minStepPeriod = RobotState.RobotConstants.SpeedPSSMaxSlowest + (maxStepPeriod - RobotState.RobotConstants.SpeedPSSMinSlowest) * (RobotState.RobotConstants.SpeedPSSMinFastest - RobotState.RobotConstants.SpeedPSSMaxSlowest) / (RobotState.RobotConstants.SpeedPSSMaxFastest - RobotState.RobotConstants.SpeedPSSMinSlowest);
      }
      else
      {
        // Here the min period is interpolated first, from SpeedPSSMinSlowest to
        // SpeedPSSMinFastest. With a PUL range of 10 to 110, a rate of 60, MinSlowest 1000 and
        // MinFastest 200, the fraction is 0.5 and the min period is 600.
        double stepPeriodMinNumer = (µlPerSecRoboterNormalized - RobotState.RobotConstants.SpeedPULPerSecondSlowest) * (RobotState.RobotConstants.SpeedPSSMinFastest - RobotState.RobotConstants.SpeedPSSMinSlowest);
        double stepPeriodMinDenom = RobotState.RobotConstants.SpeedPULPerSecondFastest - RobotState.RobotConstants.SpeedPULPerSecondSlowest;

        minStepPeriod = Convert.ToInt32(RobotState.RobotConstants.SpeedPSSMinSlowest + (stepPeriodMinNumer / stepPeriodMinDenom));

        // The slowest limit may be larger or smaller than the fastest one, so these clamps use
        // the lower and the higher of the two limits.
        if (minStepPeriod < Math.Min(RobotState.RobotConstants.SpeedPSSMinSlowest, RobotState.RobotConstants.SpeedPSSMinFastest))
        {
          minStepPeriod = Math.Min(RobotState.RobotConstants.SpeedPSSMinSlowest, RobotState.RobotConstants.SpeedPSSMinFastest);
        }
        else if (minStepPeriod > Math.Max(RobotState.RobotConstants.SpeedPSSMinSlowest, RobotState.RobotConstants.SpeedPSSMinFastest))
        {
          minStepPeriod = Math.Max(RobotState.RobotConstants.SpeedPSSMinSlowest, RobotState.RobotConstants.SpeedPSSMinFastest);
        }

        // The max period takes the same fraction that the min period reached in its own range.
        // Continuing the example with MaxSlowest 1500 and MaxFastest 300, (600 - 1000) / (200 -
        // 1000) = 0.5 gives 1500 - 600 = 900. If the two min limits are equal, this is 0/0, and
        // Convert.ToInt32 throws on the resulting NaN.
        double stepPeriodMaxNumer = minStepPeriod - RobotState.RobotConstants.SpeedPSSMinSlowest;
        double stepPeriodMaxDenom = RobotState.RobotConstants.SpeedPSSMinFastest - RobotState.RobotConstants.SpeedPSSMinSlowest;
        double stepPeriodMaxRange = RobotState.RobotConstants.SpeedPSSMaxFastest - RobotState.RobotConstants.SpeedPSSMaxSlowest;

        maxStepPeriod = Convert.ToInt32(RobotState.RobotConstants.SpeedPSSMaxSlowest + (stepPeriodMaxNumer / stepPeriodMaxDenom * stepPeriodMaxRange));

        if (maxStepPeriod < Math.Min(RobotState.RobotConstants.SpeedPSSMaxSlowest, RobotState.RobotConstants.SpeedPSSMaxFastest))
        {
          maxStepPeriod = Math.Min(RobotState.RobotConstants.SpeedPSSMaxSlowest, RobotState.RobotConstants.SpeedPSSMaxFastest);
        }
        else if (maxStepPeriod > Math.Max(RobotState.RobotConstants.SpeedPSSMaxSlowest, RobotState.RobotConstants.SpeedPSSMaxFastest))
        {
          maxStepPeriod = Math.Max(RobotState.RobotConstants.SpeedPSSMaxSlowest, RobotState.RobotConstants.SpeedPSSMaxFastest);
        }
      }

      // Inertia and ramp factor come from the Fast speed profile of the P axis, and Convert.ToByte
      // throws if either value falls outside 0 to 255.
      int inertiaTime = Convert.ToByte(RobotState.RobotConstants.SpeedFast[Axis.TipHeadP].InertiaTime);
      int rampFactor = Convert.ToByte(RobotState.RobotConstants.SpeedFast[Axis.TipHeadP].SpeedFactor);

      MonitoringManager.Log(Ralsatra.ApplicationFramework.Foundation.Logging.RalsatraLogLevel.Information, CoreEngineLogCategory.PEX, new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(LogMessages.MessageKeys.RobotControl_SetVolSpeed_Parameters, minStepPeriod, maxStepPeriod, inertiaTime, rampFactor));
      // The inertia setting is sent before the step periods, delay ramp and holding power.
      this.SetInertiaTime(Axis.TipHeadP, inertiaTime, rampFactor);
      this.SerialCommunication.SendParameters(Axis.TipHeadP, minStepPeriod, maxStepPeriod, RobotState.SlaveAxisParameters[Axis.TipHeadP].DelayRamp, RobotState.SlaveAxisParameters[Axis.TipHeadP].HoldingPower);

      // These cached values feed the early-return check above; VolumePerSec stores the scaled and
      // clamped rate, while PercentFactor stores the percentage as it was passed in.
      RobotState.CurrentSpeeds[Axis.TipHeadP] = AxisSpeed.PVol;
      RobotState.VolumePerSec = µlPerSec;
      RobotState.PercentFactor = usedPercentage;

      // The distance rate stays in user units, not the normalized integer that was used to compute
      // the step periods.
      RobotState.CurrentDistancePerSec[Axis.TipHeadP] = µlPerSec;

      // The step periods are stored in the same order in which SendParameters above received them.
      RobotState.SlaveAxisParameters[Axis.TipHeadP].MinStepPeriod = minStepPeriod;
      RobotState.SlaveAxisParameters[Axis.TipHeadP].MaxStepPeriod = maxStepPeriod;

      // The ramp factor and inertia are cached in the same slave parameters that describe the P
      // axis.
      RobotState.SlaveAxisParameters[Axis.TipHeadP].SpeedFactor = rampFactor;
      RobotState.SlaveAxisParameters[Axis.TipHeadP].InertiaTime = inertiaTime;
    }

    /// <summary>
    /// Stops the COM port watch and the lid check and releases the serial communications.
    /// </summary>
    [Tag("ServiceCall")]
    [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "timerComPortWatch", Justification = "Needed.")]
    public void Dispose()
    {
      // The flag is raised before Join, which blocks until the watch thread has ended; the field
      // is then cleared so a second Dispose skips the join.
      comPortsWatchKilled = true;

      if (this.comPortWatchThread != null)
      {
        this.comPortWatchThread.Join();
        this.comPortWatchThread = null;
      }

      // The lid check is stopped before the serial links are released.
      this.StopLidCheck(false);

      if (this.primarySerialCommunication != null)
      {
        // Each serial link is disposed only when it exists, so a manager with only one link tears
        // down without error.
        this.primarySerialCommunication.Dispose();
      }

      if (this.secondarySerialCommunication != null)
      {
        this.secondarySerialCommunication.Dispose();
      }

      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Enables the axis.
    /// </summary>
    /// <param name="axis">The axis.</param>
    /// <param name="enableStatus">if set to <c>true</c> [enable status].</param>
    [Tag("ServiceCall")]
    public void EnableAxis(GlobalAxis axis, bool enableStatus)
    {
      StepModeChoice stepMode;

      // An axis without a configured step mode falls back to full-step mode.
      if (RobotState.RobotConstants.AxisStepMode.ContainsKey(axis))
      {
        stepMode = RobotState.RobotConstants.AxisStepMode[axis];
      }
      else
      {
        stepMode = StepModeChoice.Full;
      }

      // DeviceMap translates the global axis into the device address, and the boolean is turned
      // into Enable or Disable.
      this.SerialCommunication.EnableAxis(DeviceMap[axis], enableStatus ? EnableChoice.Enable : EnableChoice.Disable, stepMode);
    }

    /// <summary>
    /// Determines whether [is axis at home] [the specified axis].
    /// </summary>
    /// <param name="globalAxis">The global axis.</param>
    /// <param name="optical">if set to <c>true</c> [optical].</param>
    /// <param name="machineState">if set to <c>true</c> [machine state].</param>
    /// <returns>
    ///   <c>true</c> if [is axis at home] [the specified axis]; otherwise, <c>false</c>.
    /// </returns>
    [Tag("ServiceCall")]
    public bool IsAxisAtHome(GlobalAxis globalAxis, out bool optical, out bool machineState)
    {
      // Both out values and the result come straight from GetHome for the device mapped to this
      // axis.
      return this.SerialCommunication.GetHome(DeviceMap[globalAxis], out optical, out machineState);
    }
  }
}
