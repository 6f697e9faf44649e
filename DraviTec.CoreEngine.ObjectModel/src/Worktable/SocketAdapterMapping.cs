namespace DraviTec.CoreEngine.ObjectModel.Worktable
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// An adapter that fits a socket.
    /// </summary>
    [Serializable]
    public class SocketAdapterMapping : ObjectModelBase
    {
        public Socket Socket { get; set; }

        public Adapter Adapter { get; set; }
    }
}
