/*
 * Declares P/Invoke signatures for SetupAPI device enumeration and registry reads. The usual order
 * of calls starts with SetupDiGetClassDevs, which returns a device set. SetupDiEnumDeviceInfo is
 * then called with index 0, 1, 2 and so on until it returns false. For each device,
 * SetupDiGetDeviceRegistryProperty reads a property, or SetupDiOpenDevRegKey opens a key that
 * RegQueryValueEx reads and RegCloseKey closes. SetupDiDestroyDeviceInfoList releases the set at
 * the end.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace DraviTec.Common.Infrastructure.Utility
{
    /// <summary>
    /// Windows SetupAPI and registry calls the engine uses to list the serial ports and read
    /// their names and descriptions.
    /// </summary>
    public static class SafeNativeMethods
    {
        /// <summary>
        /// Device information element of a device information set.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SP_DEVINFO_DATA
        {
            /// <summary>
            /// Set this to Marshal.SizeOf of the struct before calling SetupDiEnumDeviceInfo, or
            /// the call fails.
            /// </summary>
            public int Size;
            public Guid ClassGuid;
            public int DevInst;
            /// <summary>
            /// IntPtr keeps this field pointer-sized, so the layout matches the native struct in
            /// both 32-bit and 64-bit processes.
            /// </summary>
            public IntPtr Reserved;
        }

        /// <summary>
        /// On failure this returns INVALID_HANDLE_VALUE (-1), not IntPtr.Zero.
        /// </summary>
        [DllImport("setupapi.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr SetupDiGetClassDevs(ref Guid classGuid, UIntPtr enumerator, IntPtr hwndParent, uint flags);

        [DllImport("setupapi.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool SetupDiEnumDeviceInfo(IntPtr deviceInfoSet, int memberIndex, ref SP_DEVINFO_DATA deviceInfoData);

        [DllImport("setupapi.dll", SetLastError = true)]
        public static extern int SetupDiDestroyDeviceInfoList(IntPtr deviceInfoSet);

        [DllImport("setupapi.dll", SetLastError = true)]
        public static extern IntPtr SetupDiOpenDevRegKey(IntPtr deviceInfoSet, ref SP_DEVINFO_DATA deviceInfoData, uint scope, uint hwProfile, uint keyType, uint samDesired);

        [DllImport("setupapi.dll", CharSet = CharSet.Auto, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool SetupDiGetDeviceRegistryProperty(IntPtr deviceInfoSet, ref SP_DEVINFO_DATA deviceInfoData, uint property, out uint propertyRegDataType, StringBuilder propertyBuffer, uint propertyBufferSize, out uint requiredSize);

        /// <summary>
        /// Returns the Win32 error code directly, 0 on success, instead of setting the last error;
        /// dataSize is counted in bytes on both input and output.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Auto)]
        public static extern uint RegQueryValueEx(IntPtr hKey, string valueName, IntPtr reserved, out uint type, StringBuilder data, ref uint dataSize);

        [DllImport("advapi32.dll")]
        public static extern uint RegCloseKey(IntPtr hKey);
    }
}
