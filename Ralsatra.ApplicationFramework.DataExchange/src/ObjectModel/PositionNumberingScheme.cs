namespace Ralsatra.ApplicationFramework.DataExchange.ObjectModel
{
    /// <summary>
    /// Members have implicit values 0 to 2, so ByColumn is the default for an unset field.
    /// </summary>
    public enum PositionNumberingScheme
    {
        ByColumn,
        ByRow,
        Linear,

        /// <summary>
        /// Names callers use for the schemes above; they share their values.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        ColumnWise = ByColumn,

        [System.Xml.Serialization.XmlIgnore]
        RowWise = ByRow,

        [System.Xml.Serialization.XmlIgnore]
        ByIndex = Linear
    }
}
