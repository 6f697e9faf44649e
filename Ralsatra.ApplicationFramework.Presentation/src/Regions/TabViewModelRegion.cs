namespace Ralsatra.ApplicationFramework.Presentation.Regions
{
    using Microsoft.Practices.Composite.Presentation.Regions;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// A region of views that belongs to a
    /// view model that is part of of a tabbed
    /// user interface.
    /// </summary>
    public class TabViewModelRegion : Region, ITabViewModelRegion
    {
        /// <summary>
        /// Gets or sets the hosting view model.
        /// </summary>
        /// <value>The hosting view model.</value>
        public ITabControllerViewModel HostingViewModel { get; set; }
    }
}
