namespace DraviTec.Common.ObjectModel.QIAcubeHT
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Ralsatra.ApplicationFramework.Foundation.Model;
    using DraviTec.Common.ObjectModel.DataTypes;

    /// <summary>
    /// Contains a set of troughs which can be accessed by the gantry
    /// </summary>
    [Serializable]
    [DataContract]
    public class AdapterCombination : ObjectModelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AdapterCombination"/> class.
        /// </summary>
        public AdapterCombination()
        {
            // The setter is private, so this list is the one instance callers add to;
            // DataContractSerializer still fills it on deserialization.
            Positions = new List<TroughPosition>();
        }

        [DataMember(Name = "Positions")]
        public List<TroughPosition> Positions { get; private set; }

        /// <summary>
        /// Calculates the theoretical total capacity. Compared to the total available volume, this is the volume when no solution is in the trough
        /// </summary>
        /// <returns>Theoretical total capacity</returns>
        public QGVolume CalculateTotalCapacity()
        {
            // An empty Positions list yields zero.
            var totalVolume = (QGVolume)0d;

            foreach (var troughPosition in Positions)
            {
                // Each trough adds its usable volume, capacity minus dead volume; e.g. troughs of
                // 300 with 20 dead and 200 with 10 dead give 280 + 190 = 470. A position whose
                // SupportedTrough is null throws here.
                totalVolume += troughPosition.SupportedTrough.Capacity - troughPosition.SupportedTrough.DeadVolume;
            }

            return totalVolume;
        }
    }
}
