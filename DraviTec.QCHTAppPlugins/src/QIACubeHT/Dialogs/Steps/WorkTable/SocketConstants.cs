namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable
{
    using DraviTec.Common.ObjectModel.Worktable;

    /// <summary>
    /// The sockets the worktable page looks up by their role.
    /// </summary>
    internal static class SocketConstants
    {
        /// <summary>
        /// The type of the sockets that hold the tip racks for the input plate's samples (the
        /// type the controller and the planning pass give a socket with a tip rack).
        /// </summary>
        public const SocketType InputPlate = SocketType.TipRack;

        /// <summary>
        /// The socket of the waste bottle.
        /// </summary>
        public const SocketName WasteFacility = SocketName.WasteBottle;
    }
}
