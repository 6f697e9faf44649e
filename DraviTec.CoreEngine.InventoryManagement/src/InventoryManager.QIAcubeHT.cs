namespace DraviTec.CoreEngine.InventoryManagement
{
    using System.Collections.Generic;
    using System.Linq;
    using Common.ObjectModel.QIAcubeHT;
    using ObjectModel.Worktable;

    /// <summary>
    /// The troughs the gantry of the QIAcube HT can reach on a socket.
    /// </summary>
    public partial class InventoryManager
    {
        /// <summary>
        /// One combination per adapter calibrated on the socket (named as the worktable names it,
        /// R1; the calibrations hold the socket's id): the positions of the adapter whose segment
        /// takes a trough, each with that trough (its capacity and dead volume).
        /// </summary>
        public List<AdapterCombination> GetAdapterTroughCombinationsForQIAcubeHT(string socketName)
        {
            List<AdapterCombination> combinations = new List<AdapterCombination>();
            string socketId = CalibrationDataRepository.GetSocketDetails(socketName, ConnectedInstrument.InstrumentType.ToString()).SocketId;
            foreach (Adapter adapter in CalibrationDataRepository.CompatibleAdapterForSocket(ConnectedInstrument, socketId))
            {
                AdapterCombination combination = new AdapterCombination();
                foreach (Segment segment in adapter.SegmentList)
                {
                    Tube trough = segment.SegmentTubeMappingList.Select(m => m.Tube).FirstOrDefault(t => t.IsTrough);
                    if (trough == null)
                    {
                        continue;
                    }

                    foreach (AdapterPosition position in segment.AdapterPositionList)
                    {
                        Common.ObjectModel.Worktable.Tube supportedTrough = DataTransformation.ConvertTube(trough, false);
                        supportedTrough.Capacity = trough.LiquidContainerSpec.Capacity;
                        supportedTrough.DeadVolume = trough.LiquidContainerSpec.DeadVolume;
                        combination.Positions.Add(new TroughPosition { AdapterId = adapter.AdapterId, AdapterName = socketName, PositionLabel = position.Label, SupportedTrough = supportedTrough });
                    }
                }

                if (combination.Positions.Count > 0)
                {
                    combinations.Add(combination);
                }
            }

            return combinations;
        }
    }
}
