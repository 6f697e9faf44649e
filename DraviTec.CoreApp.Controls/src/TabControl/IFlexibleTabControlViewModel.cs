namespace DraviTec.CoreApp.Controls.TabControl
{
    using System.Windows.Input;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// View model of a tab control whose tabs can be added and removed.
    /// </summary>
    public interface IFlexibleTabControlViewModel : ITabControllerViewModel
    {
        /// <summary>
        /// Adds the given child view model as a new tab; TabCount should then count it.
        /// </summary>
        void FlexibleAddChildViewModel(IViewModel childViewModel);
        /// <summary>
        /// Removes the tab of the given child view model; CloseTabCommand is the user-facing path
        /// to the same removal.
        /// </summary>
        void FlexibleRemoveChildViewModel(IViewModel childViewModel);

        /// <summary>
        /// Gets the number of all tabs.
        /// </summary>
        /// <value>The number of tabs.</value>
        int TabCount { get; }


        /// <summary>
        /// Gets the CloseTabCommand.
        /// </summary>
        /// <value>The close tab command.</value>
        ICommand CloseTabCommand { get; }


        /// <summary>
        /// Gets the command which is executed when the selected tab is changed.
        /// </summary>
        /// <value>The tab changed command.</value>
        ICommand SelectedTabChangedCommand { get; }

    }
}
