using System.Xml.Serialization;

namespace Ralsatra.ApplicationFramework.DataExchange.ObjectModel
{
    /// <summary>
    /// XML files carry the lowercase names, so renaming an XmlEnum name breaks existing exchange
    /// files.
    /// </summary>
    public enum SampleState
    {
        [XmlEnum(Name = "unknown")]
        Unknown = 0,
        /// <summary>
        /// Empty takes the value after Carrier, the last one the other states use.
        /// </summary>
        [XmlEnum(Name = "empty")]
        Empty = 8,
        /// <summary>
        /// Valid is set to 1, so Removed is 4.
        /// </summary>
        [XmlEnum(Name = "valid")]
        Valid = 1,
        [XmlEnum(Name = "unclear")]
        Unclear,
        [XmlEnum(Name = "invalid")]
        Invalid,
        [XmlEnum(Name = "removed")]
        Removed,
        [XmlEnum(Name = "processed")]
        Processed,
        [XmlEnum(Name = "unprocessed")]
        Unprocessed,
        [XmlEnum(Name = "carrier")]
        Carrier
    }
}
