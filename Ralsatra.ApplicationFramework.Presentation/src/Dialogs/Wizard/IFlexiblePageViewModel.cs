namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard
{
    /// <summary>
    /// A page that a wizard adds or removes while it runs.
    /// </summary>
    public interface IFlexiblePageViewModel : IWizardPageViewModel
    {
    }
}
