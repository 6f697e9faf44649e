namespace DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// The kind of reagent a runscript consumes.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://vendor.example/instrumentsuite/KitConfigurationQIAcubeHT-v01.xsd")]
    public enum ReagentTypes
    {
        LysisBindingBuffer,
        WashBuffer,
        ElutionBuffer,
        TopElute
    }
}
