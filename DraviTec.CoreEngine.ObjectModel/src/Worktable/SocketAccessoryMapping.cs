namespace DraviTec.CoreEngine.ObjectModel.Worktable
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// An accessory that fits a socket.
    /// </summary>
    [Serializable]
    public class SocketAccessoryMapping : ObjectModelBase
    {
        public Socket Socket { get; set; }

        public Accessory Accessory { get; set; }
    }
}
