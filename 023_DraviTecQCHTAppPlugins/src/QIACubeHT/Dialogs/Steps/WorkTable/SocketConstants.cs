namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable
{
    using DraviTec.Common.ObjectModel.Worktable;

    /// <summary>
    /// The sockets the worktable page looks up by their role.
    /// </summary>
    internal static class SocketConstants
    {
        /// <summary>
        /// The type of the socket that holds the input plate.
        /// </summary>
        public const SocketType InputPlate = SocketType.InputPlate;

        /// <summary>
        /// The socket of the waste bottle.
        /// </summary>
        public const SocketName WasteFacility = SocketName.WasteBottle;
    }
}
