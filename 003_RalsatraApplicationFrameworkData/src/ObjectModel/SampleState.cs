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
        [XmlEnum(Name = "empty")]
        Empty = 0,
        /// <summary>
        /// Valid follows a member set to 0, so Valid is 1 and Removed is 4.
        /// </summary>
        [XmlEnum(Name = "valid")]
        Valid,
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
