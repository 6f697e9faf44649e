namespace DraviTec.QCHTCorePlugins.Service.Dialogs.CleaningProcedure.Steps.DailyCleaning
{
    /// <summary>
    /// Names of the daily cleaning page's bound properties, raised together when its history changes.
    /// </summary>
    internal static class PropertyNames
    {
        public const string CurrentStates = "CurrentStates";

        public const string BigDisplayText = "BigDisplayText";

        public const string LowerDisplayText = "LowerDisplayText";
    }
}
