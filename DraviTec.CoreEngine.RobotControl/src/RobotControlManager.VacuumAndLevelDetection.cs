/*
 * Runs the vacuum pump and the liquid level sensor through SerialCommunication, with shared flags
 * and readings kept in the static RobotState. WaitForVacuum gets a pressure window from
 * CalculatePressureToleranceInterval and polls GetVacuumStatus until the pressure lies in that
 * window, a read fails, a stop is requested or a time limit passes. GetVacuumStatus checks each
 * device reading against RobotState.VacuumOn and RobotState.RequestedPressure, and SwitchVacuum
 * sets VacuumOn. SwitchVacuum also clears IsStopVacuumRequested, which WaitForVacuum otherwise
 * treats as an abort. DetectLiquidLevel takes the tube's Z range from GetZLimit and the inventory,
 * probes it repeatedly through DoLevelDetection, and asks the operator through continuation
 * messages when readings are out of range or do not agree.
 */
#define CODE_ANALYSIS
using Unity;

namespace DraviTec.CoreEngine.RobotControl
{
	public partial class RobotControlManager : DraviTec.CoreEngine.Infrastructure.Interfaces.IRobotControlManager, System.IDisposable
	{
		#region Class Members

		#region WriteRequests

		#region Ventilation

		#region WaitForVacuum


