namespace DraviTec.CoreApp.Infrastructure.Services
{
    using System;
    using System.Configuration;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using DraviTec.Common.Infrastructure;
    using DraviTec.CoreApp.ObjectModel.DataType;
    using DraviTec.CoreApp.ObjectModel.Experiments;
    using Unity;
    using Instrument = DraviTec.Common.Infrastructure.Instrument;

    /// <summary>
    /// Keeps the support packages in the folder "SupportPackages" of the application's data
    /// folder (appSettings "ApplicationDataPath"). A package is a folder: the run's package is
    /// named after its experiment file (so the package created for a new experiment is the one its
    /// run updates), the export package after the application's version ("X.X.X.X_Export"). It holds copies of the experiment, kit and additional files and
    /// a "PackageInfo.txt" with the instrument type and serial number, the run status and start.
    /// </summary>
    public class SupportPackageService : ISupportPackageService
    {
        private const string PackageInfoFileName = "PackageInfo.txt";

        /// <summary>The packages older than this are deleted.</summary>
        private static readonly TimeSpan PackageLifetime = TimeSpan.FromDays(90);

        /// <summary>The free space a drive needs for a package.</summary>
        private const long RequiredFreeSpace = 100L * 1024 * 1024;

        private readonly string packageFolder;

        [InjectionConstructor]
        public SupportPackageService()
            : this(Path.Combine(ConfigurationManager.AppSettings["ApplicationDataPath"] ?? string.Empty, "SupportPackages"))
        {
        }

        public SupportPackageService(string packageFolder)
        {
            this.packageFolder = packageFolder;
        }

        public void DeleteOldPackages()
        {
            if (!Directory.Exists(this.packageFolder))
            {
                return;
            }

            DateTime oldest = DateTime.Now - PackageLifetime;
            foreach (string package in Directory.GetDirectories(this.packageFolder))
            {
                if (Directory.GetLastWriteTime(package) < oldest)
                {
                    Directory.Delete(package, true);
                }
            }
        }

        public void CreateOrUpdatePackage(InstrumentType instrumentType, RunStatus runStatus, string experimentFilePath, string kitFilePath, string additionalFilePath, Instrument instrument, AssayBase assay, DateTime? runStartTime = null)
        {
            string package = Path.Combine(this.packageFolder, GetPackageName(runStatus, experimentFilePath));
            Directory.CreateDirectory(package);

            foreach (string file in new[] { experimentFilePath, kitFilePath, additionalFilePath })
            {
                if (!string.IsNullOrEmpty(file) && File.Exists(file))
                {
                    File.Copy(file, Path.Combine(package, Path.GetFileName(file)), true);
                }
            }

            File.WriteAllLines(Path.Combine(package, PackageInfoFileName), new[]
            {
                "InstrumentType=" + instrumentType,
                "SerialNumber=" + (instrument == null ? string.Empty : instrument.SerialNumber),
                "RunStatus=" + runStatus,
                "RunStartTime=" + (runStartTime.HasValue ? runStartTime.Value.ToString("o", CultureInfo.InvariantCulture) : string.Empty),
                "Updated=" + DateTime.Now.ToString("o", CultureInfo.InvariantCulture)
            });
            Directory.SetLastWriteTime(package, DateTime.Now);
        }

        public bool IsSpaceAvailable(string drive)
        {
            return new DriveInfo(drive).AvailableFreeSpace >= RequiredFreeSpace;
        }

        /// <summary>
        /// Nothing is held open between the calls.
        /// </summary>
        public void Dispose()
        {
        }

        private static string GetPackageName(RunStatus runStatus, string experimentFilePath)
        {
            if (runStatus == RunStatus.Export || string.IsNullOrEmpty(experimentFilePath))
            {
                Assembly application = Assembly.GetEntryAssembly() ?? typeof(SupportPackageService).Assembly;
                return application.GetName().Version + "_" + RunStatus.Export;
            }

            return Path.GetFileNameWithoutExtension(experimentFilePath);
        }
    }
}
