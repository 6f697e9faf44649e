using DraviTec.CoreApp.Infrastructure.Converter;
using DraviTec.CoreApp.CommonDialogs.Resources;
using System.Diagnostics.CodeAnalysis;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.CheckHomeOptoAlignment
{
    /// <summary>
    /// Converts a home opto alignment state to its display text.
    /// </summary>
    public class CheckHomeOptoAlignmentStateToTextConverter : StateToTextConverter<CheckHomeOptoAlignmentState>
    {
    }
}
