namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.CheckStepLoss
{
    using DraviTec.CoreApp.Infrastructure.Converter;

    /// <summary>
    /// This class converts the given CheckStepLoss state into a text that is shown to the user.
    /// </summary>
    public class CheckStepLossStateToTextConverter : StateToTextConverter<CheckStepLossState>
    {
    }
}
