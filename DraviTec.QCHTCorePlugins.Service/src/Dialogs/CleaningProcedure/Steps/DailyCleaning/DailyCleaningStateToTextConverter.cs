using System.Diagnostics.CodeAnalysis;
using DraviTec.CoreApp.Infrastructure.Converter;
using Labels = DraviTec.QCHTCorePlugins.Service.Resources.Labels;

namespace DraviTec.QCHTCorePlugins.Service.Dialogs.CleaningProcedure.Steps.DailyCleaning
{
    /// <summary>
    /// Converts DailyCleaningState enum to text.
    /// </summary>
    public class DailyCleaningStateToTextConverter : StateToTextConverter<DailyCleaningState>
    {
    }
}