		/// <summary>
		/// Control the vaccum pump. waits until target preassure was reached and returns
		/// </summary>
		/// <param name="targetPressure">Target Pressure</param>
		/// <param name="tolerance">Target tolerance; if this is 0, tolerance will be calculated by means of the configuration parameter ToleranceFactor</param>
		/// <param name="timeout">Time out in miliseconds</param>
		/// <returns>true; if target pressure reached
		/// false; if not</returns>
		/// <remarks>This method does expect a simple run (only one job at a time)!</remarks>
		[Microsoft.Practices.Unity.InterceptionExtension.TagAttribute("ServiceCall")]
		public bool WaitForVacuum(double targetPressure, double tolerance, double timeout, out double maxPumpPower, out double minPumpPower)
		{
			// Filled by CalculatePressureToleranceInterval. Both bounds are inclusive in the
			// success test further down.
			double lowerBound;
			double higherBound;

			// Taken before the initial pause, so WaitBeforeFirstCheckPause and every later
			// WaitPause count toward timeout.
			System.DateTime startTime = System.DateTime.Now;

			CalculatePressureToleranceInterval(targetPressure, tolerance, out lowerBound, out higherBound);

			// In simulation the pauses are skipped, so the loop polls without delay.
			if (!DraviTec.CoreEngine.Infrastructure.RobotState.IsSimulation)
			{
				MonitoringManager.Log(Ralsatra.ApplicationFramework.Foundation.Logging.RalsatraLogLevel.Info, DraviTec.Common.ObjectModel.DataModel.Monitoring.CoreEngineLogCategory.AppLogic,
									  new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(Resources.LogMessages.MessageKeys.Vacuum_WaitBeforeFirstCheckPause,
																										  DraviTec.CoreEngine.Infrastructure.RobotState.RobotConstants.Vacuum.WaitBeforeFirstCheckPause));

				// Blocks the calling thread. Stop requests raised during this pause are seen only
				// after it ends.
				System.Threading.Thread.Sleep(DraviTec.CoreEngine.Infrastructure.RobotState.RobotConstants.Vacuum.WaitBeforeFirstCheckPause);
			}

			// The lid-open check stays off for the whole wait. Every return path, every break and
			// every stop request restores it from GetIsEnableLidOpenCheck, but any other exception
			// thrown from the loop leaves it off.
			DraviTec.CoreEngine.Infrastructure.RobotState.EnableLidOpenCheck = false;

			// The extremes start inverted, so the first reading between 0 and 100 replaces both of
			// them.
			maxPumpPower = 0;
			minPumpPower = 100;

			// This check throws only for a nonzero target. The first loop pass tests the same flag
			// for any target.
			if (DraviTec.CoreEngine.Infrastructure.RobotState.IsStopVacuumRequested && targetPressure != 0)
			{
				// Restored before throwing so the caller gets the lid-open check back even on a
				// user stop.
				DraviTec.CoreEngine.Infrastructure.RobotState.EnableLidOpenCheck = DraviTec.CoreEngine.Infrastructure.RobotState.GetIsEnableLidOpenCheck();
				throw new DraviTec.CoreEngine.Infrastructure.Exceptions.UserStoppedVacuumException();
			}

			bool vacuumReached;

			// Every pass reads the status once. It then ends on success, a failed read, timeout or
			// TimeoutMinutes, or pauses WaitPause and polls again.
			while (true)
			{
				// A stop of the whole test also aborts the wait with the same
				// UserStoppedVacuumException.
				if (DraviTec.CoreEngine.Infrastructure.RobotState.IsStopVacuumRequested || DraviTec.CoreEngine.Infrastructure.RobotState.IsStopTestRequested)
				{
					DraviTec.CoreEngine.Infrastructure.RobotState.EnableLidOpenCheck = DraviTec.CoreEngine.Infrastructure.RobotState.GetIsEnableLidOpenCheck();
					throw new DraviTec.CoreEngine.Infrastructure.Exceptions.UserStoppedVacuumException();
				}

				double setPressure;
				double monitoredPressure;
				double pumpPower;
				bool pumpState;
				bool valveState;
				bool bottleState;
				bool vacuumStatus;

				// The returned flag is the serial read result of GetVacuumStatus, not a pressure
				// comparison. The pressure check follows below.
				vacuumReached = GetVacuumStatus(out setPressure, out monitoredPressure, out pumpPower, out pumpState, out valveState, out vacuumStatus, out bottleState);

				if (maxPumpPower < pumpPower)
				{
					maxPumpPower = pumpPower;
				}

				if (minPumpPower > pumpPower)
				{
					minPumpPower = pumpPower;
				}

				// Published on every pass, so other code sees the latest pressure even when the
				// wait then fails.
				DraviTec.CoreEngine.Infrastructure.RobotState.CurrentPressure = monitoredPressure;

				// Example: target 500 with tolerance 20 gives the window 480..520. A reading of
				// 480 or 520 succeeds, and 479 does not.
				if (vacuumReached && monitoredPressure <= higherBound && monitoredPressure >= lowerBound)
				{
					if (!DraviTec.CoreEngine.Infrastructure.RobotState.IsSimulation)
					{
						MonitoringManager.Log(Ralsatra.ApplicationFramework.Foundation.Logging.RalsatraLogLevel.Info, DraviTec.Common.ObjectModel.DataModel.Monitoring.CoreEngineLogCategory.AppLogic,
											  new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(Resources.LogMessages.MessageKeys.Vacuum_WaitPauseAfterSuccess,
																												  DraviTec.CoreEngine.Infrastructure.RobotState.RobotConstants.Vacuum.WaitPause));

						// The extra WaitPause after success happens before the lid check is
						// restored.
						System.Threading.Thread.Sleep(DraviTec.CoreEngine.Infrastructure.RobotState.RobotConstants.Vacuum.WaitPause);
					}

					// Leaves the loop with vacuumReached true. The common exit below restores the
					// lid check and returns it.
					break;
				}

				// A failed serial read ends the wait at once. GetVacuumStatus retries only
				// inconsistent readings, not failed ones.
				if (!vacuumReached)
				{
					DraviTec.CoreEngine.Infrastructure.RobotState.EnableLidOpenCheck = DraviTec.CoreEngine.Infrastructure.RobotState.GetIsEnableLidOpenCheck();
					return false;
				}

				System.DateTime now = System.DateTime.Now;

				System.TimeSpan elapsed = now - startTime;

				// timeout is in milliseconds and is checked after the status read. A success on
				// the same pass wins over the timeout.
				if (elapsed.TotalMilliseconds > timeout)
				{
					MonitoringManager.Log(Ralsatra.ApplicationFramework.Foundation.Logging.RalsatraLogLevel.Error, DraviTec.Common.ObjectModel.DataModel.Monitoring.CoreEngineLogCategory.AppLogic,
										  new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(Resources.ErrorMessages.MessageKeys.RobotControl_WaitForVacuum_TimeOut));

					DraviTec.CoreEngine.Infrastructure.RobotState.EnableLidOpenCheck = DraviTec.CoreEngine.Infrastructure.RobotState.GetIsEnableLidOpenCheck();
					return false;
				}

				if (!DraviTec.CoreEngine.Infrastructure.RobotState.IsSimulation)
				{
					MonitoringManager.Log(Ralsatra.ApplicationFramework.Foundation.Logging.RalsatraLogLevel.Info, DraviTec.Common.ObjectModel.DataModel.Monitoring.CoreEngineLogCategory.AppLogic,
										  new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(Resources.LogMessages.MessageKeys.Vacuum_WaitPauseWhileWaiting, DraviTec.CoreEngine.Infrastructure.RobotState.RobotConstants.Vacuum.WaitPause));
					System.Threading.Thread.Sleep(DraviTec.CoreEngine.Infrastructure.RobotState.RobotConstants.Vacuum.WaitPause);
				}

				if (!(monitoredPressure > higherBound) && !(monitoredPressure < lowerBound) && DraviTec.CoreEngine.Infrastructure.RobotState.IsStopVacuumRequested && targetPressure != 0)
				{
					break;
				}

				// TimeoutMinutes in milliseconds is a second, configuration-wide limit besides the
				// timeout argument. Breaking here returns the last GetVacuumStatus result, not the
				// pressure check.
				if (!((System.DateTime.Now - startTime).TotalMilliseconds < DraviTec.CoreEngine.Infrastructure.RobotState.RobotConstants.Vacuum.TimeoutMinutes * SystemConstants.SecondsInMinute * SystemConstants.MillisecondsInSecond))
				{
					break;
				}
			}

			// Common exit for both breaks. Early returns and throws restore the flag themselves.
			DraviTec.CoreEngine.Infrastructure.RobotState.EnableLidOpenCheck = DraviTec.CoreEngine.Infrastructure.RobotState.GetIsEnableLidOpenCheck();

			return vacuumReached;
		}


