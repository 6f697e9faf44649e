namespace DraviTec.Common.ObjectModel.DataModel.Monitoring
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using DraviTec.Common.ObjectModel.Inventory;
    using DraviTec.Common.ObjectModel.Worktable;

    /// <summary>
    /// The state of a liquid as the engine reports it, with the wells that hold the liquid.
    /// </summary>
    [Serializable]
    [DataContract]
    public class LiquidInformation
    {
        public LiquidInformation(Liquid liquid, WellIdentifier wellIdentifier)
        {
            Liquid = liquid;
            WellIdentifierList = new List<WellIdentifier> { wellIdentifier };
        }

        [DataMember(Name = "Liquid")]
        public Liquid Liquid { get; set; }

        [DataMember(Name = "WellIdentifierList")]
        public List<WellIdentifier> WellIdentifierList { get; private set; }
    }
}
