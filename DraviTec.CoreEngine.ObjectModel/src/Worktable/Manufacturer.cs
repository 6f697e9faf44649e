/*
 * A serializable labware manufacturer with its name and lists of the plates, tubes and adapters it
 * makes.
 */
namespace DraviTec.CoreEngine.ObjectModel.Worktable
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;
    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;

    /// <summary>
    /// A labware manufacturer.
    /// </summary>
    [Serializable]
    public class Manufacturer : ObjectModelBase
    {
        /// <summary>
        /// All three lists start empty, so a new manufacturer can take labware or be enumerated
        /// without null checks.
        /// </summary>
        public Manufacturer()
        {
            this.PlateList = new RalsatraObservableList<Plate>();
            this.TubeList = new RalsatraObservableList<Tube>();
            this.AdapterList = new RalsatraObservableList<Adapter>();
        }

        public string Name { get; set; }

        public IRalsatraObservableList<Plate> PlateList { get; set; }

        public IRalsatraObservableList<Tube> TubeList { get; set; }

        public IRalsatraObservableList<Adapter> AdapterList { get; set; }
    }
}