		/// <summary>
		/// Calculates the pressure tolerance interval, including the target pressure.
		/// </summary>
		/// <param name="targetPressure">The target pressure.</param>
		/// <param name="tolerance">The tolerance.</param>
		/// <param name="lowerBound">The lower bound.</param>
		/// <param name="higherBound">The higher bound.</param>
		[Microsoft.Practices.Unity.InterceptionExtension.TagAttribute("ServiceCall")]
		private void CalculatePressureToleranceInterval(double targetPressure, double tolerance, out double lowerBound, out double higherBound)
		{
			// Zero or negative targets skip both branches and use the fixed window 0..2.
			if (targetPressure > 0)
			{
				// With no tolerance the window is lopsided: it goes down by ToleranceFactor of the
				// target and up by a flat 100. Example: target 500 with a factor of 0.1 gives
				// 450..600.
				if (tolerance == 0)
				{
					// tolerance was not specified
					higherBound = targetPressure + 100;
					lowerBound = targetPressure * (1 - DraviTec.CoreEngine.Infrastructure.RobotState.RobotConstants.Vacuum.ToleranceFactor);
					return;
				}

				// Symmetric window. Example: target 500 with tolerance 20 gives 480..520.
				higherBound = targetPressure + tolerance;
				lowerBound = targetPressure - tolerance;
				return;
			}

			// Used for targets of 0 or below, whatever tolerance is given.
			higherBound = 2;
			lowerBound = 0;
		}

		#endregion

		/// <summary>
		/// Gets the state of the vacuum.
		/// </summary>
		/// <param name="setPressure">The set pressure.</param>
		/// <param name="monitoredPressure">The monitored pressure.</param>
		/// <param name="pumpPowerPercent">The pump power percent.</param>
		/// <param name="pumpState">State of the pump.</param>
		/// <param name="valveState">State of the valve.</param>
		/// <param name="vacuumStatus">The vacuum status.</param>
		/// <param name="bottleState">State of the bottle.</param>
		[Microsoft.Practices.Unity.InterceptionExtension.TagAttribute("ServiceCall")]
		public bool GetVacuumStatus(out double setPressure, out double monitoredPressure, out double pumpPowerPercent, out bool pumpState, out bool valveState, out bool vacuumStatus, out bool bottleState)
		{
			// Raw pump power from the device, scaled to percent below.
			byte pumpPower;
			bool statusConsistent;
			bool result;

			// Every out value gets a default, so the method returns false with zeros if
			// StateReadAttempts is 0 and the loop never runs.
			pumpPower = 0;
			statusConsistent = false;
			result = false;
			setPressure = 0;
			monitoredPressure = 0;
			pumpPowerPercent = 0;
			pumpState = false;
			valveState = false;
			bottleState = false;
			vacuumStatus = false;

			// Re-reads up to StateReadAttempts times until the reading agrees with RobotState. The
			// out values and result come from the last attempt made.
			for (int attempt = 0; attempt < DraviTec.CoreEngine.Infrastructure.RobotState.RobotConstants.Vacuum.StateReadAttempts; attempt++)
			{
				result = this.SerialCommunication.GetVacuumStatus(globalAxisMap[DraviTec.CoreEngine.Infrastructure.GlobalAxis.Vacuum], out setPressure,
															 out monitoredPressure, out pumpState, out valveState, out vacuumStatus, out bottleState, out pumpPower);

				// The raw value is scaled by 127 to full scale and rounded with Math.Round's
				// default banker's rounding. Example: raw 64 gives 6400/127 = 50.39, reported as
				// 50.
				pumpPowerPercent = System.Math.Round((pumpPower * 100.0) / 127);

				// A reading is consistent when the pump state matches VacuumOn (or no pressure is
				// requested) and the device set pressure is within 2 of RequestedPressure.
				// Example: requested 500 accepts a set pressure of 498 but not 497.
				statusConsistent = (pumpState == DraviTec.CoreEngine.Infrastructure.RobotState.VacuumOn || DraviTec.CoreEngine.Infrastructure.RobotState.RequestedPressure == 0)
					&& System.Math.Abs(setPressure - DraviTec.CoreEngine.Infrastructure.RobotState.RequestedPressure) <= 2;

				MonitoringManager.Log(Ralsatra.ApplicationFramework.Foundation.Logging.RalsatraLogLevel.Debug, DraviTec.Common.ObjectModel.DataModel.Monitoring.CoreEngineLogCategory.Troubleshooting, new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(Resources.LogMessages.MessageKeys.VacuumStatus_Information, setPressure,
																																		 monitoredPressure, pumpState, valveState, bottleState, pumpPower, vacuumStatus));

				if (statusConsistent)
				{
					break;
				}
			}

			// After all attempts are used up, an inconsistent state is only logged. result is
			// still returned, so callers can get true.
			if (!statusConsistent)
			{
				MonitoringManager.Log(Ralsatra.ApplicationFramework.Foundation.Logging.RalsatraLogLevel.Warn, DraviTec.Common.ObjectModel.DataModel.Monitoring.CoreEngineLogCategory.Troubleshooting,
									  new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(Resources.LogMessages.MessageKeys.VacuumStatus_WarningInformation, setPressure, DraviTec.CoreEngine.Infrastructure.RobotState.RequestedPressure, pumpState));
			}
			else
			{
				// These defaults stay in place when the pinch or carriage state matches none of
				// the cases below.
				DraviTec.Common.ObjectModel.PositionType pinchPositionType = DraviTec.Common.ObjectModel.PositionType.RC;
				DraviTec.Common.ObjectModel.PositionType carriagePositionType = DraviTec.Common.ObjectModel.PositionType.PreAnchor;

				// Pinch mapping: Closed to PreAnchor, Open to RC, FullyClosed to PostAnchor.
				if (DraviTec.CoreEngine.Infrastructure.RobotState.CurrentPinchPosition == DraviTec.CoreEngine.Infrastructure.PinchValvePosition.Closed)
				{
					pinchPositionType = DraviTec.Common.ObjectModel.PositionType.PreAnchor;
				}
				else if (DraviTec.CoreEngine.Infrastructure.RobotState.CurrentPinchPosition == DraviTec.CoreEngine.Infrastructure.PinchValvePosition.Open)
				{
					pinchPositionType = DraviTec.Common.ObjectModel.PositionType.RC;
				}
				else if (DraviTec.CoreEngine.Infrastructure.RobotState.CurrentPinchPosition == DraviTec.CoreEngine.Infrastructure.PinchValvePosition.FullyClosed)
				{
					pinchPositionType = DraviTec.Common.ObjectModel.PositionType.PostAnchor;
				}

				// Carriage mapping: Moved to PreAnchor, Locked to PostAnchor, anything else stays
				// PreAnchor.
				if (DraviTec.CoreEngine.Infrastructure.RobotState.CarriagesPosition == DraviTec.CoreEngine.Infrastructure.CarriagePosition.Moved)
				{
					carriagePositionType = DraviTec.Common.ObjectModel.PositionType.PreAnchor;
				}
				else if (DraviTec.CoreEngine.Infrastructure.RobotState.CarriagesPosition == DraviTec.CoreEngine.Infrastructure.CarriagePosition.Locked)
				{
					carriagePositionType = DraviTec.Common.ObjectModel.PositionType.PostAnchor;
				}

				// Troubleshooting values are reported only for consistent readings.
				MonitoringManager.ReportTroubleshootingTestsValues(monitoredPressure, setPressure, pumpPowerPercent, pumpState, pinchPositionType, carriagePositionType);
			}

			// Logged on every call, after the warning or report, with the values of the last
			// attempt.
			MonitoringManager.Log(Ralsatra.ApplicationFramework.Foundation.Logging.RalsatraLogLevel.Info, DraviTec.Common.ObjectModel.DataModel.Monitoring.CoreEngineLogCategory.Troubleshooting,
								  new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(Resources.LogMessages.MessageKeys.VacuumStatus_Information, setPressure,
																									  monitoredPressure, pumpState, valveState, bottleState, pumpPower, vacuumStatus));

			return result;
		}

