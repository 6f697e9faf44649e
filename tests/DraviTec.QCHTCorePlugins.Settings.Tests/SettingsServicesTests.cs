/*
 * Recorder<T> is a RealProxy stub whose transparent proxy implements T. It records every call and
 * answers with a configured exception, a value from Returns, or a default. SettingsServicesTests
 * uses it for the core engine and the logger, next to the real SettingsService registered in a
 * Unity container. The tests check what AdvancedSettingsService passes to the engine's
 * FillMaintenanceSetting: defaults when nothing is saved, saved values after a round trip, and a
 * logged exception instead of a thrown one when the engine call fails. Each test starts and ends
 * with the settings folder deleted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.ServiceModel;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using DraviTec.QCHTCorePlugins.ObjectModel.Settings;
using DraviTec.QCHTCorePlugins.Settings.Services;
using Microsoft.Practices.Composite.Events;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Unity;
using Xunit;

namespace DraviTec.QCHTCorePlugins.Settings.Tests
{
    /// <summary>Records the calls made through an interface and optionally throws from them.</summary>
    internal class Recorder<T> : RealProxy
    {
        /// <summary>
        /// Every call is added in call order, including property getters and calls that end up
        /// throwing.
        /// </summary>
        public readonly List<IMethodCallMessage> Calls = new List<IMethodCallMessage>();

        /// <summary>
        /// When set, every call fails with this exception instead of returning a value.
        /// </summary>
        public Exception Throw;

        /// <summary>What a call returns; unset, a call returns the default of its return type.</summary>
        public Func<IMethodCallMessage, object> Returns;

        /// <summary>
        /// RealProxy needs the proxied type to build a transparent proxy that can be cast to T.
        /// </summary>
        public Recorder() : base(typeof(T))
        {
        }

        public T Instance
        {
            // Calls made on the returned object are routed into Invoke.
            get { return (T)this.GetTransparentProxy(); }
        }

        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            this.Calls.Add(call);
            if (this.Throw != null)
            {
                // This form of ReturnMessage makes the caller see the exception as thrown by its
                // own call.
                return new ReturnMessage(this.Throw, call);
            }

            Type returnType = ((System.Reflection.MethodInfo)call.MethodBase).ReturnType;
            object value = this.Returns != null ? this.Returns(call) : null;
            // A null result for a value type could not be unboxed at the caller, so it is replaced
            // by that type's default: an int method returns 0 and a bool method returns false.
            // Void is excluded because it has no instance.
            if (value == null && returnType.IsValueType && returnType != typeof(void))
            {
                value = Activator.CreateInstance(returnType);
            }

            // No out or ref arguments are passed back: the list is null and the count is 0.
            return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
        }
    }

    [Collection("The settings files")]
    public class SettingsServicesTests : IDisposable
    {
        private readonly string dataPath = Path.GetFullPath("qcht-settings-data");
        private readonly Recorder<ICoreEngineMaintenanceProxy> engine = new Recorder<ICoreEngineMaintenanceProxy>();
        private readonly Recorder<IRalsatraLoggerFacade> logger = new Recorder<IRalsatraLoggerFacade>();
        private readonly IUnityContainer container = new UnityContainer();

        public SettingsServicesTests()
        {
            this.Dispose();
            this.container.RegisterInstance<IEventAggregator>(new EventAggregator());
            this.container.RegisterInstance(this.logger.Instance);
            this.container.RegisterInstance(this.engine.Instance);
            this.container.RegisterType<ISettingsPersistenceService, SettingsService>();
        }

        public void Dispose()
        {
            if (Directory.Exists(this.dataPath))
            {
                Directory.Delete(this.dataPath, true);
            }
        }

        /// <summary>
        /// Assert.Single fails the test unless the engine received exactly one call, which must be
        /// FillMaintenanceSetting with the setting as its first argument.
        /// </summary>
        private MaintenanceSetting SentSetting()
        {
            IMethodCallMessage call = Assert.Single(this.engine.Calls);
            Assert.Equal("FillMaintenanceSetting", call.MethodName);
            return (MaintenanceSetting)call.Args[0];
        }

        [Fact]
        public void WithoutSavedSettingsTheDefaultsAreSentToTheEngine()
        {
            // The service is built directly on the container rather than resolved from it.
            AdvancedSettingsService service = new AdvancedSettingsService(this.container);

            service.SendSettingsToCoreEngine();

            MaintenanceSetting sent = this.SentSetting();
            // The expected defaults are 6 for the HEPA and vacuum filters, 12 for the pipettor
            // head and pinch valve, and usage limits of 5000 and 300000. The export path defaults
            // to SupportPackages inside the settings folder.
            Assert.Equal(6, sent.HEPAFilterMaxTime);
            Assert.Equal(12, sent.PipettorHeadMaxTime);
            Assert.Equal(12, sent.PinchValveMaxTime);
            Assert.Equal(6, sent.VacuumFilterMaxTime);
            Assert.Equal(5000, sent.PinchValveUsageLimit);
            Assert.Equal(300000, sent.PipettorHeadUsageLimit);
            Assert.Equal(Path.Combine(this.dataPath, "SupportPackages"), service.SupportPackageExportPath);
        }

        [Fact]
        public void SavedSettingsLoadBackAsThePluginsTypeAndAreWhatIsSent()
        {
            ISettingsPersistenceService persistence = this.container.Resolve<ISettingsPersistenceService>();
            // With no saved file, loading gives the defaults, which the test edits and saves.
            QCHTAdvancedSettings settings = (QCHTAdvancedSettings)persistence.LoadAdvancedSettings();
            settings.PinchValveServicesDuration = 3;
            // A null operation limit is expected to reach the engine as 0, as the
            // PipettorHeadUsageLimit assertion shows.
            settings.MaxPipettorHeadOperations = null;
            persistence.SaveAdvancedSettings(settings);
            QCHTGlobalSettings global = (QCHTGlobalSettings)persistence.LoadGlobalSettings();
            global.DecontaminationTime = 9;
            persistence.SaveGlobalSettings(global);

            new AdvancedSettingsService(this.container).SendSettingsToCoreEngine();

            MaintenanceSetting sent = this.SentSetting();
            // The saved pinch valve service duration of 3 arrives as PinchValveMaxTime, while
            // untouched values such as the HEPA filter time stay at their default of 6.
            Assert.Equal(3, sent.PinchValveMaxTime);
            Assert.Equal(0, sent.PipettorHeadUsageLimit);
            Assert.Equal(6, sent.HEPAFilterMaxTime);
            // A newly resolved service must load the global settings back as the plug-in's own
            // type, with the edited value.
            QCHTGlobalSettings loaded = Assert.IsType<QCHTGlobalSettings>(this.container.Resolve<ISettingsPersistenceService>().LoadGlobalSettings());
            Assert.Equal(9, loaded.DecontaminationTime);
        }

        [Fact]
        public void AnUnreachableEngineIsLoggedNotThrown()
        {
            // From here on, every engine call fails with this exception.
            this.engine.Throw = new EndpointNotFoundException("no engine");

            new AdvancedSettingsService(this.container).SendSettingsToCoreEngine();

            // The test passes only if SendSettingsToCoreEngine returns normally and the logger got
            // exactly one call, with the Exception category and the same exception object.
            IMethodCallMessage logged = Assert.Single(this.logger.Calls);
            Assert.Equal(RalsatraLogCategory.Exception, logged.Args[0]);
            Assert.Same(this.engine.Throw, logged.Args[1]);
        }
    }
}
