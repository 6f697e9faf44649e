using CommonServiceLocator;
using DraviTec.Common.ObjectModel.Labware;
using DraviTec.CoreApp.Configuration.Dialogs.LabwareManager.SubDialogs;
using DraviTec.CoreApp.Configuration.Resources;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.TestSupport.Mocks;
using Ralsatra.ApplicationFramework.TestSupport.Utility;
using Unity;
using Xunit;

namespace DraviTec.CoreApp.Configuration.Tests
{
    public class LabwareManagerFilterOptionsTests
    {
        [Fact]
        public void TheResetFilterAsksForEverySocketByTheEnginesValue()
        {
            // Applying the filter shows its dialogs on an empty result, and their interfaces name WPF
            // types, so the filter is followed up to the option it sends.
            var container = new UnityContainer();
            container.RegisterInstance<IRalsatraLoggerFacade>(new ConsoleLogger());
            container.InjectMockViewType<LabwareManagerFilterOptionsViewModel>();
            ServiceLocator.SetLocatorProvider(() => new ServiceLocatorMock(container));
            var filter = container.Resolve<LabwareManagerFilterOptionsViewModel>();

            filter.Initialize(new LabwareManagerFilterValues(), Labels.PlateName_lbl);

            // The engine's value for every socket (CoreEngine.PersistenceAccess's SdkConstants.Str_All), the name of the
            // socket list's first entry; the engine takes the instrument it is connected to.
            Assert.Equal("All", filter.FilterOption.SocketName);
            Assert.Equal(filter.FilterOption.SocketName, filter.FilterCriteria.Socket[0].Name);
        }
    }
}
