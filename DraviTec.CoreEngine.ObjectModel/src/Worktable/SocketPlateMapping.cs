namespace DraviTec.CoreEngine.ObjectModel.Worktable
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// A plate that fits a socket.
    /// </summary>
    [Serializable]
    public class SocketPlateMapping : ObjectModelBase
    {
        public Socket Socket { get; set; }

        public Plate Plate { get; set; }

        /// <summary>
        /// The id of the socket.
        /// </summary>
        public string SocketId
        {
            get { return this.Socket == null ? null : this.Socket.SocketId; }
        }
    }
}
