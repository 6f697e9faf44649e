namespace DraviTec.CoreEngine.PersistenceAccess
{
    /// <summary>
    /// The placement of a calibrated labware: labware, adapter and socket names, and a fourth
    /// value (whether an accessory is used).
    /// </summary>
    public class Comparer3<TLabware, TAdapter, TSocket, TFlag>
    {
        public Comparer3(TLabware labwareName, TAdapter adapterName, TSocket socketName, TFlag flag)
        {
            this.LabwareName = labwareName;
            this.AdapterName = adapterName;
            this.SocketName = socketName;
            this.Flag = flag;
        }

        public TLabware LabwareName { get; private set; }

        public TAdapter AdapterName { get; private set; }

        public TSocket SocketName { get; private set; }

        public TFlag Flag { get; private set; }
    }
}
