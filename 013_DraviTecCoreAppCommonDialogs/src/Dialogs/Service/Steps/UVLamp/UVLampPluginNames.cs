namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.UVLamp
{
    /// <summary>
    /// Keys of the application settings the UV lamp page reads.
    /// </summary>
    public static class SystemParameters
    {
        /// <summary>The application setting that names the instrument.</summary>
        public const string Instrument = "Instrument";
    }

    /// <summary>
    /// The environment the core plug-in with the UV lamp settings is offered in.
    /// </summary>
    public static class AppEnvironment
    {
        public const string Main = "Main";
    }

    /// <summary>
    /// The core plug-in of the instrument (device) whose settings hold the UV lamp duration.
    /// </summary>
    public static class Device
    {
        public const string Id = "Device";
    }
}
