namespace DraviTec.Common.Infrastructure.Utility
{
    /// <summary>
    /// Names of the WMI properties read from a Plug and Play device entry when the engine
    /// searches the serial ports.
    /// </summary>
    public static class PropertyKeyNames
    {
        public const string Name = "Name";

        public const string Description = "Description";

        public const string Service = "Service";
    }
}
