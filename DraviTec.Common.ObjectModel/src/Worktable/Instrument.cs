/*
 * Names an instrument and its type for the worktable. XmlType gives it the XML type name
 * "WorktableInstrument", and Id is overridden only to make the base id a data member.
 */
namespace DraviTec.Common.ObjectModel.Worktable
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using Ralsatra.ApplicationFramework.Foundation.Model;
    using DraviTec.Common.ObjectModel.DataTypes;

    /// <summary>
    /// The instrument a socket belongs to.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType("WorktableInstrument")]
    public class Instrument : ObjectModelBase
    {
        [DataMember(Name = "Id")]
        public override int Id
        {
            get { return base.Id; }
            set { base.Id = value; }
        }

        [DataMember(Name = "Name")]
        public string Name { get; set; }

        [DataMember(Name = "InstrumentType")]
        public string InstrumentType { get; set; }
    }
}