		/// <summary>
		/// Switches the vacuum[pump and valve] on or off. A stop of the vacuum (IsStopVacuumRequested)
		/// holds until then: the vacuum waits that follow a switch run again.
		/// </summary>
		/// <param name="switchOn">if set to <c>true</c> switches vacuum on, otherwise off.</param>
		/// <param name="targetPressure">The target pressure.</param>
		/// <param name="flowValvePositionOpen">if set to <c>true</c> flow valve will be open.</param>
		/// <returns>
		/// Returns whether or not the Vacuum switch was successful.
		/// </returns>
		[Microsoft.Practices.Unity.InterceptionExtension.TagAttribute("ServiceCall")]
		public bool SwitchVacuum(bool switchOn, double targetPressure, bool flowValvePositionOpen)
		{
			// Cleared before the command, so a stop raised for an earlier wait does not abort the
			// waits after this switch.
			DraviTec.CoreEngine.Infrastructure.RobotState.IsStopVacuumRequested = false;
			bool result = SerialCommunication.Vacuum(globalAxisMap[DraviTec.CoreEngine.Infrastructure.GlobalAxis.Vacuum], switchOn, targetPressure, flowValvePositionOpen);

			// Recorded whether or not the command succeeded. GetVacuumStatus compares the pump
			// state against this value.
			DraviTec.CoreEngine.Infrastructure.RobotState.VacuumOn = switchOn;

			return result;
		}

		#endregion

		#region Robot

