// Stand-in for Managed DirectX DirectInput (Microsoft.DirectX.DirectInput.dll): the members the joystick
// service calls. There is no DirectInput here, so no game controller is ever attached: the device list
// is empty and a device cannot be opened.
namespace Microsoft.DirectX.DirectInput
{
    using System;
    using System.Collections;

    public enum DeviceClass
    {
        All = 0,
        Device = 1,
        Pointer = 2,
        Keyboard = 3,
        GameControl = 4,
    }

    [Flags]
    public enum EnumDevicesFlags
    {
        AllDevices = 0,
        AttachedOnly = 1,
    }

    [Flags]
    public enum CooperativeLevelFlags
    {
        Exclusive = 1,
        NonExclusive = 2,
        Foreground = 4,
        Background = 8,
        NoWindowsKey = 16,
    }

    public enum DeviceDataFormat
    {
        Mouse = 0,
        Keyboard = 1,
        Joystick = 2,
    }

    /// <summary>Enumerates the input devices.</summary>
    public static class Manager
    {
        /// <summary>Returns the devices of a class; none are attached here.</summary>
        public static DeviceList GetDevices(DeviceClass deviceClass, EnumDevicesFlags flags)
        {
            return new DeviceList(new DeviceInstance[0]);
        }
    }

    /// <summary>A list of device instances, walked with MoveNext and Current.</summary>
    public class DeviceList : IEnumerator
    {
        private readonly DeviceInstance[] instances;
        private int index = -1;

        internal DeviceList(DeviceInstance[] instances)
        {
            this.instances = instances;
        }

        public int Count
        {
            get { return this.instances.Length; }
        }

        public object Current
        {
            get { return this.instances[this.index]; }
        }

        public bool MoveNext()
        {
            this.index++;
            return this.index < this.instances.Length;
        }

        public void Reset()
        {
            this.index = -1;
        }
    }

    public struct DeviceInstance
    {
        public Guid InstanceGuid { get; set; }
    }

    public class DeviceProperties
    {
        public bool AxisModeAbsolute { get; set; }
    }

    public struct JoystickState
    {
        public int X { get; set; }

        public int Y { get; set; }

        public int Z { get; set; }

        public byte[] GetButtons()
        {
            return new byte[128];
        }
    }

    /// <summary>An input device. No device can be opened here.</summary>
    public class Device : IDisposable
    {
        public Device(Guid instanceGuid)
        {
            throw new NotSupportedException("DirectInput is not available on this platform.");
        }

        public DeviceProperties Properties { get; private set; }

        public JoystickState CurrentJoystickState { get; private set; }

        public void SetCooperativeLevel(IntPtr windowHandle, CooperativeLevelFlags flags)
        {
        }

        public void SetDataFormat(DeviceDataFormat format)
        {
        }

        public void Acquire()
        {
        }

        public void Poll()
        {
        }

        public void Dispose()
        {
        }
    }

    public class InputException : Exception
    {
    }

    public class InputLostException : InputException
    {
    }

    public class UnpluggedException : InputException
    {
    }
}
