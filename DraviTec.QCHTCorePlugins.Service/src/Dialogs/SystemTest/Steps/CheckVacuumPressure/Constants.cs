namespace DraviTec.QCHTCorePlugins.Service.Dialogs.SystemTest.Steps.CheckVacuumPressure
{
    /// <summary>
    /// The labware the vacuum pressure check puts on the work table: the adapter and plate read
    /// from the labware database, and the socket they go into.
    /// </summary>
    internal static class Constants
    {
        public const string CHECKVACUUMPRESSURE_ADAPTER = "CHECKVACUUMPRESSURE_ADAPTER";

        public const string CHECKVACUUMPRESSURE_PLATE = "CHECKVACUUMPRESSURE_PLATE";

        public const string CHECKVACUUMPRESSURE_SOCKETNAME = "CHECKVACUUMPRESSURE_SOCKETNAME";
    }
}
