using System;
using System.Configuration;
using System.Linq;
using System.ServiceProcess;
using System.Threading;

namespace DraviTec.CoreEngine.Service
{
    /// <summary>
    /// Starts the core engine: as a service (<c>ServiceBase.Run</c>, under mono-service), or with
    /// <c>-console</c> from a console until Ctrl+C.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Gets or sets whether the engine drives the robot simulator instead of the instrument:
        /// <c>-simulation</c> on the command line, or the "IsSimulation" app setting.
        /// </summary>
        internal static bool IsSimulation { get; set; }

        private static void Main(string[] args)
        {
            bool isSimulationSetting;
            IsSimulation = args.Contains("-simulation")
                || (bool.TryParse(ConfigurationManager.AppSettings["IsSimulation"], out isSimulationSetting) && isSimulationSetting);

            using (WCFServiceHost serviceHost = new WCFServiceHost())
            {
                if (!args.Contains("-console"))
                {
                    ServiceBase.Run(serviceHost);
                    return;
                }

                using (ManualResetEvent stopped = new ManualResetEvent(false))
                {
                    Console.CancelKeyPress += (sender, e) =>
                        {
                            e.Cancel = true;
                            stopped.Set();
                        };
                    serviceHost.Start();
                    Console.WriteLine("{0} started; Ctrl+C stops it.", serviceHost.ServiceName);
                    stopped.WaitOne();
                    serviceHost.Stop();
                }
            }
        }
    }
}
