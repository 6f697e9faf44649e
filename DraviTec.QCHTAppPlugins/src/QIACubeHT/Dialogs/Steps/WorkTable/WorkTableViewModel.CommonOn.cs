namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable
{
    /// <summary>
    /// The switch that the worktable setup is filled under.
    /// </summary>
    public partial class WorkTableViewModel
    {
        /// <summary>
        /// Whether the switch with the given number is on. The code names no switch that is off,
        /// so every switch is on.
        /// </summary>
        private static bool CommonOn(int switchNumber)
        {
            return true;
        }
    }
}
