/*
 * Builds a Unity container with fakes for the calibration proxy, the session controller and the
 * wait cursor, plus a console logger, an event aggregator and an inline dispatcher, and points the
 * global ServiceLocator at it. Each test scripts the calibration fake's answers by member name,
 * then resolves VolumeViewModel and calls Prepare, so the answers must be in place before those
 * calls. It then edits the page's VolumeTO, checks whether SaveValuesCommand may run, and executes
 * it. Finally it reads back the fake's recorded calls and the page's Volume.
 */
using System;
using System.Linq;
using CommonServiceLocator;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.Calibration;
using DraviTec.QCHTCorePlugins.InstrumentCalibration.Dialogs;
using Microsoft.Practices.Composite.Events;
using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Utility;
using Ralsatra.ApplicationFramework.TestSupport.Mocks;
using Ralsatra.ApplicationFramework.TestSupport.Utility;
using Ralsatra.GalteLin.Model;
using Unity;
using Xunit;

// The tests share the static service locator, so they run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DraviTec.QCHTCorePlugins.InstrumentCalibration.Tests
{
    using DraviTec.CoreApp.Configuration.Tests;

    public class VolumeViewModelTests
    {
        private readonly IUnityContainer container = new UnityContainer();
        /// <summary>
        /// Answers maps a member name to a function that supplies that member's result; the tests
        /// later look up the save by name in Calls.
        /// </summary>
        private readonly ServiceFake<ICoreEngineCalibrationProxy> calibration = new ServiceFake<ICoreEngineCalibrationProxy>();
        private readonly ServiceFake<ISessionController> session = new ServiceFake<ISessionController>();

        public VolumeViewModelTests()
        {
            container.RegisterInstance<IRalsatraLoggerFacade>(new ConsoleLogger());
            container.RegisterInstance<IEventAggregator>(new EventAggregator());
            container.RegisterInstance<IDispatcher>(new InlineDispatcher());
            container.RegisterInstance(calibration.Proxy);
            container.RegisterInstance(session.Proxy);
            container.RegisterInstance(new ServiceFake<IWaitCursorEndpoint>().Proxy);
            container.InjectMockViewType<VolumeViewModel>();
            // Runs after all registrations; each locator the provider builds wraps this same
            // container, so any lookup through ServiceLocator gets the fakes above.
            ServiceLocator.SetLocatorProvider(() => new ServiceLocatorMock(container));

            var technician = new Session(new UserInfo("tech", DateTime.Now, true), new ApplicationMode("Standard", "Standard"));
            // Session answers are keyed by property getter names, so IsSessionActive reads true
            // and CurrentSession returns the technician session built above.
            session.Answers["get_IsSessionActive"] = () => true;
            session.Answers["get_CurrentSession"] = () => technician;
        }

        [Fact]
        public void VolumePageSavesItsValuesOnlyWhileTheyRiseStrictly()
        {
            // The stored volumes 10, 50 and 200 carry P values 1.0, 2.0 and 3.0, which rise in
            // order.
            var stored = new VolumeCalibration { Id = 3, CalibratedInstrumentId = 7 };
            stored.VolumeCalibrationValues.AddRange(new[]
            {
                new VolumeCalibrationValue { TargetVolume = 10, PValue = 1.0 },
                new VolumeCalibrationValue { TargetVolume = 50, PValue = 2.0 },
                new VolumeCalibrationValue { TargetVolume = 200, PValue = 3.0 }
            });
            calibration.Answers["GetCurrentVolumeCalibration"] = () => stored;
            // The save is answered with null; the tests only check that it was called.
            calibration.Answers["SaveOrUpdateVolumeCalibration"] = () => null;
            var page = container.Resolve<VolumeViewModel>();
            page.Prepare(null);
            var values = page.VolumeTO.VolumeCalibrationValues;

            // The P values become 1.0, 0.5 and 3.0, so the middle one drops and saving is refused.
            values[1].PValue = 0.5;
            Assert.False(page.SaveValuesCommand.CanExecute(EmptyCommandArgument.Empty));

            // Now 1.0, 2.5 and 3.0 rise again, so the command may run.
            values[1].PValue = 2.5;
            Assert.True(page.SaveValuesCommand.CanExecute(EmptyCommandArgument.Empty));
            page.SaveValuesCommand.Execute(EmptyCommandArgument.Empty);

            Assert.Contains("SaveOrUpdateVolumeCalibration", calibration.Calls);
            // After the save, the page's Volume holds the edited values.
            Assert.Equal(new[] { 1.0, 2.5, 3.0 }, page.Volume.VolumeCalibrationValues.Select(v => v.PValue));
            // The instrument id of the stored calibration is carried into the saved Volume.
            Assert.Equal(7, page.Volume.CalibratedInstrumentId);
            Assert.True(page.IsPageValid);
            Assert.True(page.IsPipettorIdReadOnly);
        }

        [Fact]
        public void VolumePageSavesANewHeadIdWhenNoCalibrationIsStored()
        {
            // With no stored calibration, the page has to start from a new one.
            calibration.Answers["GetCurrentVolumeCalibration"] = () => null;
            calibration.Answers["SaveOrUpdateVolumeCalibration"] = () => null;
            var page = container.Resolve<VolumeViewModel>();
            page.Prepare(null);

            page.VolumeTO.PipettorHeadId = "AX01311234";
            Assert.True(page.SaveValuesCommand.CanExecute(EmptyCommandArgument.Empty));
            page.SaveValuesCommand.Execute(EmptyCommandArgument.Empty);

            Assert.Contains("SaveOrUpdateVolumeCalibration", calibration.Calls);
            Assert.Equal("AX01311234", page.Volume.PipettorHeadId);
            // The fake save returns null, and the new calibration keeps the default id of 0.
            Assert.Equal(0, page.Volume.Id);
            Assert.True(page.IsPageValid);
        }
    }
}
