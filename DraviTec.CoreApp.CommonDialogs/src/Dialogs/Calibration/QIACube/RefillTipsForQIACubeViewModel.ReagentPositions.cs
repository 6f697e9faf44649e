namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.QIACube
{
    /// <summary>
    /// The worktable sockets of the two reagent positions that hold the tip racks to refill, under
    /// the socket names the page gives them (and the engine's required sockets carry).
    /// </summary>
    public partial class RefillTipsForQIACubeViewModel
    {
        /// <summary>The first reagent position (the diluent tip detector's rack).</summary>
        private const string ReagentPosition1 = "TipDetectorDiluent";

        /// <summary>The second reagent position (the waste tip detector's rack).</summary>
        private const string ReagentPosition2 = "TipDetectorWaste";
    }
}
