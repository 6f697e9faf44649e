/*
 * Checks that the tubes step reloads the available labware when the engine announces it is alive,
 * closes the proxy it used, and stays invalid when no labware comes back. The labware proxy
 * records its calls and answers GetAvailableLabware with an empty list; the tubes view model is
 * prepared before the event is published.
 */
using System.Collections.Generic;
using CommonServiceLocator;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.Labware;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.CoreApp.Configuration.Dialogs.LabwareManager.Steps.Tubes;
using DraviTec.CoreApp.Configuration.Dialogs.LabwareManager.SubDialogs;
using DraviTec.CoreApp.Configuration.Dialogs.LabwareManager.SubDialogs.LabwareFilterResults;
using DraviTec.CoreApp.Infrastructure.Events;
using Microsoft.Practices.Composite.Events;
using Ralsatra.ApplicationFramework.Foundation.Composite.Events;
using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.TestSupport.Mocks;
using Ralsatra.ApplicationFramework.TestSupport.Utility;
using Unity;
using Xunit;

namespace DraviTec.CoreApp.Configuration.Tests
{
    public class TubesViewModelTests
    {
        [Fact]
        public void TheReloadOnEachEngineAliveEventClosesItsProxy()
        {
            var container = new UnityContainer();
            var events = new EventAggregator();
            var labware = new ServiceFake<ICoreEngineLabwareManagementProxy>();
            // Without this the call would answer null, the default for a reference result.
            labware.Answers["GetAvailableLabware"] = () => new List<LabwareAvailability>();
            container.RegisterInstance<IRalsatraLoggerFacade>(new ConsoleLogger());
            container.RegisterInstance<IEventAggregator>(events);
            // Registered as both the interface and the concrete type, so a request for either gets
            // this one instance.
            container.RegisterInstance(events);
            // The reload runs inline during Publish, so the calls are recorded before the
            // assertions.
            container.RegisterInstance<IDispatcher>(new InlineDispatcher());
            container.RegisterInstance(labware.Proxy);
            // Maps the results interface to the real generic view model so the container can build
            // it.
            container.RegisterType<ILabwareManagerFilterResultsViewModel<Tube>, LabwareManagerFilterResultsViewModel<Tube>>();
            container.InjectMockViewType<TubesViewModel>();
            ServiceLocator.SetLocatorProvider(() => new ServiceLocatorMock(container));
            var tubes = container.Resolve<TubesViewModel>();
            tubes.Prepare(null);

            events.GetEvent<CoreEngineAliveEvent>().Publish(EmptyEventArgument.Empty);

            Assert.Contains("GetAvailableLabware", labware.Calls);
            Assert.Contains("Close", labware.Calls);
            Assert.False(tubes.IsPageValid);
        }
    }
}
