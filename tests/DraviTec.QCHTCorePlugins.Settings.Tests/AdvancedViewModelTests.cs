/*
 * Checks that the advanced settings page, resolved from a Unity container, saves edited values
 * through the real SettingsService and writes one audit trail entry for each changed setting. The
 * constructor first removes any leftover settings folder. It then registers an event aggregator,
 * recording stubs for the logger, session controller and audit trail, and the persistence service,
 * so that saving goes through files on disk. After the page is saved, the test reloads the values
 * through a freshly resolved service and inspects the audit calls the stub recorded.
 */
using System;
using System.IO;
using System.Linq;
using DraviTec.Common.Infrastructure;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using DraviTec.CoreApp.ObjectModel.AuditTrail;
using DraviTec.QCHTCorePlugins.ObjectModel.Settings;
using DraviTec.QCHTCorePlugins.Settings.Dialogs.Steps.Advanced;
using DraviTec.QCHTCorePlugins.Settings.Services;
using Microsoft.Practices.Composite.Events;
using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.TestSupport.Utility;
using Ralsatra.GalteLin.Model;
using Unity;
using Xunit;

namespace DraviTec.QCHTCorePlugins.Settings.Tests
{
    /// <summary>
    /// xUnit runs the classes of one collection one after another. All three settings test classes
    /// share this name and the same data folder, so none of them can delete files another one is
    /// still using.
    /// </summary>
    [Collection("The settings files")]
    public class AdvancedViewModelTests : IDisposable
    {
        /// <summary>
        /// The settings folder, which the service tests expect as the root of the support package
        /// export path. It is deleted before and after each test.
        /// </summary>
        private readonly string dataPath = Path.GetFullPath("qcht-settings-data");
        /// <summary>
        /// Kept as a field so the test can read the recorded calls; only the proxy instance goes
        /// into the container.
        /// </summary>
        private readonly Recorder<IAuditTrailRepositoryProxy> auditTrail = new Recorder<IAuditTrailRepositoryProxy>();
        private readonly IUnityContainer container = new UnityContainer();

        public AdvancedViewModelTests()
        {
            // Removes files left by an earlier test, so the page starts from default settings.
            this.Dispose();
            var session = new Session(new UserInfo("anna", DateTime.Now, true), new ApplicationMode("Normal", "Normal"));
            // Property getters reach the proxy as methods named get_X, so only the CurrentSession
            // getter returns the session. Every other call gets null, or the default of a value
            // type.
            var sessionController = new Recorder<ISessionController> { Returns = call => call.MethodName == "get_CurrentSession" ? session : null };
            this.container.RegisterInstance<IEventAggregator>(new EventAggregator());
            this.container.RegisterInstance(new Recorder<IRalsatraLoggerFacade>().Instance);
            this.container.RegisterInstance(sessionController.Instance);
            this.container.RegisterInstance(this.auditTrail.Instance);
            this.container.RegisterType<ISettingsPersistenceService, SettingsService>();
            this.container.InjectMockViewType<AdvancedViewModel>();
        }

        public void Dispose()
        {
            if (Directory.Exists(this.dataPath))
            {
                Directory.Delete(this.dataPath, true);
            }
        }

        [Fact]
        public void SavingThePageStoresTheSettingsAndAuditsEachChange()
        {
            var page = this.container.Resolve<AdvancedViewModel>();
            // The page is prepared and then activated before its settings are touched, in the same
            // order the wizard test drives the wizard.
            page.Prepare(null);
            page.Activate();

            page.AdvancedSettings.PinchValveServicesDuration = 3;
            page.AdvancedSettings.MaxPinchValveOperations = 100;
            // Editing the settings object marks the page as changed; saving must clear the flag,
            // as asserted below.
            Assert.True(page.AreSettingsChanged);
            page.SaveSettings();

            Assert.False(page.AreSettingsChanged);
            // Unity builds a new instance for a type registration, so these values come from
            // storage, not from the page's own service.
            var saved = (QCHTAdvancedSettings)this.container.Resolve<ISettingsPersistenceService>().LoadAdvancedSettings();
            Assert.Equal(3, saved.PinchValveServicesDuration);
            Assert.Equal(100, saved.MaxPinchValveOperations);
            // Each audit call carries its message as the first argument. Two edits must give
            // exactly two calls, so any extra call on the audit proxy also fails the count.
            AuditTrailMessage[] entries = this.auditTrail.Calls.Select(c => (AuditTrailMessage)c.Args[0]).ToArray();
            Assert.Equal(2, entries.Length);
            Assert.All(entries, e => Assert.Equal(AuditTrailContext.ConfigurationSettingsWizard, e.Context));
            Assert.All(entries, e => Assert.Equal("anna", e.UserId));
        }
    }
}
