using System.Collections.Generic;
using Ralsatra.ApplicationFramework.Internationalization;
using DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Services
{
    /// <summary>
    /// CSVReaderService Interface
    /// </summary>
    public interface ICSVReaderService
    {
        /// <summary>
        /// Parses the CSV.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>list of sample tos.</returns>
        List<SampleTO> ParseCSV(string path);

        /// <summary>
        /// Gets the error list.
        /// </summary>
        /// <returns>List of errors.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "nk:Need method.")]
        List<RalsatraMessageBase> GetErrorList();
    }
}
