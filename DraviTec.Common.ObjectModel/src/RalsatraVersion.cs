/*
 * Holds a four-part version as serializable integers and renders it as dotted text.
 */
namespace DraviTec.Common.ObjectModel
{
    using System;
    using System.Globalization;
    using System.Runtime.Serialization;

    /// <summary>
    /// A software version as major.minor.build.revision.
    /// </summary>
    [Serializable]
    [DataContract]
    public class RalsatraVersion
    {
        [DataMember(Name = "MajorVersion")]
        public int MajorVersion { get; set; }

        [DataMember(Name = "MinorVersion")]
        public int MinorVersion { get; set; }

        [DataMember(Name = "Build")]
        public int Build { get; set; }

        [DataMember(Name = "Revision")]
        public int Revision { get; set; }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}.{3}", MajorVersion, MinorVersion, Build, Revision);
        }
    }
}
