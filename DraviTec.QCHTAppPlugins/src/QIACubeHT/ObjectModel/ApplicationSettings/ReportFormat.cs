using Ralsatra.ApplicationFramework.Internationalization;
using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.ApplicationSettings
{
    /// <summary>
    /// ReportFormat enum.
    /// </summary>
    public enum ReportFormat
    {
        /// <summary>A4</summary>
        [EnumDisplayName("Enum_ReportFormat_A4", typeof(Messages))]
        A4,

        /// <summary>USLetter</summary>
        [EnumDisplayName("Enum_ReportFormat_USLetter", typeof(Messages))]
        USLetter
    }
}
