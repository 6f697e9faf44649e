/*
 * Reads the first attached game controller through DirectInput and turns its state into calls to
 * caller-supplied movement delegates. Init stores the seven delegates, opens and acquires the
 * device, and starts a thread-pool timer that calls StartPolling every 500 ms. Each poll maps at
 * most one axis extreme or button press to one delegate, in a fixed priority order. Dispose stops
 * the timer, waiting up to one poll period for running callbacks, then releases the device. In
 * design mode nothing is opened or polled.
 */
using Microsoft.Practices.Composite.Events;
using Microsoft.DirectX.DirectInput;
using DraviTec.CoreApp.Infrastructure;
using Ralsatra.ApplicationFramework.Foundation.Composite.Services;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Windows;
using System.Windows.Interop;

namespace DraviTec.CoreApp.CommonDialogs.Services
{
    public class JoystickMovementService : ServiceBase, IJoystickMovementService, IDisposable
    {
        /// <summary>
        /// Serves both as the poll period and as the longest wait for callbacks during disposal.
        /// </summary>
        private const int TimerThreadBlockTimeInMilliSeconds = 500;

        private readonly int joystickDataPollTimeInMilliSeconds;

        private bool isDisposed;

        /// <summary>
        /// Set when disposal starts, so DisposeTimer runs its shutdown only once; Init clears it
        /// after starting a new timer.
        /// </summary>
        private bool isStoppingTimerAndDevice;

        /// <summary>
        /// Null when no controller was found or Init has not run; the timer is created only when
        /// this is set.
        /// </summary>
        private Device joyDevice;

        private Move moveToRight;
        private Move moveToLeft;
        private Move moveDownForY;
        private Move moveDownForZ;
        private Move moveUpForY;
        private Move moveUpForZ;
        private Move moveToHomePositionForZ;

        private Timer joystickPollTimer;

        /// <summary>
        /// Initializes a new instance of the JoystickMovementService class.
        /// </summary>
        /// <param name="eventAggregator">Defines event aggregator component dependency.</param>
        /// <param name="logger">Defines logger component dependency.</param>
        public JoystickMovementService(IEventAggregator eventAggregator, IRalsatraLoggerFacade logger)
            : base(eventAggregator, logger)
        {
            this.joystickDataPollTimeInMilliSeconds = JoystickMovementService.TimerThreadBlockTimeInMilliSeconds;
        }

        /// <summary>
        /// Initialize the joystick.
        /// </summary>
        /// <param name="moveToRight">Delegate <see cref="Move"/>  to move to right.</param>
        /// <param name="moveToLeft">Delegate <see cref="Move"/>  to move to left.</param>
        /// <param name="moveDownForY">Delegate <see cref="Move"/> to move down.</param>
        /// <param name="moveDownForZ">Delegate <see cref="Move"/>  to move down.</param>
        /// <param name="moveUpForY">Delegate <see cref="Move"/>  to move up.</param>
        /// <param name="moveUpForZ">Delegate <see cref="Move"/> to move up.</param>
        /// <param name="moveToHomePositionForZ">Delegate <see cref="Move"/>  to move to home position.</param>
        public void Init(Move moveToRight, Move moveToLeft, Move moveDownForY, Move moveDownForZ, Move moveUpForY, Move moveUpForZ, Move moveToHomePositionForZ)
        {
            // In design mode the delegates are not stored and no device or timer is created.
            if (!DesignMode.DesignModeEnabled)
            {
                this.moveToRight = moveToRight;
                this.moveToLeft = moveToLeft;
                this.moveDownForY = moveDownForY;
                this.moveDownForZ = moveDownForZ;
                this.moveUpForY = moveUpForY;
                this.moveUpForZ = moveUpForZ;
                this.moveToHomePositionForZ = moveToHomePositionForZ;

                // Only controllers currently attached are listed, and when several are present
                // only the first is used.
                DeviceList gameControllerList = Manager.GetDevices(
                        DeviceClass.GameControl,
                        EnumDevicesFlags.AttachedOnly);

                if (gameControllerList.Count > 0)
                {
                    // The enumerator starts before the first element, so MoveNext is needed before
                    // Current is read.
                    gameControllerList.MoveNext();

                    var deviceInstance = (DeviceInstance)gameControllerList.Current;
                    this.joyDevice = new Device(deviceInstance.InstanceGuid);
                    // Absolute axis mode makes X, Y and Z report positions rather than changes,
                    // which StartPolling compares against the ends of the range.
                    this.joyDevice.Properties.AxisModeAbsolute = true;
                    // Background, non-exclusive access lets the device be read while the main
                    // window is not in the foreground, and lets other applications share it.
                    this.joyDevice.SetCooperativeLevel(
                        new WindowInteropHelper(Application.Current.MainWindow).Handle,
                        CooperativeLevelFlags.Background | CooperativeLevelFlags.NonExclusive);
                }

                try
                {
                    // Without a device no timer starts and the service stays idle.
                    if (this.joyDevice != null)
                    {
                        this.joyDevice.SetDataFormat(DeviceDataFormat.Joystick);
                        this.joyDevice.Acquire();

                        // The first callback fires after one period and then repeats every period
                        // on a thread-pool thread, so the delegates run off the UI thread.
                        this.joystickPollTimer = new Timer(
                            this.StartPolling, 
                            null, 
                            this.joystickDataPollTimeInMilliSeconds, 
                            this.joystickDataPollTimeInMilliSeconds);
                        
                        this.isStoppingTimerAndDevice = false;
                    }
                }
                catch (UnpluggedException ex)
                {
                    // An unplugged device during setup is logged as an error, and no timer is left
                    // running because the timer is created only after Acquire succeeds.
                    this.Logger.Log(RalsatraLogCategory.Error, ex);
                }
            }
        }

