namespace DraviTec.CoreApp
{
    /// <summary>
    /// The environment names that plug-ins are mapped to (IPluginModule.AvailableInEnvironments) and
    /// that SwitchEnvironmentEvent switches to.
    /// </summary>
    public static class PluginAppEnviMappingKey
    {
        public const string Home = "Home";

        public const string Experiment = "Experiment";
    }
}
