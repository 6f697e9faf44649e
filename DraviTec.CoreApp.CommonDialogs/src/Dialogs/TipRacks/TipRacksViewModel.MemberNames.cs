/*
 * Gives the partial TipRacksViewModel one place for the property names it passes when it raises
 * change notifications, so each name is typed once instead of at every notifying setter.
 */
namespace DraviTec.CoreApp.CommonDialogs.Dialogs.TipRacks
{
    /// <summary>
    /// The names of the properties the view model notifies changes of.
    /// </summary>
    public partial class TipRacksViewModel
    {
        /// <summary>
        /// Private and nested, so only TipRacksViewModel's own code can use these names.
        /// </summary>
        private static class MemberNames
        {
            public const string IsFirstSocketSelected = "IsFirstSocketSelected";
            public const string TipRackInformation = "TipRackInformation";
            public const string SelectedSocket = "SelectedSocket";
            public const string PreviousSelectedSocket = "PreviousSelectedSocket";
            public const string IsSaveXYPositionEnabled = "IsSaveXYPositionEnabled";
            public const string IsCancelEnable = "IsCancelEnable";
            public const string IsTestTipPickupEnable = "IsTestTipPickupEnable";
        }
    }
}
