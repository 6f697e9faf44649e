namespace DraviTec.CoreEngine.ObjectModel.Worktable
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// A tip rack that fits a socket.
    /// </summary>
    [Serializable]
    public class SocketTipRackMapping : ObjectModelBase
    {
        public Socket Socket { get; set; }

        public TipRack TipRack { get; set; }
    }
}
