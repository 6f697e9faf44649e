/*
 * Exercises the infrastructure services. CreateApplicationContainer first points the static
 * service locator at a small container holding a background dispatcher, then builds the container
 * the tests resolve from: an aggregator, a logger, a signed-in session and a one-user store, after
 * which CoreAppInfrastructureModule.Initialize adds the services. Hand-written fakes stand in for
 * the engine's monitoring connection, the audit logger, the session, the user store and mail
 * delivery. Tests cover the recently-used path store, the engine heartbeat, notification mail and
 * its failures, audit logging, support packages and report generation; the heartbeat and report
 * tests wait, with timeouts, for events raised while they block.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.ServiceModel;
using System.Threading;
using CommonServiceLocator;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.CoreApp.Infrastructure.Events;
using DraviTec.CoreApp.Infrastructure.ReportGeneration;
using DraviTec.CoreApp.Infrastructure.Services;
using DraviTec.CoreApp.ObjectModel.Settings;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Presentation.Events;
using Ralsatra.ApplicationFramework.Foundation.Composite.AsyncServices;
using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;
using Microsoft.Practices.Unity;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Utility.Wrappers;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.GalteLin.Model;
using Ralsatra.GalteLin.Services;
using Unity;
using Xunit;
using PresentationMessages = Ralsatra.ApplicationFramework.Presentation.Resources.Messages;

namespace DraviTec.CoreApp.Infrastructure.Tests
{
    /// <summary>A monitoring connection that answers while the engine is up and fails once it is gone.</summary>
    internal class SwitchableMonitoring : ICoreEngineMonitoringProxy
    {
        /// <summary>
        /// Volatile so a write from the test thread is seen by the heartbeat's next read rather
        /// than a cached value.
        /// </summary>
        public volatile bool IsEngineUp;

        public string GetCoreEngineVersion()
        {
            // While down, the call fails as a call to an endpoint with no service behind it does.
            if (!this.IsEngineUp)
            {
                throw new EndpointNotFoundException("no engine");
            }

            return "1.0";
        }

        public void Subscribe(MessageClass messageClass) { }
        public void Unsubscribe(MessageClass messageClass) { }
        public bool GetIsSimulationMode() { return true; }
        public CommunicationState State { get { return CommunicationState.Closed; } }
        /// <summary>
        /// Handlers are discarded and never raised.
        /// </summary>
        public event EventHandler Closed { add { } remove { } }
        public event EventHandler Closing { add { } remove { } }
        public event EventHandler Faulted { add { } remove { } }
        public event EventHandler Opened { add { } remove { } }
        public event EventHandler Opening { add { } remove { } }
        public void Abort() { }
        public void Close() { }
        public void Close(TimeSpan timeout) { }
        /// <summary>
        /// Asynchronous open and close are not supported and throw.
        /// </summary>
        public IAsyncResult BeginClose(AsyncCallback callback, object state) { throw new NotSupportedException(); }
        public IAsyncResult BeginClose(TimeSpan timeout, AsyncCallback callback, object state) { throw new NotSupportedException(); }
        public void EndClose(IAsyncResult result) { throw new NotSupportedException(); }
        public void Open() { }
        public void Open(TimeSpan timeout) { }
        public IAsyncResult BeginOpen(AsyncCallback callback, object state) { throw new NotSupportedException(); }
        public IAsyncResult BeginOpen(TimeSpan timeout, AsyncCallback callback, object state) { throw new NotSupportedException(); }
        public void EndOpen(IAsyncResult result) { throw new NotSupportedException(); }
    }

    internal class RecordingAuditLogger : IRalsatraLoggerFacade
    {
        /// <summary>
        /// Each Log(level, category, message) call, in order; the exception overloads record
        /// nothing.
        /// </summary>
        public readonly List<Tuple<RalsatraLogLevel, RalsatraLogCategory, RalsatraMessageBase>> Entries = new List<Tuple<RalsatraLogLevel, RalsatraLogCategory, RalsatraMessageBase>>();
        public void Log(RalsatraLogLevel level, RalsatraLogCategory category, RalsatraMessageBase messageWrapper) { this.Entries.Add(Tuple.Create(level, category, messageWrapper)); }
        public void Log(RalsatraLogCategory category, Exception ex, bool ignoreException) { }
        public void Log(RalsatraLogCategory category, Exception ex) { }
        /// <summary>
        /// Every level and category counts as enabled, so nothing is filtered out before Log.
        /// </summary>
        public bool IsLogEnabled(RalsatraLogLevel level, RalsatraLogCategory category) { return true; }
        public void RegisterLogSink(ILogSink sink, IList<RalsatraLogSinkConfiguration> logSinkConfigurations) { }
        public void UnregisterLogSink(ILogSink sink) { }
    }

    /// <summary>The session of the signed-in user.</summary>
    internal class SignedInSession : ISessionController
    {
        private readonly Session session;
        /// <summary>
        /// The user name is the only part a test chooses; the application mode is fixed.
        /// </summary>
        public SignedInSession(string userName) { this.session = new Session(new UserInfo(userName, DateTime.Now, true), new ApplicationMode("Normal", "Normal")); }
        public Session CurrentSession { get { return this.session; } }
        public bool IsSessionActive { get { return true; } }
        public bool IsSessionLocked { get { return false; } }
        /// <summary>
        /// Every permission is granted.
        /// </summary>
        public bool CurrentUserHasPermission(string permission) { return true; }
        /// <summary>
        /// Starting or unlocking a session throws, so a service that tried would fail the test.
        /// </summary>
        public AuthenticationResult StartNewSession(ApplicationMode applicationMode, string userName, PasswordWrapper password) { throw new NotSupportedException(); }
        public AuthenticationResult StartNewServiceUserSession(ApplicationMode applicationMode, string pin, string fileName) { throw new NotSupportedException(); }
        public AuthenticationResult UnlockSession(string userName, PasswordWrapper password) { throw new NotSupportedException(); }
        public void LockSession() { }
        public void EndSession() { }
        public void NotifyUserActivity() { }
        public void RaiseAuthenticationSuccessfulEvent() { }
    }

    /// <summary>The user store with one user and the e-mail address given.</summary>
    internal class OneUserStore : IUserManagementService
    {
        private readonly UserInfo user;
        public OneUserStore(string userName, string email) { this.user = new UserInfo(userName, DateTime.Now, true) { Email = email }; }
        /// <summary>
        /// Exact, case-sensitive name match; any other name gets null.
        /// </summary>
        public UserInfo GetUser(string userName) { return userName == this.user.UserName ? this.user : null; }
        /// <summary>
        /// Listing users or roles and checking approval throw.
        /// </summary>
        public ReadOnlyCollection<UserInfo> AllUsers { get { throw new NotSupportedException(); } }
        public IEnumerable<string> AllUserNames { get { throw new NotSupportedException(); } }
        public IEnumerable<string> AllRoles { get { throw new NotSupportedException(); } }
        public IEnumerable<string> GetRoles(string userName) { throw new NotSupportedException(); }
        public bool IsUserApproved(string userName) { throw new NotSupportedException(); }
        public void ActivateUser(string userName) { }
        public void ForcePasswordExpiration(string userName) { }
        public void DeleteAccount(string userName) { }
    }

    /// <summary>Hands the mail to a pickup folder instead of a server.</summary>
    internal class PickupEmailNotification : EmailNotification
    {
        private readonly string pickupDirectory;

        public PickupEmailNotification(IUnityContainer container, string pickupDirectory)
            : base(container, new NullLogger())
        {
            this.pickupDirectory = pickupDirectory;
        }

        /// <summary>
        /// Keeps the base client's settings and changes only delivery: with
        /// SpecifiedPickupDirectory the SmtpClient writes each message as a file into the folder
        /// instead of connecting to the server.
        /// </summary>
        protected override SmtpClient CreateSmtpClient(ServerSettings server)
        {
            SmtpClient client = base.CreateSmtpClient(server);
            client.DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory;
            client.PickupDirectoryLocation = this.pickupDirectory;
            return client;
        }
    }

    public class CoreAppServicesTests
    {
        /// <summary>The application's service locator, which the events reach their dispatcher through.</summary>
        private static void SetServiceLocator()
        {
            // A container of its own, separate from the one the tests resolve services from.
            IUnityContainer locatorContainer = new UnityContainer();
            locatorContainer.RegisterInstance<IDispatcher>(new BackgroundDispatcher());
            locatorContainer.RegisterInstance<IRalsatraLoggerFacade>(new NullLogger());
            UnityServiceLocator locator = new UnityServiceLocator(locatorContainer);
            // ServiceLocator is static, so each call replaces the provider for the whole test
            // assembly.
            ServiceLocator.SetLocatorProvider(() => locator);
        }

        private static IUnityContainer CreateApplicationContainer()
        {
            // Set before the module runs, so the locator is in place while the module initializes.
            SetServiceLocator();
            IUnityContainer container = new UnityContainer();
            container.RegisterInstance<IEventAggregator>(new EventAggregator());
            container.RegisterInstance<IRalsatraLoggerFacade>(new NullLogger());
            // The same user name as in the store below, so the signed-in user can be looked up
            // there; the mail test checks that this user's address receives the notification.
            container.RegisterInstance<ISessionController>(new SignedInSession("labuser"));
            container.RegisterInstance<IUserManagementService>(new OneUserStore("labuser", "labuser@lab.example"));
            // Registers the services the tests then resolve: the recently-used store, the
            // heartbeat and the mail notification.
            new CoreAppInfrastructureModule(container).Initialize();
            return container;
        }

        /// <summary>
        /// Notifications on, with the server and port the test chooses; a null server gives
        /// settings without a server.
        /// </summary>
        private static GlobalSettings MailSettings(string server, int port)
        {
            return new GlobalSettings
            {
                EnableEmailNotifications = true,
                EmailSettings = new EmailSettings
                {
                    SmtpSettings = new SmtpSettings
                    {
                        ServerSettings = new ServerSettings { Address = server, Port = port, SenderAddress = "instrument@lab.example" }
                    }
                }
            };
        }

        [Fact]
        public void FileDialogsShareTheLastPathTheUserChose()
        {
            IUnityContainer container = CreateApplicationContainer();

            container.Resolve<IMostRecentlyUsedService>().RecentlyExportedCalibrationPath = "/data/calibration.xml";

            // Two separate resolves see the same path, so the value is shared rather than held per
            // instance.
            Assert.Equal("/data/calibration.xml", container.Resolve<IMostRecentlyUsedService>().RecentlyExportedCalibrationPath);
        }

        [Fact]
        public void HeartbeatAnnouncesTheEngineComingUpAndGoingAway()
        {
            IUnityContainer container = CreateApplicationContainer();
            SwitchableMonitoring engine = new SwitchableMonitoring { IsEngineUp = true };
            // A later registration replaces any earlier one for the interface, so every resolve of
            // the monitoring proxy returns this one object.
            container.RegisterFactory<ICoreEngineMonitoringProxy>(c => engine);
            List<bool> published = new List<bool>();
            AutoResetEvent changed = new AutoResetEvent(false);
            // PublisherThread runs the handler on whichever thread publishes; the lock guards the
            // list read at the end, and the AutoResetEvent lets each wait below consume one
            // publication.
            container.Resolve<IEventAggregator>().GetEvent<CoreEngineStatusCheckEvent>()
                .Subscribe(args => { lock (published) { published.Add(args.IsCoreEngineRunning); } changed.Set(); }, ThreadOption.PublisherThread, true, null);
            ICoreEngineStatusCheckService service = container.Resolve<ICoreEngineStatusCheckService>();

            service.StartHeartbeat();
            try
            {
                // Up to ten seconds for the first status, which must be running.
                Assert.True(changed.WaitOne(10000));
                Assert.True(service.IsCoreEngineRunning);

                // Taking the engine down must produce the next publication within fifteen seconds.
                engine.IsEngineUp = false;
                Assert.True(changed.WaitOne(15000));
                Assert.False(service.IsCoreEngineRunning);
            }
            finally
            {
                // Stopped even when an assertion fails, so the heartbeat does not keep polling
                // after the test.
                service.StopHeartbeat();
            }

            // Exactly two publications, one per change, so an unchanged status is not published
            // again while the test waits.
            Assert.Equal(new[] { true, false }, published);
        }

        [Fact]
        public void NotificationMailGoesFromTheInstrumentToTheSignedInUser()
        {
            IUnityContainer container = CreateApplicationContainer();
            // A fresh folder per run; the N format gives 32 hex digits without hyphens.
            string pickup = Path.Combine(Path.GetTempPath(), "mail-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(pickup);
            try
            {
                // The subclass delivers into the pickup folder; a null result goes with the mail
                // being written.
                RalsatraMessage error = new PickupEmailNotification(container, pickup).SendMail(
                    MailSettings("smtp.lab.example", 25), "QIACubeHT", ExperimentStatusForEmail.KeyWordCompleted, "Experiment1", "Run completed", string.Empty);

                Assert.Null(error);
                // Single requires exactly one message file.
                string mail = File.ReadAllText(Directory.GetFiles(pickup).Single());
                // The recipient comes from the user store's entry for the signed-in user, the
                // sender from the server settings, and the text from the call.
                Assert.Contains("labuser@lab.example", mail);
                Assert.Contains("instrument@lab.example", mail);
                Assert.Contains("Run completed", mail);
            }
            finally
            {
                // Recursive, so the written mail file goes with the folder.
                Directory.Delete(pickup, true);
            }
        }

        [Fact]
        public void UnreachableMailServerOrMissingSettingsReportFailure()
        {
            IUnityContainer container = CreateApplicationContainer();
            // Resolved from the container, without the pickup override used in the test above.
            IEmailNotification notification = container.Resolve<IEmailNotification>();

            // Nothing listens on port 1 of this host: the server cannot be reached.
            RalsatraMessage unreachable = notification.SendMail(MailSettings("127.0.0.1", 1), "QIACubeHT", ExperimentStatusForEmail.PassedWithUserIntervention, string.Empty, string.Empty, string.Empty);
            GlobalSettings noServer = MailSettings(null, 25);
            // With notifications on but no server address the send also fails.
            RalsatraMessage notSetUp = notification.SendMail(noServer, "QIACubeHT", ExperimentStatusForEmail.Failed, string.Empty, string.Empty, string.Empty);
            // The same settings with notifications off must then give null: nothing is sent and
            // nothing is reported.
            noServer.EnableEmailNotifications = false;

            // Both failures carry the same message id.
            Assert.Equal(PresentationMessages.MessageKeys.EmailRequestFailed_msg, unreachable.MessageId);
            Assert.Equal(PresentationMessages.MessageKeys.EmailRequestFailed_msg, notSetUp.MessageId);
            Assert.Null(notification.SendMail(noServer, "QIACubeHT", ExperimentStatusForEmail.Failed, string.Empty, string.Empty, string.Empty));
        }

        [Fact]
        public void SystemTestMessagesGoToTheAuditTrail()
        {
            RecordingAuditLogger logger = new RecordingAuditLogger();
            RalsatraMessage message = new RalsatraMessage(PresentationMessages.MessageKeys.EmailRequestFailed_msg);

            new LogAuditTrailMessageForSystemTestService(logger).LogSystemTestMessage(message);

            // Exactly one entry, at Information in the audit trail category, holding a message
            // equal to the one passed.
            Assert.Equal(Tuple.Create(RalsatraLogLevel.Information, RalsatraLogCategory.AuditTrail, (RalsatraMessageBase)message), logger.Entries.Single());
        }

        [Fact]
        public void RunPackageIsCreatedForTheExperimentAndUpdatedByItsRunOldOnesAreDeleted()
        {
            string data = Path.Combine(Path.GetTempPath(), "packages-" + Guid.NewGuid().ToString("N"));
            string packages = Path.Combine(data, "SupportPackages");
            string experiment = Path.Combine(data, "Experiment1.qcht");
            Directory.CreateDirectory(packages);
            File.WriteAllText(experiment, "<Experiment />");
            // An old package folder, dated a year back, which DeleteOldPackages is to remove: only
            // the experiment's package remains afterwards.
            string old = Directory.CreateDirectory(Path.Combine(packages, "OldRun")).FullName;
            Directory.SetLastWriteTime(old, DateTime.Now.AddYears(-1));
            try
            {
                // The files are inspected only after the service is disposed.
                using (ISupportPackageService service = new SupportPackageService(packages))
                {
                    service.DeleteOldPackages();
                    // Two calls for the same experiment: the second, with Completed and a time,
                    // updates the package the first created, since one folder, named after the
                    // experiment file without its extension, holds the file and a PackageInfo.txt
                    // with the later run status.
                    service.CreateOrUpdatePackage(InstrumentType.QIACubeHT, DraviTec.CoreApp.ObjectModel.DataType.RunStatus.Undefined, experiment, string.Empty, string.Empty, new Instrument { SerialNumber = "SN-1" }, null);
                    service.CreateOrUpdatePackage(InstrumentType.QIACubeHT, DraviTec.CoreApp.ObjectModel.DataType.RunStatus.Completed, experiment, string.Empty, string.Empty, new Instrument { SerialNumber = "SN-1" }, null, new DateTime(2026, 1, 2));
                    // Checked against the root of the drive holding the packages.
                    Assert.True(service.IsSpaceAvailable(Path.GetPathRoot(packages)));
                }

                string package = Directory.GetDirectories(packages).Single();
                Assert.Equal("Experiment1", Path.GetFileName(package));
                Assert.True(File.Exists(Path.Combine(package, "Experiment1.qcht")));
                string info = File.ReadAllText(Path.Combine(package, "PackageInfo.txt"));
                Assert.Contains("RunStatus=Completed", info);
                Assert.Contains("SerialNumber=SN-1", info);
            }
            finally
            {
                // Removes the packages and the experiment file together.
                Directory.Delete(data, true);
            }
        }

        [Fact]
        public void GeneratedReportArrivesWithItsSectionsAndFileName()
        {
            // This test builds its own aggregator and service rather than the module's container,
            // but sets the locator all the same.
            SetServiceLocator();
            EventAggregator eventAggregator = new EventAggregator();
            ReportGenerationCompletedArgs completed = null;
            ManualResetEvent arrived = new ManualResetEvent(false);
            eventAggregator.GetEvent<ReportGenerationCompletedEvent>().Subscribe(args => { completed = args; arrived.Set(); }, ThreadOption.PublisherThread, true, null);
            ReportGenerationWorkerParameter parameter = new ReportGenerationWorkerParameter { ReportFileNameForFooter = "/reports/Run1.pdf" };
            // One exception entry, so the exceptions data source has something to carry.
            parameter.ExceptionsList.Add(new DraviTec.CoreApp.ObjectModel.ReportTO.ExceptionTO());

            // Completion is awaited through the aggregator event, not through this call.
            new ReportGenerationService(eventAggregator, new BackgroundDispatcher()).GenerateReportAsync(new ServiceHandle(), parameter);

            Assert.True(arrived.WaitOne(10000));
            Assert.Null(completed.Error);
            Assert.Equal("/reports/Run1.pdf", completed.ReportFileName);
            // Same, not Equal: the data source holds the very list from the parameter, not a copy.
            Assert.Same(parameter.ExceptionsList, completed.DataSources.Single(d => d.Name == "ExceptionsList").Value);
        }
    }
}
