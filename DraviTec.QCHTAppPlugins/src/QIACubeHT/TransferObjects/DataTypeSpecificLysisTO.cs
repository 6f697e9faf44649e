namespace DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects
{
    /// <summary>
    /// The lysis volumes of a sample that depend on its data type: whether they can be realized,
    /// and whether this is the last such lysis of the plate.
    /// </summary>
    public class DataTypeSpecificLysisTO
    {
        /// <summary>Gets or sets a value indicating whether this is the last data type specific lysis.</summary>
        public bool LastDataTypeSpecificLysisTO { get; set; }

        /// <summary>Gets or sets a value indicating whether the relative volume can be realized.</summary>
        public bool IsRelativeVolumeRealizable { get; set; }

        /// <summary>Gets or sets a value indicating whether the destination volume can be realized.</summary>
        public bool IsDstVolumeRealizable { get; set; }
    }
}
