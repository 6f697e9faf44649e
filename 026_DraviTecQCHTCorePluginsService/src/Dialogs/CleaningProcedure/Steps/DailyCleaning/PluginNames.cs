namespace DraviTec.QCHTCorePlugins.Service.Dialogs.CleaningProcedure.Steps.DailyCleaning
{
    /// <summary>
    /// Names of the core plug-ins the daily cleaning looks up.
    /// </summary>
    internal static class PluginNames
    {
        /// <summary>
        /// The core plug-in whose settings service supplies the daily cleaning's global settings.
        /// </summary>
        public const string DailyCleaningPlugin = "DailyCleaningPlugin";
    }
}
