/*
 * A serializable labware accessory with its identifiers, manufacturer, image, description and an
 * optional height, plus three mapping lists that link it to plates, adapters and sockets.
 */
namespace DraviTec.CoreEngine.ObjectModel.Worktable
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;
    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;

    /// <summary>
    /// An accessory placed in a socket; it carries an adapter or a plate.
    /// </summary>
    [Serializable]
    public class Accessory : ObjectModelBase
    {
        /// <summary>
        /// The three mapping lists start empty rather than null, so callers can add or enumerate
        /// mappings on a new accessory without checks.
        /// </summary>
        public Accessory()
        {
            this.AccessoryPlateMappingList = new RalsatraObservableList<AccessoryPlateMapping>();
            this.AccessoryAdapterMappingList = new RalsatraObservableList<AccessoryAdapterMapping>();
            this.SocketAccessoryMappingList = new RalsatraObservableList<SocketAccessoryMapping>();
        }

        public string AccessoryId { get; set; }

        public string Name { get; set; }

        public string PartNo { get; set; }

        public Manufacturer Manufacturer { get; set; }

        public InstrumentImage InstrumentImage { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// Nullable: null means no height is recorded, which differs from 0.
        /// </summary>
        public double? Height { get; set; }

        public IRalsatraObservableList<AccessoryPlateMapping> AccessoryPlateMappingList { get; set; }

        public IRalsatraObservableList<AccessoryAdapterMapping> AccessoryAdapterMappingList { get; set; }

        public IRalsatraObservableList<SocketAccessoryMapping> SocketAccessoryMappingList { get; set; }
    }
}
