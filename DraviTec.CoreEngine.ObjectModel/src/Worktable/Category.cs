/*
 * A serializable labware category with a name, a description and lists of the plates and adapters
 * in it.
 */
namespace DraviTec.CoreEngine.ObjectModel.Worktable
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;
    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;

    /// <summary>
    /// A labware category.
    /// </summary>
    [Serializable]
    public class Category : ObjectModelBase
    {
        /// <summary>
        /// Both lists start empty, so a new category can be filled or enumerated without null
        /// checks.
        /// </summary>
        public Category()
        {
            this.PlateList = new RalsatraObservableList<Plate>();
            this.AdapterList = new RalsatraObservableList<Adapter>();
        }

        public string Name { get; set; }

        public string Description { get; set; }

        public IRalsatraObservableList<Plate> PlateList { get; set; }

        public IRalsatraObservableList<Adapter> AdapterList { get; set; }
    }
}
