namespace DraviTec.CoreApp.CommonDialogs.Resources.SharedDisplayNames
{
    /// <summary>
    /// Display names of the shared labware the service movement page loads from the database.
    /// </summary>
    public static class SharedDisplayNames
    {
        public const string N001_Tip_19_7uL_A = "N001_Tip_19_7uL_A";

        public const string N096_InOneTip_1_19_7ul = "N096_InOneTip_1_19_7ul";
    }
}
