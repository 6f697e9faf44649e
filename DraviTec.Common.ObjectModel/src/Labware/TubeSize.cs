using System.ComponentModel;

namespace DraviTec.Common.ObjectModel.Labware
{
    /// <summary>
    /// Represents tube size filter options.
    /// </summary>
    public enum TubeSize
    {
        /// <summary>
        /// No filter. Take all tube sizes into account.
        /// </summary>
        [Description("All")]
        AllSizes,

        /// <summary>
        /// Take all tubes into account that have a size from 0 up to &lt;0.5ml.
        /// </summary>
        [Description("<0.5ml")]
        LessThan500µl,

        /// <summary>
        /// Take all tubes into account that have a size from 0.5 to 1ml.
        /// </summary>
        [Description("0.5-1ml")]
        From500µlTo1000µl,

        /// <summary>
        /// Take all tubes into account that have a size from 1 to 2ml.
        /// </summary>
        [Description("1-2ml")]
        From1000µlTo2000µl,

        /// <summary>
        /// Take all tubes into account that have a size from 2ml and higher.
        /// </summary>
        [Description(">2ml")]
        GreaterThan2000µl,

        [System.Runtime.Serialization.EnumMember]
        All,

        [System.Runtime.Serialization.EnumMember]
        Small,

        [System.Runtime.Serialization.EnumMember]
        Regular,

        [System.Runtime.Serialization.EnumMember]
        Large,

        [System.Runtime.Serialization.EnumMember]
        ExtraLarge,

        [System.Runtime.Serialization.EnumMember]
        Mlt250,

        [System.Runtime.Serialization.EnumMember]
        Mlt500,

        [System.Runtime.Serialization.EnumMember]
        Mlt1000,

        [System.Runtime.Serialization.EnumMember]
        Mlt2000,

        [System.Runtime.Serialization.EnumMember]
        AllMlt,

        [System.Runtime.Serialization.EnumMember]
        None
    }
}
