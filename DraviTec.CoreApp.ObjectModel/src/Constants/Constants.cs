namespace DraviTec.CoreApp.ObjectModel.Constants
{
    /// <summary>
    /// Names the object model shares with the controls.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// The name the tip rack control registers its tip assignment under (its property's name).
        /// </summary>
        public const string WellPlateUtilisationProperty = "WellTipsAssignment";
    }
}
