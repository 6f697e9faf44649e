/*
 * Finds serial ports on Windows in two ways: SetupAPI calls that list the devices of one device
 * class with their port name and description, and a WMI query of Plug and Play entities.
 * GetQiaDevicePort walks the SetupAPI list and takes the first entry whose description holds a
 * marker text. ScanAllPorts prefers a device whose description occurs in the current instrument's
 * type string, and otherwise falls back to every device served by the USB serial driver. The
 * instance keeps a port-name list, filled by ScanAllPorts and AddQiaDevice, and a WMI watcher. The
 * watcher is created on the first scan or by RegisterEvent, reports serial port changes to the
 * robot control manager taken from the container, and is stopped by Dispose.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Management;
using System.Runtime.InteropServices;
using System.Text;
using Unity;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using Ralsatra.ApplicationFramework.Internationalization;
using static DraviTec.CoreEngine.Infrastructure.RobotState;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.Infrastructure.Utility;
using System.Diagnostics.CodeAnalysis;
using Ralsatra.ApplicationFramework.Foundation.Logging;

namespace DraviTec.CoreEngine.RobotControl
{
    /// <summary>
    /// Serial port search implementation.
    /// </summary>
    public class FastSerialPortSearch : ISerialPortSearch, IDisposable
    {
        #region fields

        /// <summary>
        /// List of port names.
        /// </summary>
        private readonly List<string> portList;

        /// <summary>
        /// Management event watcher.
        /// </summary>
        private ManagementEventWatcher watcher;

        /// <summary>
        /// Container holding the instances of all objects handled by the V24Device class / the core engine.
        /// </summary>
        private IUnityContainer container;
        #endregion fields

        /// <summary>
        /// Initializes a new instance of the <see cref="FastSerialPortSearch"/> class.
        /// </summary>
        /// <param name="container">Unity Container holding the instances of all objects handled by the V24Device class / the core engine</param>
        public FastSerialPortSearch(IUnityContainer container)
        {
            // Starts empty; ScanAllPorts clears it on every call, so names added through
            // AddQiaDevice last only until the next scan.
            portList = new List<string>();
            // The container is read only in RegisterEvent, to find the handler for device change
            // events.
            this.container = container;
        }

        #region Get all serial port
        /// <summary>
        /// Find available serial ports on the system,
        /// 'query RegistryKey.GetValueNames() method' is a alternative way of finding serial ports
        /// http://support.microsoft.com/kb/115831
        /// </summary>
        /// <returns>List of all available comports.</returns>
        [SuppressMessage("Microsoft.Design", "CA1024", Justification = "dv: Require method, not a property")]
        [SuppressMessage("Microsoft.Design", "CA1031", Justification = "dv: Technical need." )]
        [SuppressMessage("Microsoft.Usage", "CA2201", Justification = "dv: Technical need.")]
        public static List<DeviceInfo> GetAllComports()
        {
            // Using SetupDi method for Serial port detection
            Guid clClassGuid = new Guid("{4d36e978-e325-11ce-bfc1-08002be10318}");
            UIntPtr noOfItems = new UIntPtr(0);
            // Builds a device information set for the class GUID above; the set must be released
            // with SetupDiDestroyDeviceInfoList, which the finally block below does.
            IntPtr pDevInfoSet = SafeNativeMethods.SetupDiGetClassDevs(ref clClassGuid, noOfItems, IntPtr.Zero, 18u);

            if (pDevInfoSet == IntPtr.Zero)
            {
                // With no set to enumerate, the caller gets an exception instead of an empty list.
                throw new Exception(Resources.ErrorMessages.MessageKeys.COMPortError.ToString());
            }

            try
            {
                List<DeviceInfo> portList = new List<DeviceInfo>();
                // The loop has no end condition of its own; it stops when SetupDiEnumDeviceInfo
                // reports no device at this index, e.g. index 3 when the set holds three devices.
                for (int index = 0; ; index++)
                {
                    SafeNativeMethods.SP_DEVINFO_DATA deviceInfoData = new SafeNativeMethods.SP_DEVINFO_DATA();
                    // SetupAPI requires the structure's size field to be set to its marshaled size
                    // before each enumeration call.
                    deviceInfoData.Size = Marshal.SizeOf(typeof(SafeNativeMethods.SP_DEVINFO_DATA));

                    bool status = SafeNativeMethods.SetupDiEnumDeviceInfo(pDevInfoSet, index, ref deviceInfoData);

                    if (!status)
                    {
                        break;
                    }

                    DeviceInfo deviceInfo = new DeviceInfo();
                    // A device whose name or description cannot be read is written to the console
                    // and left out, and enumeration goes on with the next index.
                    try
                    {
                        deviceInfo.Name = FastSerialPortSearch.GetDeviceName(pDevInfoSet, deviceInfoData);
                        deviceInfo.Description = FastSerialPortSearch.GetDeviceDescription(pDevInfoSet, deviceInfoData);
                        portList.Add(deviceInfo);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                }

                // The finally block still runs after this return, so the info set is released on
                // success as well as on an exception.
                return portList;
            }
            finally
            {
                int result = SafeNativeMethods.SetupDiDestroyDeviceInfoList(pDevInfoSet);

                if (result != 0)
                {
                    Console.WriteLine(Resources.ErrorMessages.MessageKeys.FailedToFreeDeviceInfo);
                }
            }
        }
        #endregion get serial port list

        #region Port Comparision

        /// <summary>
        /// Reads the port name from the device registry key.
        /// </summary>
        /// <param name="pDevInfoSet">Device information set pointer.</param>
        /// <param name="deviceInfoData">DeviceData Information.</param>
        /// <returns>Name of the Device.</returns>
        [SuppressMessage("Microsoft.Globalization", "CA1303", Justification = "dv: Technical need.")]
        [SuppressMessage("Microsoft.Usage", "CA2201", Justification = "dv: Technical need")]
        private static string GetDeviceName(IntPtr pDevInfoSet, SafeNativeMethods.SP_DEVINFO_DATA deviceInfoData)
        {
            // Open registry key
            IntPtr pRegKey = SafeNativeMethods.SetupDiOpenDevRegKey(pDevInfoSet, ref deviceInfoData, 1u, 0u, 1u, 1u);
            // A zero handle means the device's registry key could not be opened, which
            // GetAllComports catches and treats as a skipped device.
            if (pRegKey == IntPtr.Zero)
            {
                throw new Exception(Resources.ErrorMessages.MessageKeys.RegistryKeyOpening.ToString());
            }

            StringBuilder strPortName = new StringBuilder(256);
            try
            {
                uint regType;
                // The buffer size is passed by reference, so the registry call can report how much
                // it used.
                uint strSize = (uint)strPortName.Capacity;
                IntPtr pReserved = new IntPtr(0);

                // Get portname from registry
                uint ret = SafeNativeMethods.RegQueryValueEx(pRegKey, "PortName", pReserved, out regType, strPortName, ref strSize);
                // Any nonzero status is a failure; the message carries the device instance number
                // to identify the device.
                if (!ret.Equals(0u))
                {
                    throw new Exception(Resources.ErrorMessages.MessageKeys.RegistryReadError.ToString() + deviceInfoData.DevInst);
                }
            }
            finally
            {
                // The key is closed even when the query threw; a failed close is only written to
                // the console and does not change the result.
                if (!SafeNativeMethods.RegCloseKey(pRegKey).Equals(0u))
                {
                    System.Console.WriteLine("Reg Key close failed??");
                }
            }

            return strPortName.ToString();
        }

        /// <summary>
        /// Read port description. 
        /// </summary>
        /// <param name="deviceInfoSet">Device Info Set pointer.</param>
        /// <param name="deviceInfoData">Device Entry Information.</param>
        /// <returns>Product Description.</returns>
        [SuppressMessage("Microsoft.Usage", "CA2201", Justification = "dv: Technical need.")]
        private static string GetDeviceDescription(IntPtr deviceInfoSet, SafeNativeMethods.SP_DEVINFO_DATA deviceInfoData)
        {
            StringBuilder description = new StringBuilder(256);
            uint propRegDataType;
            // The same variable serves as the buffer size passed in and the required size passed
            // out.
            uint size = (uint)description.Capacity;

            // Read description from registry
            bool ret = SafeNativeMethods.SetupDiGetDeviceRegistryProperty(deviceInfoSet, ref deviceInfoData, 0u, out propRegDataType, description, size, out size);
            // A false result throws, and GetAllComports then drops this device from its list.
            if (!ret)
            {
                throw new Exception(Resources.ErrorMessages.MessageKeys.RegistryReadError.ToString() + deviceInfoData.DevInst);
            }

            return description.ToString();
        }

        #endregion serial port comparison
        #region IScanForNewSerialPort Members

        /// <summary>
        /// Returns the Qia device port.
        /// </summary>
        /// <returns>Name of the device port, or an empty string if none was found.</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "dv: Require method, not a property.")]
        [SuppressMessage("Microsoft.Globalization", "CA1303", Justification = "dv: Technical need.")]
        public string GetQiaDevicePort()
        {
            string port = string.Empty;

            // Logs the start of the query with the current local time.
            MonitoringManager.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.DeviceInformation, new RalsatraMessage(Resources.Messages.MessageKeys.SerialCommunication_StartPortQuery, DateTime.Now.ToLongTimeString()));

            // Exceptions from the enumeration, such as a failed info set, are not caught here and
            // reach the caller.
            List<DeviceInfo> availablePorts = GetAllComports();

            foreach (DeviceInfo availablePort in availablePorts)
            {
                // The comparison is ordinal and so case-sensitive, and only the first matching
                // device in enumeration order is used.
                if (availablePort.Description.IndexOf("RALSATRA", StringComparison.Ordinal) >= 0)
                {
                    port = availablePort.Name;
                    break;
                }
            }

            // Stays the empty string when no description contains the marker.
            return port;
        }

        /// <summary>
        /// Scan for all available Ports on the System.
        /// </summary>
        /// <param name="isUsbConnection">To check if usb connection is available.</param>
        /// <returns>The list of usb ports. </returns>
        [SuppressMessage("Microsoft.Globalization", "CA1303", Justification = "MaWe: That is an technical string.")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "dv: Technical need.")]
        public List<string> ScanAllPorts(out bool isUsbConnection)
        {
            // The watcher is created once; later scans reuse it.
            if (watcher == null)
            {
                RegisterEvent();
            }

            portList.Clear();

            string instrumentString = InstrumentTypeFormatter.GetInstrumentString(MonitoringManager.Instrument.InstrumentType);

            // The WMI query selects every Plug and Play entity of the class GUID held in Utility.
            string qrystr = StringFormatter.Format(CultureInfo.InvariantCulture, "Select * From Win32_pnpEntity where ClassGUID = '{0}'", Utility.CLASSGUID);
            ManagementObjectSearcher mos = new ManagementObjectSearcher(qrystr);

            List<string> tempPortList = new List<string>();
            // Set before the try so the out parameter has a value even when the query throws.
            isUsbConnection = false;
            try
            {
                // Results are sorted by device name, so the lookup below picks the lowest-named
                // match; a device with no name makes ToString throw, which lands in the catch.
                List<ManagementObject> orderedManagementObjects = (from ManagementObject o in mos.Get() orderby o[PropertyKeyNames.Name].ToString() select o).ToList();

                // The test is whether the instrument string contains the device description, not
                // the other way round; a missing description also ends in the catch.
                ManagementObject dev = orderedManagementObjects.Where(c => instrumentString.Contains(c[PropertyKeyNames.Description].ToString())).FirstOrDefault();
                if (dev == null)
                {
                    // Fallback: every device whose service name contains "usbser" is returned,
                    // while the kept port list stays empty and isUsbConnection stays false.
                    foreach (ManagementObject queryObj in orderedManagementObjects)
                    {
                        if (queryObj[PropertyKeyNames.Service] != null)
                        {
                            string queryType = queryObj[PropertyKeyNames.Service].ToString();
                            // Logs the service name of each device examined.
                            MonitoringManager.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.DeviceInformation, new RalsatraMessage(Resources.LogMessages.MessageKeys.Port_ProviderType, queryType));

                            if (queryObj[PropertyKeyNames.Service].ToString().Contains("usbser"))
                            {
                                tempPortList.Add(queryObj[PropertyKeyNames.Name].ToString());
                            }
                        }
                    }
                }
                else
                {
                    // Only a description match marks the connection as USB and puts the port into
                    // both the kept list and the returned list.
                    isUsbConnection = true;
                    string portName = dev[PropertyKeyNames.Name].ToString();
                    portList.Add(portName);
                    tempPortList.Add(portName);
                }
            }
            catch (Exception ex)
            {
                // On any failure the kept list is emptied, but the returned list keeps whatever
                // was added before the exception.
                portList.Clear();
                MonitoringManager.Log(CoreEngineLogCategory.DeviceInformation, ex);
            }

            return tempPortList;
        }

        /// <summary>
        /// Add Qia device.
        /// </summary>
        /// <param name="portName">Name of the Port available.</param>
        public void AddQiaDevice(string portName)
        {
            // Names are appended without a duplicate check.
            portList.Add(portName);
        }

        /// <summary>
        /// Register for serial port connection and disconnection event.
        /// </summary>
        public void RegisterEvent()
        {
            // Add watcher to watch for serial port change
            if (watcher == null)
            {
                // WMI checks every 3 seconds for any operation on a Win32_SerialPort instance, so
                // a plugged or removed port is reported within that interval.
                WqlEventQuery wqlEventQuery = new WqlEventQuery("__InstanceOperationEvent WITHIN 3 WHERE TargetInstance ISA 'Win32_SerialPort'");
                watcher = new ManagementEventWatcher(wqlEventQuery);
                // The robot control manager is resolved once, here; its handler is bound for the
                // watcher's lifetime and runs on a WMI thread.
                watcher.EventArrived += new EventArrivedEventHandler(this.container.Resolve<IRobotControlManager>().OnDeviceChangeEvent);
                watcher.Start();
            }
        }

        /// <summary>
        /// Dispose watch.
        /// </summary>
        public void Dispose()
        {
            // Without a watcher, Dispose does nothing; the watcher is stopped before it is
            // disposed so no more events arrive.
            if (watcher != null)
            {
                watcher.Stop();
                watcher.Dispose();
                GC.SuppressFinalize(this);
            }
        }

        #endregion IScanForNewSerialPort
    }
}
