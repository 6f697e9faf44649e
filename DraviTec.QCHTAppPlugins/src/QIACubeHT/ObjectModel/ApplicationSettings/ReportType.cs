using Ralsatra.ApplicationFramework.Internationalization;
using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.ApplicationSettings
{
    /// <summary>
    /// ReportType enum.
    /// </summary>
    public enum ReportType
    {
        /// <summary>Basic Report</summary>
        [EnumDisplayName("Enum_ReportType_BasicReport", typeof(Messages))]
        BasicReport,

        /// <summary>Advanced Report</summary>
        [EnumDisplayName("Enum_ReportType_AdvancedReport", typeof(Messages))]
        AdvancedReport
    }
}
