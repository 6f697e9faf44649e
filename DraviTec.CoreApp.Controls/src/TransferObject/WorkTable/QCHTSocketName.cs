namespace DraviTec.CoreApp.Controls.TransferObject.WorkTable
{
    using DraviTec.Common.ObjectModel.Worktable;

    /// <summary>
    /// The sockets of the QIAcube HT deck. The work table casts socket names to this enum and
    /// parses its names back to <see cref="SocketName"/>, so each member carries the value and the
    /// name of its socket.
    /// </summary>
    public enum QCHTSocketName
    {
        SOCKET_1 = SocketName.SOCKET_1,
        SOCKET_2 = SocketName.SOCKET_2,
        SOCKET_3 = SocketName.SOCKET_3,
        SOCKET_5 = SocketName.SOCKET_5,
        SOCKET_6 = SocketName.SOCKET_6,
        SOCKET_7 = SocketName.SOCKET_7,
        SOCKET_8 = SocketName.SOCKET_8,
        SOCKET_9 = SocketName.SOCKET_9,
        SOCKET_A1 = SocketName.SOCKET_A1,
        SOCKET_A2 = SocketName.SOCKET_A2,
        SOCKET_EX = SocketName.SOCKET_EX,

        /// <summary>
        /// The carrier position named by the calibration work items.
        /// </summary>
        Carrier = SocketName.Carrier
    }
}
