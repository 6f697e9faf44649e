namespace DraviTec.Common.ObjectModel.Worktable
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using Ralsatra.ApplicationFramework.Foundation.Model;
    using DraviTec.Common.ObjectModel.DataTypes;

    /// <summary>
    /// Names a manufacturer under two ids: ManufacturerId is its own property, while Id passes
    /// through to the base id only to expose it as a data member. Nothing here keeps the two equal.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Manufacturer : ObjectModelBase
    {
        [DataMember(Name = "ManufacturerId")]
        public int ManufacturerId { get; set; }
        [DataMember(Name = "Id")]
        public override int Id
        {
            get { return base.Id; }
            set { base.Id = value; }
        }

        [DataMember(Name = "Name")]
        public string Name { get; set; }
    }
}
