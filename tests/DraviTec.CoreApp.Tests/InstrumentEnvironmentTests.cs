namespace DraviTec.CoreApp.Tests
{
    using System;

    using CommonServiceLocator;
    using DraviTec.Common.Infrastructure;
    using DraviTec.CoreApp.CommonDialogs.Tests;
    using DraviTec.CoreApp.Infrastructure.CoreEngineProxy;
    using DraviTec.CoreApp.Infrastructure.Services;
    using DraviTec.CoreApp.Instrument;
    using Microsoft.Practices.Composite.Events;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Presentation.Utility;
    using Ralsatra.ApplicationFramework.TestSupport.Mocks;
    using Unity;
    using Xunit;

    /// <summary>
    /// The instrument environment as each sign-in prepares it, with its preview, the cycler status
    /// preview, as the instrument module associates them (mock views for its WPF views), over an
    /// engine whose connected instrument is idle.
    /// </summary>
    // Sets the service locator, which is static, as EnvironmentSelectorTests does: not side by side.
    [Collection("The service locator")]
    public class InstrumentEnvironmentTests
    {
        private readonly EventAggregator events = new EventAggregator();
        private readonly GlobalVariableService globals = new GlobalVariableService();
        private readonly CyclerEnvironmentViewModel environment;

        public InstrumentEnvironmentTests()
        {
            // The icons are pack URIs; WPF registers the scheme when it starts. No dispatcher: the
            // events call their subscribers on the publishing thread.
            if (!UriParser.IsKnownScheme("pack"))
            {
                UriParser.Register(new GenericUriParser(GenericUriParserOptions.GenericAuthority), "pack", -1);
            }

            ServiceLocator.SetLocatorProvider(() => null);
            var robot = new RecordingProxy<ICoreEngineRobotAccessProxy>();
            robot.Answers["FetchConnectedInstrument"] = new Instrument { InstrumentState = InstrumentState.Idle };
            IUnityContainer container = new UnityContainer();
            container.RegisterInstance<IRalsatraLoggerFacade>(new NullLogger());
            container.RegisterInstance<IEventAggregator>(this.events);
            container.RegisterInstance<IGlobalVariableService>(this.globals);
            container.RegisterInstance<ICoreEngineRobotAccessProxy>(robot.Proxy);
            container.RegisterInstance<ICoreEngineMonitoringProxy>(new RecordingProxy<ICoreEngineMonitoringProxy>().Proxy);
            container.InjectAssociatedViewType<CyclerEnvironmentViewModel, ViewMock>();
            container.InjectAssociatedPreviewViewModelType<CyclerEnvironmentViewModel, CyclerStatusPreviewViewModel>();
            container.InjectAssociatedViewType<CyclerStatusPreviewViewModel, ViewMock>();
            this.environment = container.Resolve<CyclerEnvironmentViewModel>();
            this.environment.Prepare(null);
        }

        /// <summary>
        /// The engine's state report, through the application's callback, reaches the global
        /// instrument state (which the log-off's run check reads), not only the state fetched when
        /// the preview was activated.
        /// </summary>
        [Fact]
        public void AnEngineStateReportReachesTheGlobalInstrumentState()
        {
            Assert.Equal(InstrumentState.Idle, this.globals.InstrumentState);

            new CoreEngineCallback(this.events).ReportInstrumentState(new Instrument { InstrumentState = InstrumentState.RunInProgress });

            Assert.Equal(InstrumentState.RunInProgress, this.globals.InstrumentState);
        }

        /// <summary>The preview hears its environment become active and marks its text for it.</summary>
        [Fact]
        public void ThePreviewFollowsItsEnvironmentsActivation()
        {
            var preview = (CyclerStatusPreviewViewModel)this.environment.PreviewViewModel;

            this.environment.Activate();

            Assert.True(preview.IsEnvironmentFontChange);
        }
    }
}
