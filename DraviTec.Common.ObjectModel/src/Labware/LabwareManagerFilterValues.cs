/*
 * Carries the manufacturers, categories and sockets for the filter's lists; each list is created
 * empty and has a private setter, so callers fill the existing lists instead of replacing them.
 */
namespace DraviTec.Common.ObjectModel.Labware
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using DraviTec.Common.ObjectModel.Worktable;

    /// <summary>
    /// The values the labware manager's filter offers: manufacturers, categories and sockets.
    /// </summary>
    [Serializable]
    [DataContract]
    public class LabwareManagerFilterValues
    {
        /// <summary>
        /// Data contract deserialization does not call this constructor, so the lists then come
        /// from the data.
        /// </summary>
        public LabwareManagerFilterValues()
        {
            Manufacturer = new List<Manufacturer>();
            Category = new List<Category>();
            Socket = new List<Socket>();
        }

        [DataMember(Name = "Manufacturer")]
        public List<Manufacturer> Manufacturer { get; private set; }

        [DataMember(Name = "Category")]
        public List<Category> Category { get; private set; }

        [DataMember(Name = "Socket")]
        public List<Socket> Socket { get; private set; }
    }
}