		/// <summary>
		/// Moves the pinch valve to a given closing position.
		/// </summary>
		/// <param name="targetPosition">The target position.</param>
		[Microsoft.Practices.Unity.InterceptionExtension.TagAttribute("ServiceCall")]
		public void MovePinchValveToPosition(DraviTec.CoreEngine.Infrastructure.PinchValvePosition targetPosition)
		{
			// Without a configured pinch axis the call does nothing and raises no error.
			if (!globalAxisMap.ContainsKey(DraviTec.CoreEngine.Infrastructure.GlobalAxis.PinchValve))
			{
				return;
			}

			// Compared only against the stored RobotState position, not read from the hardware.
			if (DraviTec.CoreEngine.Infrastructure.RobotState.CurrentPinchPosition == targetPosition)
				return;

			// Open is reached by homing the pinch axis. Every other position goes through
			// GoPinchPosition.
			if (targetPosition == DraviTec.CoreEngine.Infrastructure.PinchValvePosition.Open)
			{
				SerialCommunication.HomeAxis(globalAxisMap[DraviTec.CoreEngine.Infrastructure.GlobalAxis.PinchValve], 100, true, 35, false);
				DraviTec.CoreEngine.Infrastructure.RobotState.CurrentPinchPosition = DraviTec.CoreEngine.Infrastructure.PinchValvePosition.Open;
			}
			else
			{
				// If this command throws, CurrentPinchPosition keeps its old value, because the
				// update comes after it.
				SerialCommunication.GoPinchPosition(globalAxisMap[DraviTec.CoreEngine.Infrastructure.GlobalAxis.PinchValve], targetPosition);
			}

			// Stored only after the command has returned.
			DraviTec.CoreEngine.Infrastructure.RobotState.CurrentPinchPosition = targetPosition;

		}

		#region LiquidHandling

		#region Level Detection



