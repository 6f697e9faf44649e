/*
 * Adds a settable hosting tab controller view model to the region mock, so tests can pass it where
 * a tab region is expected; all other behaviour comes from the base class.
 */
using Microsoft.Practices.Composite.Regions;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Regions;

namespace Ralsatra.ApplicationFramework.TestSupport.Mocks
{
	public class TabRegionMock : RegionMock, ITabViewModelRegion
	{
		public TabRegionMock(IRegionManager regionManager, string regionName)
			: base(regionManager, regionName)
		{
		}

		public TabRegionMock(IRegionManager regionManager, string regionName, bool singleActiveRegion)
			: base(regionManager, regionName, singleActiveRegion)
		{ }

		public ITabControllerViewModel HostingViewModel { get; set; }
	}
}
