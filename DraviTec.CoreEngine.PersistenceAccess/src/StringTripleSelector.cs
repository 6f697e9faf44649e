namespace DraviTec.CoreEngine.PersistenceAccess
{
    /// <summary>
    /// The three labels of a calibrated placement: labware, adapter and socket.
    /// </summary>
    public class StringTripleSelector<TLabware, TAdapter, TSocket>
    {
        public StringTripleSelector(TLabware labwareName, TAdapter adapterName, TSocket socketName)
        {
            this.LabwareName = labwareName;
            this.AdapterName = adapterName;
            this.SocketName = socketName;
        }

        public TLabware LabwareName { get; private set; }

        public TAdapter AdapterName { get; private set; }

        public TSocket SocketName { get; private set; }
    }
}
