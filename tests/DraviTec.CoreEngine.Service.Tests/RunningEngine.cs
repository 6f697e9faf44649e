[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace DraviTec.CoreEngine.Service.Tests
{
    using System;
    using System.IO;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Threading;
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

        private ICommunicationObject duplexChannel;

        public RunningEngine()
        {
            this.Folder = Path.Combine(Path.GetTempPath(), "engine-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(this.Folder);
            AppDomain.CurrentDomain.SetData("DataDirectory", this.Folder);
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string database in new[] { "CoreEngine.sdf", "AuditTrail.sdf" })
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, database), Path.Combine(this.Folder, database));
            }

            Program.IsSimulation = true;
            this.serviceHost = new WCFServiceHost();
            this.serviceHost.Start();
        }

        public string Folder { get; private set; }

        /// <summary>
        /// Stops the engine and starts it again on the same database, as the program's next start.
        /// </summary>
        public void Restart()
        {
            this.serviceHost.Stop();
            this.serviceHost.Dispose();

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
        /// A channel to the engine's monitoring, which calls back the given object. The channel an
        /// earlier test opened is closed first: the engine's TCP endpoint takes only so many
        /// sessions at once, and a further client waits until one times out.
        /// </summary>
        public T OpenDuplex<T>(object callback, string endpoint)
        {
            if (this.duplexChannel != null)
            {
                this.duplexChannel.Abort();
            }

            Binding binding = new NetTcpBinding(SecurityMode.None) { MaxReceivedMessageSize = int.MaxValue };
            T channel = new DuplexChannelFactory<T>(new InstanceContext(callback), binding, new EndpointAddress(TcpAddress + endpoint)).CreateChannel();
            this.duplexChannel = (ICommunicationObject)channel;
            return channel;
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
