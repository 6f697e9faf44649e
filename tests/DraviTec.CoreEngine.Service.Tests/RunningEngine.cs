[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace DraviTec.CoreEngine.Service.Tests
{
    using System;
    using System.IO;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Threading;
    using DraviTec.Common.Infrastructure;
    using Ralsatra.ApplicationFramework.Foundation.Utility.Settings;
    using Xunit;

    /// <summary>
    /// The engine started once for all tests as Program starts it from a console (simulation on,
    /// as its configuration sets it), on the databases the build ships (copied into a folder of
    /// its own), and reached over WCF on localhost at the addresses of the tests' configuration.
    /// </summary>
    public sealed class RunningEngine : IDisposable
    {
        private const string HttpAddress = "http://127.0.0.1:18731/DraviTecCoreEngine/";

        private const string TcpAddress = "net.tcp://127.0.0.1:18732/DraviTecCoreEngine/";

        private WCFServiceHost serviceHost;

        private ICoreEngineMonitoringProxy monitoring;

        public RunningEngine()
        {
            this.Folder = Path.Combine(Path.GetTempPath(), "engine-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(this.Folder);
            AppDomain.CurrentDomain.SetData("DataDirectory", this.Folder);
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string database in new[] { "LabwareLibrary.sdf", "AuditTrail.sdf" })
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, database), Path.Combine(this.Folder, database));
            }

            Program.IsSimulation = true;
            this.serviceHost = new WCFServiceHost();
            this.serviceHost.Start();
        }

        public string Folder { get; private set; }

        public RecordingCallback Callback { get; } = new RecordingCallback();

        /// <summary>
        /// Stops the engine and starts it again on the same database, as the program's next start.
        /// </summary>
        public void Restart()
        {
            this.serviceHost.Stop();
            this.serviceHost.Dispose();
            if (this.monitoring != null)
            {
                ((ICommunicationObject)this.monitoring).Abort();
                this.monitoring = null;
            }

            // A thread of its own, as a new process has: nothing of this thread's calls is current there.
            var start = new Thread(() =>
            {
                this.serviceHost = new WCFServiceHost();
                this.serviceHost.Start();
            });
            start.Start();
            start.Join();
        }

        /// <summary>
        /// What the engine has written to one of its logs (Main, Error, Hardware) from the given
        /// length on.
        /// </summary>
        public static string Log(string name, long from = 0)
        {
            using (var stream = new FileStream(Path.Combine(GlobalApplicationSettings.LogDirectoryPath, "CoreEngine-" + name + ".log"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = new StreamReader(stream))
            {
                stream.Position = from;
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// A channel to one of the engine's request-reply endpoints.
        /// </summary>
        public T Open<T>(string endpoint)
        {
            BasicHttpBinding binding = new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue };
            binding.SendTimeout = TimeSpan.FromMinutes(5);
            return new ChannelFactory<T>(binding, new EndpointAddress(HttpAddress + endpoint)).CreateChannel();
        }

        /// <summary>
        /// The application's one monitoring client (a channel to the engine's monitoring that calls
        /// back <see cref="Callback"/>), its record cleared for the test that asks for it. One
        /// client serves all tests, as one serves the application: Mono's TCP listener takes only
        /// so many sessions, and a client closed or aborted does not always give its session back.
        /// </summary>
        public ICoreEngineMonitoringProxy Monitoring()
        {
            if (this.monitoring == null || ((ICommunicationObject)this.monitoring).State > CommunicationState.Opened)
            {
                Binding binding = new NetTcpBinding(SecurityMode.None) { MaxReceivedMessageSize = int.MaxValue };
                this.monitoring = new DuplexChannelFactory<ICoreEngineMonitoringProxy>(new InstanceContext(this.Callback), binding, new EndpointAddress(TcpAddress + "Monitoring")).CreateChannel();
            }

            this.Callback.Clear();
            return this.monitoring;
        }

        public void Dispose()
        {
            this.serviceHost.Stop();
            this.serviceHost.Dispose();
            try
            {
                Directory.Delete(this.Folder, true);
            }
            catch (IOException)
            {
            }
        }
    }

    [CollectionDefinition("Engine")]
    public class EngineCollection : ICollectionFixture<RunningEngine>
    {
    }
}