		/// <summary>
		/// Gets the level sender value.
		/// </summary>
		[Microsoft.Practices.Unity.InterceptionExtension.TagAttribute("ServiceCall")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "tk:Needs solution to solve class coupling.")]
		public double DetectLiquidLevel(DraviTec.CoreEngine.Infrastructure.LevelSensingOptions levelSensingSettings, DraviTec.Common.ObjectModel.Inventory.WellIdentifier wellIdentifier, double levelSensorResetHeightAboveTube)
		{

			// GetZLimit gives the clamped Z of the well bottom, with the tip length offset already
			// added.
			double tubeBottom = GetZLimit(wellIdentifier);

			double extendZ;
			// The unit of work is open only for the GetExtendZ lookup and is disposed right after
			// it.
			using (Ralsatra.ApplicationFramework.Foundation.Data.IUnitOfWork unitOfWork = Container.Resolve<Ralsatra.ApplicationFramework.Foundation.Data.IUnitOfWorkFactory>().Create())
			{
				extendZ = DraviTec.CoreEngine.Infrastructure.RobotState.InventoryManager.GetExtendZ(wellIdentifier);
			}

			DraviTec.Common.ObjectModel.DataModel.Monitoring.StatusMessage continuationMessage;

			// Z grows downward. Example: tubeBottom 120 and extendZ 40 give tubeTop 80. A reset
			// height of 5 then gives levelSensorResetPos 75.
			double tubeTop = tubeBottom - extendZ; // tubeTop is positionZ
			// -1 marks that there is no earlier reading yet. With SuccessiveEqual on, the first
			// reading of a round is normally only stored.
			double detectedLevel = -1;
			int i = 0;
			bool valid = false;
			double levelSensorResetPos = tubeTop - levelSensorResetHeightAboveTube;

			// clamp to the axis origin
			if (levelSensorResetPos < 0) { levelSensorResetPos = 0; }

			MonitoringManager.Log(Ralsatra.ApplicationFramework.Foundation.Logging.RalsatraLogLevel.Debug, DraviTec.Common.ObjectModel.DataModel.Monitoring.CoreEngineLogCategory.Troubleshooting,
								  new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(Resources.LogMessages.MessageKeys.LiquidHandling_DetectLiquidLevel_TubeValues, tubeBottom, extendZ, tubeTop, levelSensorResetPos));

			// Each pass is a round of up to MaxAttempts probes. A round ends by return, throw,
			// valid being set, or the operator choosing to retry.
			while (!valid)
			{
				detectedLevel = -1;
				i = 0;

				while ((i < levelSensingSettings.MaxAttempts) && !valid)
				{
					bool valueValid = false;
					i++;

					// Every probe moves the sensor physically. A bad position read throws right
					// after it.
					double thisLevel = DoLevelDetection(levelSensingSettings, levelSensorResetPos, tubeBottom, out valueValid);

					// The tip length offset is taken off here, and GetZLimit added it to
					// tubeBottom.
					thisLevel = thisLevel - DraviTec.CoreEngine.Infrastructure.RobotState.InventoryManager.GetTipLengthOffset(CurrentTip.Capacity);

					MonitoringManager.Log(Ralsatra.ApplicationFramework.Foundation.Logging.RalsatraLogLevel.Debug, DraviTec.Common.ObjectModel.DataModel.Monitoring.CoreEngineLogCategory.Troubleshooting,
										  new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(Resources.LogMessages.MessageKeys.LiquidHandling_DetectLiquidLevel_DetectedLevel, i, thisLevel));

					// An invalid axis read ends detection with an exception. No operator prompt is
					// shown.
					if (!valueValid)
					{
						var affectedProperties = new System.Collections.Generic.List<string>();
						affectedProperties.Add(DraviTec.CoreEngine.Infrastructure.Axis.LiquidLevelSensing.ToString());

						throw new DraviTec.CoreEngine.Infrastructure.Exceptions.InvalidAxisPositionReadingException(
								  new System.Collections.Generic.List<string>(), affectedProperties, new System.Collections.Generic.List<string>());
					}

					// Accepts a reading when it lies within ConsistencyTolerance of the one before
					// it. Example with tolerance 0.5: 100.2 then 100.5 differ by 0.3, so the pair
					// is accepted and the stored earlier value 100.2 is used. With SuccessiveEqual
					// off, every reading is accepted.
					if ((System.Math.Abs(detectedLevel - thisLevel) <= levelSensingSettings.ConsistencyTolerance) || (!levelSensingSettings.SuccessiveEqual))
					{
						// Z grows downward, so tubeTop is numerically smaller than tubeBottom. A
						// level counts as inside the tube when tubeTop <= level < tubeBottom. The
						// compared value is the stored earlier reading, or thisLevel when
						// SuccessiveEqual is off.
						if (!levelSensingSettings.SuccessiveEqual)
						{
							detectedLevel = thisLevel;
						}
						// Inside the tube: the level is stored for the well and returned without
						// moving the sensor back up.
						if ((detectedLevel >= tubeTop) && (detectedLevel < tubeBottom))
						{
							// Liquid is found exactly where expected. let's finish the job:
							double consistentLevelCache = detectedLevel;
							MonitoringManager.Log(Ralsatra.ApplicationFramework.Foundation.Logging.RalsatraLogLevel.Info, DraviTec.Common.ObjectModel.DataModel.Monitoring.CoreEngineLogCategory.Troubleshooting,
												  new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(Resources.LogMessages.MessageKeys.LiquidHandling_DetectLiquidLevel_Success, consistentLevelCache, DraviTec.CoreEngine.Infrastructure.RobotState.InventoryManager.GetTipLengthOffset(CurrentTip.Capacity)));

							DraviTec.CoreEngine.Infrastructure.RobotState.RuntimeInventoryManager.UpdateLiquidLevel(consistentLevelCache, wellIdentifier);

							// Don't assess the liquid level any more
							return consistentLevelCache;

						}
						else if (detectedLevel < tubeTop)
						{
							// Liquid is above the expected height
							var affectedPropertiesForLevelDetection = new System.Collections.Generic.List<string>();
							affectedPropertiesForLevelDetection.Add(wellIdentifier.PositionLabel);
							affectedPropertiesForLevelDetection.Add(wellIdentifier.SocketName);

							DraviTec.CoreEngine.Infrastructure.Exceptions.LiquidLevelAboveTubeException liquidLevelTooHighException = new DraviTec.CoreEngine.Infrastructure.Exceptions.LiquidLevelAboveTubeException();

							// The stopwatch is paused while the operator answers, so the wait for
							// a reply is not counted.
							DraviTec.CoreEngine.Infrastructure.CoreEngineStopwatch.Stopwatch.Stop();
							continuationMessage = MonitoringManager.ReportContinuationMessage(liquidLevelTooHighException.GetStatusMessage(null, affectedPropertiesForLevelDetection, null), DraviTec.Common.ObjectModel.DataModel.Monitoring.CoreEngineLogCategory.Troubleshooting);
							DraviTec.CoreEngine.Infrastructure.CoreEngineStopwatch.Stopwatch.Start();

							// The liquid is marked Returned and a notification added even on
							// retry. Resetting i and detectedLevel gives the round its full
							// MaxAttempts again.
							if (continuationMessage.SelectedOption is DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption.RetryOption)
							{
								// Reset variables in order to consider the retry as if it's the first attempt
								DraviTec.Common.ObjectModel.Worktable.Liquid liquid = DraviTec.CoreEngine.Infrastructure.RobotState.InventoryManager.GetLiquidContainerFromWellIdentifier(wellIdentifier).Liquid;
								liquid.State = DraviTec.CoreEngine.Infrastructure.Utility.LiquidStateHelper.UpdateLiquidState(DraviTec.Common.ObjectModel.LiquidState.Returned, liquid.State);
								liquid.NotificationList.Add(new DraviTec.Common.ObjectModel.Notification(
														  new DraviTec.Common.ObjectModel.ExceptionForLiquid() { Exception = liquidLevelTooHighException.GetType().Name, LiquidId = liquid.LiquidID, AffectedWell = wellIdentifier }, continuationMessage));
								i = 0;
								detectedLevel = -1;
							}
							else if (continuationMessage.SelectedOption is DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption.IgnoreOption)
							{
								// User decided to ignore continue process at current position
								DraviTec.Common.ObjectModel.Worktable.Liquid liquid = DraviTec.CoreEngine.Infrastructure.RobotState.InventoryManager.GetLiquidContainerFromWellIdentifier(wellIdentifier).Liquid;
								liquid.State = DraviTec.CoreEngine.Infrastructure.Utility.LiquidStateHelper.UpdateLiquidState(DraviTec.Common.ObjectModel.LiquidState.Returned, liquid.State);
								liquid.NotificationList.Add(new DraviTec.Common.ObjectModel.Notification(
														  new DraviTec.Common.ObjectModel.ExceptionForLiquid() { Exception = liquidLevelTooHighException.GetType().Name, LiquidId = liquid.LiquidID, AffectedWell = wellIdentifier }, continuationMessage));
								valid = true;
							}
							else
							{
								// User pushed 'done' we should abort the current daily run
								DraviTec.Common.ObjectModel.Worktable.Liquid liquid = DraviTec.CoreEngine.Infrastructure.RobotState.InventoryManager.GetLiquidContainerFromWellIdentifier(wellIdentifier).Liquid;
								liquid.State = DraviTec.CoreEngine.Infrastructure.Utility.LiquidStateHelper.UpdateLiquidState(DraviTec.Common.ObjectModel.LiquidState.Returned, liquid.State);
								liquid.NotificationList.Add(new DraviTec.Common.ObjectModel.Notification(
														  new DraviTec.Common.ObjectModel.ExceptionForLiquid() { Exception = liquidLevelTooHighException.GetType().Name, LiquidId = liquid.LiquidID, AffectedWell = wellIdentifier }, continuationMessage));
								throw new DraviTec.CoreEngine.Infrastructure.Exceptions.UserStoppedRunException();
							}
						}
						else
						{
							var affectedPropertiesForLevelDetection = new System.Collections.Generic.List<string>();
							affectedPropertiesForLevelDetection.Add(wellIdentifier.PositionLabel);
							affectedPropertiesForLevelDetection.Add(wellIdentifier.SocketName);

							// At or below the bottom, tubeBottom is returned at once. No prompt is
							// shown and the sensor is not moved back up.
							MonitoringManager.Log(Ralsatra.ApplicationFramework.Foundation.Logging.RalsatraLogLevel.Debug, DraviTec.Common.ObjectModel.DataModel.Monitoring.CoreEngineLogCategory.Troubleshooting,
							                      new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(Resources.LogMessages.MessageKeys.LiquidHandling_DetectLiquidLevel_TooLow));

							// Liquid is found below expectation, but we case about that afterwards...
							return tubeBottom;
						}

					}
					else
					{
						// A pair that disagrees keeps only the newest reading, so each probe is
						// compared with the one just before it.
						detectedLevel = thisLevel;
					}

				} // end of max attempt

				// With AutoRecovery, a round without an agreeing pair ends quietly. The sensor
				// goes back to the reset position and tubeBottom is returned as the worst case.
				// With MaxAttempts 0 this happens at once.
				if (levelSensingSettings.AutoRecovery)
				{
					valid = true;
				}
				else if (!valid)
				{
					var affectedPropertiesForLevelDetection = new System.Collections.Generic.List<string>();
					affectedPropertiesForLevelDetection.Add(wellIdentifier.PositionLabel);
					affectedPropertiesForLevelDetection.Add(wellIdentifier.SocketName);

					DraviTec.CoreEngine.Infrastructure.Exceptions.InconsistentLiquidLevelException inconsistentLevelException = new DraviTec.CoreEngine.Infrastructure.Exceptions.InconsistentLiquidLevelException(null,
							affectedPropertiesForLevelDetection, null);

					DraviTec.CoreEngine.Infrastructure.CoreEngineStopwatch.Stopwatch.Stop();
					continuationMessage = MonitoringManager.ReportContinuationMessage(inconsistentLevelException.GetStatusMessage(), DraviTec.Common.ObjectModel.DataModel.Monitoring.CoreEngineLogCategory.Troubleshooting);
					DraviTec.CoreEngine.Infrastructure.CoreEngineStopwatch.Stopwatch.Start();

					// The liquid is looked up once here, and every answer marks it Returned and
					// records a notification.
					DraviTec.Common.ObjectModel.Worktable.Liquid liquid = DraviTec.CoreEngine.Infrastructure.RobotState.InventoryManager.GetLiquidContainerFromWellIdentifier(wellIdentifier).Liquid;
					if (continuationMessage.SelectedOption is DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption.RetryOption)
					{
						liquid.State = DraviTec.CoreEngine.Infrastructure.Utility.LiquidStateHelper.UpdateLiquidState(DraviTec.Common.ObjectModel.LiquidState.Returned, liquid.State);
						liquid.NotificationList.Add(new DraviTec.Common.ObjectModel.Notification(
								  new DraviTec.Common.ObjectModel.ExceptionForLiquid() { Exception = inconsistentLevelException.GetType().Name, LiquidId = liquid.LiquidID, AffectedWell = wellIdentifier }, continuationMessage));
					}
					else if (continuationMessage.SelectedOption is DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption.IgnoreOption)
					{
						liquid.State = DraviTec.CoreEngine.Infrastructure.Utility.LiquidStateHelper.UpdateLiquidState(DraviTec.Common.ObjectModel.LiquidState.Returned, liquid.State);
						liquid.NotificationList.Add(new DraviTec.Common.ObjectModel.Notification(
								  new DraviTec.Common.ObjectModel.ExceptionForLiquid() { Exception = inconsistentLevelException.GetType().Name, LiquidId = liquid.LiquidID, AffectedWell = wellIdentifier }, continuationMessage));
						valid = true;
					}
					else
					{
						liquid.State = DraviTec.CoreEngine.Infrastructure.Utility.LiquidStateHelper.UpdateLiquidState(DraviTec.Common.ObjectModel.LiquidState.Returned, liquid.State);
						liquid.NotificationList.Add(new DraviTec.Common.ObjectModel.Notification(
								  new DraviTec.Common.ObjectModel.ExceptionForLiquid() { Exception = inconsistentLevelException.GetType().Name, LiquidId = liquid.LiquidID, AffectedWell = wellIdentifier }, continuationMessage));
						// Ends detection and the run when the operator chooses neither retry nor
						// ignore.
						throw new DraviTec.CoreEngine.Infrastructure.Exceptions.UserStoppedRunException();
					}
				}
			}

			// move LLD up again
			MoveAxisToPosition(DraviTec.CoreEngine.Infrastructure.Axis.LiquidLevelSensing, levelSensorResetPos, 0, true);

			// return worst case
			return tubeBottom;
		}



