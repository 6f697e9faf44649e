using Microsoft.Practices.Composite.Regions;
using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace Ralsatra.ApplicationFramework.Presentation.Regions
{
    /// <summary>
    /// A region whose views are the tabs of a tab controller view model.
    /// </summary>
    public interface ITabViewModelRegion : IRegion
    {
        ITabControllerViewModel HostingViewModel { get; set; }
    }
}
