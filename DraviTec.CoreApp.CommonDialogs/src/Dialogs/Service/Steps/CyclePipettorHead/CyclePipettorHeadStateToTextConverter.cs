namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.CyclePipettorHead
{
    using DraviTec.CoreApp.Infrastructure.Converter;

    /// <summary>
    /// Converts a <see cref="CyclePipettorHeadState"/> value into a user-friendly string.
    /// </summary>
    public class CyclePipettorHeadStateToTextConverter : StateToTextConverter<CyclePipettorHeadState>
    {
    }
}