		/// <summary>
		/// Does a level detection.
		/// </summary>
		/// <param name="levelSenseSettings">The level sense settings.</param>
		/// <param name="levelSensorResetPos">The level sensor reset position (should be slightly above the tube).</param>
		/// <param name="tubeBottom">The tube bottom (z-position).</param>
		/// <param name="isValid">If set to <c>true</c> [is valid].</param>
		[Microsoft.Practices.Unity.InterceptionExtension.TagAttribute("ServiceCall")]
		public double DoLevelDetection(DraviTec.CoreEngine.Infrastructure.LevelSensingOptions levelSenseSettings, double levelSensorResetPos, double tubeBottom, out bool isValid)
		{
			try
			{
				// move up again if configured
				if (levelSenseSettings.ResetAtTubeTop)
				{
					// Without ResetAtTubeTop, each probe starts from wherever the sensor last
					// stopped.
					MoveAxisToPosition(DraviTec.CoreEngine.Infrastructure.Axis.LiquidLevelSensing, levelSensorResetPos, 0, true);
				}

				// Moves down toward tubeBottom until liquid is sensed.
				MoveOnZAxisUntilLiquidDetected(tubeBottom, 0);
			}
			catch (DraviTec.CoreEngine.Infrastructure.Exceptions.InstrumentErrorException ex)
			{
				// Only error id 8 is tolerated, and only when ResetFailsFatal is off. Every other
				// instrument error propagates.
				if (ex.ErrorId != 8 || levelSenseSettings.ResetFailsFatal)
				{
					throw;
				}

				// After the tolerated error the position is still read and returned as the
				// detected level.
				MonitoringManager.Log(Ralsatra.ApplicationFramework.Foundation.Logging.RalsatraLogLevel.Error, DraviTec.Common.ObjectModel.DataModel.Monitoring.CoreEngineLogCategory.Troubleshooting,
									  new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(Resources.ErrorMessages.MessageKeys.LiquidHandling_LevelSensor_NonFatalError));
			}
			// The detected level is the sensor axis position after the move. isValid comes from
			// the position read.
			return GetPosition(DraviTec.CoreEngine.Infrastructure.Axis.LiquidLevelSensing, out isValid);
		}


