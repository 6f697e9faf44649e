namespace Ralsatra.ApplicationFramework.Presentation.MVVM
{
    /// <summary>
    /// A composite view model that activates one child view model per region at a time.
    /// </summary>
    public interface ITabControllerViewModel : IViewModel
    {
        IViewModel GetActiveViewModel(string regionName);

        void SetActiveViewModel(string regionName, IViewModel viewModel);
    }
}
