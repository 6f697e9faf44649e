/*
 * Tests the generic labware filter results view model. Create<T> builds a container and a view
 * model on the test's shared aggregator and logs every page validity published; tests then publish
 * filter result events, or call Initialize with availability entries and change them, and check
 * Results, ErrorMessage and the last validity logged.
 */
using System.Collections.Generic;
using Microsoft.Practices.Composite.Events;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using CommonServiceLocator;
using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;
using Ralsatra.ApplicationFramework.TestSupport.Mocks;
using Ralsatra.ApplicationFramework.TestSupport.Utility;
using DraviTec.Common.ObjectModel.Labware;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.CoreApp.Configuration.Dialogs.LabwareManager.SubDialogs;
using DraviTec.CoreApp.Configuration.Events;
using DraviTec.CoreApp.Configuration.Resources;
using Unity;
using Xunit;

// The tests share the static service locator, so they run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DraviTec.CoreApp.Configuration.Tests
{
    public class LabwareManagerFilterResultsViewModelTests
    {
        /// <summary>
        /// Shared by every view model a test creates, so one publish reaches plates and tubes
        /// alike.
        /// </summary>
        private readonly IEventAggregator eventAggregator = new EventAggregator();
        private readonly List<bool> pageValidity = new List<bool>();

        private LabwareManagerFilterResultsViewModel<T> Create<T>()
        {
            var container = new UnityContainer();
            container.RegisterInstance<IRalsatraLoggerFacade>(new ConsoleLogger());
            container.RegisterInstance(eventAggregator);
            container.RegisterInstance<IDispatcher>(new InlineDispatcher());
            // Each Create replaces the static locator provider, so the container created last
            // wins.
            ServiceLocator.SetLocatorProvider(() => new ServiceLocatorMock(container));
            // The true argument keeps a strong reference to the lambda. Creating two view models
            // subscribes twice, so each publication is logged twice, which reading only the last
            // entry tolerates.
            eventAggregator.GetEvent<PageValidationChangedEvent>().Subscribe(a => pageValidity.Add(a.IsPageValid), true);
            return new LabwareManagerFilterResultsViewModel<T>(container, eventAggregator);
        }

        [Fact]
        public void FilteredLabwareReplacesTheResultsOfItsKindOnly()
        {
            var plates = Create<Plate>();
            var tubes = Create<Tube>();
            // A stale entry that shows the event replaces the list: afterwards it holds A and B,
            // count 2, not 3.
            plates.Results.Add(new Plate { Name = "old" });

            var found = new FilterBasedResultEventArguments<Plate>();
            found.Result.Add(new Plate { Name = "A" });
            found.Result.Add(new Plate { Name = "B" });
            // The event type is per labware type, so the Tube view model's results stay empty.
            eventAggregator.GetEvent<FilterBasedResultEvent<Plate>>().Publish(found);

            Assert.Equal(new[] { "A", "B" }, new[] { plates.Results[0].Name, plates.Results[1].Name });
            Assert.Equal(2, plates.Results.Count);
            Assert.Empty(tubes.Results);
        }

        [Fact]
        public void TubeStepIsValidOnlyWhileATubeIsCurrentlyAvailable()
        {
            var tubes = Create<Tube>();
            var tube = new LabwareAvailability { LabwareId = "T1", IsCurrentlyAvailable = false };

            tubes.Initialize(new List<LabwareAvailability> { tube }, Labels.TubeName_lbl);
            Assert.False(pageValidity[pageValidity.Count - 1]);
            Assert.False(string.IsNullOrEmpty(tubes.ErrorMessage));

            // Changing the entry after Initialize republishes validity without another Initialize,
            // so the view model follows the entry's changes.
            tube.IsCurrentlyAvailable = true;
            Assert.True(pageValidity[pageValidity.Count - 1]);
            // Becoming valid clears the message to null, not to an empty string.
            Assert.Null(tubes.ErrorMessage);
        }

        [Fact]
        public void AdapterStepOfQIAcubeHTNeedsAnAdapterForTheReagentSocket()
        {
            var adapters = Create<Adapter>();

            var mixingAdapter = new LabwareAvailability { LabwareId = "A1", CompatibleSockets = { new Socket { Name = "M1" } } };
            // Only an adapter for socket M1: the step is invalid and shows the
            // adapter-not-available message.
            adapters.Initialize(new List<LabwareAvailability> { mixingAdapter }, Labels.AdapterName_lbl);
            Assert.False(pageValidity[pageValidity.Count - 1]);
            Assert.Equal(Messages.QCHTAdapterNotAvailable_msg, adapters.ErrorMessage);

            var reagentAdapter = new LabwareAvailability { LabwareId = "A2", CompatibleSockets = { new Socket { Name = "R1" } } };
            // Initializing again with one more entry, compatible with R1, makes the step valid.
            adapters.Initialize(new List<LabwareAvailability> { mixingAdapter, reagentAdapter }, Labels.AdapterName_lbl);
            Assert.True(pageValidity[pageValidity.Count - 1]);
        }
    }
}
