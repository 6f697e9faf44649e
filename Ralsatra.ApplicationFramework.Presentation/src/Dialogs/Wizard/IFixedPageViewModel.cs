namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard
{
    /// <summary>
    /// A page that a wizard registers once, when it is prepared.
    /// </summary>
    public interface IFixedPageViewModel : IWizardPageViewModel
    {
    }
}
