/*
 * A serializable instrument type with a name, an integer type code and the list of its sockets.
 */
namespace DraviTec.CoreEngine.ObjectModel.Worktable
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;
    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;

    /// <summary>
    /// An instrument type known to the engine's labware library.
    /// </summary>
    [Serializable]
    public class Instrument : ObjectModelBase
    {
        /// <summary>
        /// The socket list starts empty, so sockets can be added right after construction.
        /// </summary>
        public Instrument()
        {
            this.SocketList = new RalsatraObservableList<Socket>();
        }

        public string Name { get; set; }

        public int InstrumentType { get; set; }

        public IRalsatraObservableList<Socket> SocketList { get; set; }
    }
}
