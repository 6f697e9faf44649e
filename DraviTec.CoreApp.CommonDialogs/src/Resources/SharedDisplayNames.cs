namespace DraviTec.CoreApp.CommonDialogs.Resources.SharedDisplayNames
{
    /// <summary>
    /// Display names of the shared labware the service movement page loads from the database: the
    /// library's rack of its smallest tips (TR50, 50 µl).
    /// </summary>
    public static class SharedDisplayNames
    {
        public const string N001_Tip_19_7uL_A = "TR50";

        public const string N096_InOneTip_1_19_7ul = "TR50";
    }
}