        /// <summary>
        /// Start polling the joystick.
        /// </summary>
        /// <param name="state">State ignored.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Needed.")]
        private void StartPolling(object state)
        {
            if (DesignMode.DesignModeEnabled)
            {
                return;
            }
            try
            {
                // Poll refreshes the device data before the state snapshot is read.
                this.joyDevice.Poll();
                JoystickState jcData = this.joyDevice.CurrentJoystickState;
                byte[] button = jcData.GetButtons();

                // Checks run in a fixed order and only the first match fires, so each poll
                // triggers at most one move: X extremes, then Y, then Z, then buttons 0, 1 and 6.
                // For example, X at 65535 with button 6 pressed calls only moveToRight. Only exact
                // end values count, so a partly deflected stick does nothing.
                if (jcData.X == 65535)
                {
                    this.moveToRight();
                }
                else if (jcData.X == 0)
                {
                    this.moveToLeft();
                }
                else if (jcData.Y == 65535)
                {
                    this.moveDownForY();
                }
                else if (jcData.Y == 0)
                {
                    this.moveUpForY();
                }
                else if (jcData.Z == 65535)
                {
                    this.moveDownForZ();
                }
                else if (jcData.Z == 0)
                {
                    this.moveUpForZ();
                }
                else if (button[0] == 128)
                {
                    this.moveDownForZ();
                }
                else if (button[1] == 128)
                {
                    this.moveUpForZ();
                }
                else if (button[6] == 128)
                {
                    this.moveToHomePositionForZ();
                }
            }

            catch (InputLostException ex)
            {
                // A lost device is logged at Trace level, and the timer keeps firing, so the next
                // tick polls again.
                this.Logger.Log(RalsatraLogCategory.Trace, ex);
            }

            // PP This catch is required, since the timer thread is crashed, if the execptions arise.
            catch (Exception ex)
            {
                this.Logger.Log(RalsatraLogCategory.Trace, ex);
            }
        }
        #region Dispose

        /// <summary>
        /// Dispose instance of the service.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose object.
        /// </summary>
        /// <param name="disposing">true in case of the caller is interested in disposing resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Repeated calls return at once.
            if (this.isDisposed)
            {
                return;
            }

            // Timer and device are released only on an explicit Dispose call; this class declares
            // no finalizer.
            if (disposing)
            {
                // The timer is stopped first, so callbacks that finish within the wait no longer
                // touch the device when it is disposed.
                this.DisposeTimer();
                this.DisposeDevice();
            }

            this.isDisposed = true;
        }

        /// <summary>
        /// Dispose timer instance.
        /// </summary>
        private void DisposeTimer()
        {
            if (this.joystickPollTimer != null && !this.isStoppingTimerAndDevice)
            {
                this.isStoppingTimerAndDevice = true;

                // Timer.Dispose signals this handle once all queued callbacks have finished.
                WaitHandle waitHandle = new AutoResetEvent(false);

                this.joystickPollTimer.Dispose(waitHandle);

                // Waits at most one poll period. After a timeout, disposal goes on even if a
                // callback is still running.
                WaitHandle.WaitAll(new[] { waitHandle }, this.joystickDataPollTimeInMilliSeconds);
                this.joystickPollTimer = null;
            }
        }

        /// <summary>
        /// Dispose device instance.
        /// </summary>
        private void DisposeDevice()
        {
            if (this.joyDevice != null)
            {
                this.isStoppingTimerAndDevice = true;

                WaitHandle waitHandle = new AutoResetEvent(false);

                this.joyDevice.Dispose();

                // Nothing signals this handle, so WaitAll returns after the full 500 ms poll
                // period before the field is cleared.
                WaitHandle.WaitAll(new[] { waitHandle }, this.joystickDataPollTimeInMilliSeconds);
                this.joyDevice = null;
            }
        }
        #endregion
    }
}