		/// <summary>
		/// Gets the Z movement limit in order to reach the bottom of the well.
		/// </summary>
		/// <param name="wellIdentifier">The well identifier.</param>
		[Microsoft.Practices.Unity.InterceptionExtension.TagAttribute("ServiceCall")]
		public double GetZLimit(DraviTec.Common.ObjectModel.Inventory.WellIdentifier wellIdentifier)
		{
			// Calibrated well height plus the tip length offset, then clamped into the axis range.
			double z = DraviTec.CoreEngine.Infrastructure.RobotState.InventoryManager.GetZHeightCalibration(wellIdentifier);
			z = z + DraviTec.CoreEngine.Infrastructure.RobotState.InventoryManager.GetTipLengthOffset(CurrentTip.Capacity);
			// Negative values clamp to the axis origin.
			if (z < 0)
			{
				z = 0;
			}

			// The upper limit is the LiquidLevelSensing worktable size plus the worktable height
			// offset. Example: calibration 150 and offset 10 give 160, which is cut to 155 if that
			// is the limit.
			if (z > DraviTec.CoreEngine.Infrastructure.RobotState.RobotConstants.WorkTableSize[DraviTec.CoreEngine.Infrastructure.Axis.LiquidLevelSensing] + DraviTec.CoreEngine.Infrastructure.RobotState.InventoryManager.GetWorktableHeightOffset())
			{
				z = DraviTec.CoreEngine.Infrastructure.RobotState.RobotConstants.WorkTableSize[DraviTec.CoreEngine.Infrastructure.Axis.LiquidLevelSensing] + DraviTec.CoreEngine.Infrastructure.RobotState.InventoryManager.GetWorktableHeightOffset();
			}
			return z;
		}

		#endregion

		#endregion

		#endregion

		#endregion

		#endregion
	}
}
