namespace DraviTec.QCHTCorePlugins.Service.Dialogs.CleaningProcedure.Steps.DailyCleaning
{
    /// <summary>
    /// Names of the environments the daily cleaning looks up its core plug-in in. Declared in this
    /// namespace, so it is found before <see cref="System.Environment"/>.
    /// </summary>
    internal static class Environment
    {
        /// <summary>
        /// The instrument environment.
        /// </summary>
        public const string Instrument = "Instrument";
    }
}
