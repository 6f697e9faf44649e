namespace Ralsatra.ApplicationFramework.Foundation.Logging
{
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;

    using Microsoft.Practices.EnterpriseLibrary.Logging.Formatters;
    using Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners;

    /// <summary>
    /// Writes formatted log entries to a flat file and rolls the file over when it reaches
    /// <see cref="RollSizeMB"/>: the full file is renamed with a time stamp and a new one is
    /// started; only the newest <see cref="MaxRollFiles"/> rolled files are kept. A file that is
    /// closed is handed to the integrity provider, if one is set.
    /// </summary>
    public class RalsatraRollingFlatFileTraceListener : FormattedTextWriterTraceListener
    {
        private readonly object syncRoot = new object();

        private readonly string fileName;

        private readonly string header;

        private readonly string footer;

        private readonly string timeStampPattern;

        private readonly RollFileExistsBehavior rollFileExistsBehavior;

        private readonly RollInterval rollInterval;

        private IFileIntegrityProvider fileIntegrityProvider;

        private bool isShutDown;

        public RalsatraRollingFlatFileTraceListener(
            string fileName,
            string header,
            string footer,
            ILogFormatter formatter,
            int rollSizeMB,
            int maxRollFiles,
            string timeStampPattern,
            RollFileExistsBehavior rollFileExistsBehavior,
            RollInterval rollInterval)
            : base(OpenWriter(RootFileNameAndEnsureTargetFolderExists(fileName)), formatter)
        {
            this.fileName = RootFileNameAndEnsureTargetFolderExists(fileName);
            this.header = header;
            this.footer = footer;
            this.RollSizeMB = rollSizeMB;
            this.MaxRollFiles = maxRollFiles;
            this.timeStampPattern = timeStampPattern;
            this.rollFileExistsBehavior = rollFileExistsBehavior;
            this.rollInterval = rollInterval;
        }

        /// <summary>
        /// Gets or sets the size in MB at which the file rolls over; 0 or less never rolls.
        /// </summary>
        public int RollSizeMB { get; set; }

        /// <summary>
        /// Gets or sets how many rolled files are kept; 0 or less keeps all.
        /// </summary>
        public int MaxRollFiles { get; set; }

        /// <summary>
        /// Gets the full name of the file currently written.
        /// </summary>
        public string FileName
        {
            get { return this.fileName; }
        }

        /// <summary>
        /// Sets the provider that protects the integrity of closed log files.
        /// </summary>
        /// <param name="provider">The provider; null switches the protection off.</param>
        public void SetIntegrityService(IFileIntegrityProvider provider)
        {
            this.fileIntegrityProvider = provider;
        }

        /// <inheritdoc/>
        public override void TraceData(TraceEventCache eventCache, string source, TraceEventType eventType, int id, object data)
        {
            lock (this.syncRoot)
            {
                if (this.isShutDown)
                {
                    return;
                }

                this.RollIfNecessary();

                if (!string.IsNullOrEmpty(this.header))
                {
                    this.WriteLine(this.header);
                }

                base.TraceData(eventCache, source, eventType, id, data);

                if (!string.IsNullOrEmpty(this.footer))
                {
                    this.WriteLine(this.footer);
                }
            }
        }

        /// <summary>
        /// Closes the file; entries traced afterwards are dropped.
        /// </summary>
        public void Shutdown()
        {
            lock (this.syncRoot)
            {
                if (this.isShutDown)
                {
                    return;
                }

                this.isShutDown = true;
                this.CloseWriter();
                this.ApplyIntegrity(this.fileName);
            }
        }

        private static TextWriter OpenWriter(string path)
        {
            // Shared for reading, so the log can be read while it is written.
            var stream = new FileStream(path, FileMode.Append, FileAccess.Write, FileShare.ReadWrite | FileShare.Delete);
            return new StreamWriter(stream, new UTF8Encoding(false)) { AutoFlush = true };
        }

        private void CloseWriter()
        {
            if (this.Writer != null)
            {
                this.Writer.Flush();
                this.Writer.Close();
                this.Writer = null;
            }
        }

        private void ApplyIntegrity(string closedFileName)
        {
            if (this.fileIntegrityProvider != null && File.Exists(closedFileName))
            {
                this.fileIntegrityProvider.ApplyFileInfo(closedFileName);
            }
        }

        private void RollIfNecessary()
        {
            if (this.RollSizeMB <= 0)
            {
                return;
            }

            var file = new FileInfo(this.fileName);
            if (!file.Exists || file.Length < this.RollSizeMB * 1024L * 1024L)
            {
                return;
            }

            this.CloseWriter();

            var archiveFileName = this.GetArchiveFileName();
            if (File.Exists(archiveFileName))
            {
                File.Delete(archiveFileName);
            }

            File.Move(this.fileName, archiveFileName);
            this.ApplyIntegrity(archiveFileName);
            this.PurgeArchiveFiles();

            this.Writer = OpenWriter(this.fileName);
        }

        /// <summary>
        /// The rolled file keeps the name with the time stamp before the extension, e.g.
        /// "App-Main.20120101_120000.log"; with Increment a taken name gets a sequence number.
        /// </summary>
        private string GetArchiveFileName()
        {
            var directory = Path.GetDirectoryName(this.fileName);
            var baseName = Path.GetFileNameWithoutExtension(this.fileName);
            var extension = Path.GetExtension(this.fileName);
            var stamp = string.IsNullOrEmpty(this.timeStampPattern) ? string.Empty : "." + DateTime.Now.ToString(this.timeStampPattern, CultureInfo.InvariantCulture);

            var archiveFileName = Path.Combine(directory, baseName + stamp + extension);
            if (this.rollFileExistsBehavior == RollFileExistsBehavior.Increment)
            {
                var sequence = 1;
                while (File.Exists(archiveFileName))
                {
                    archiveFileName = Path.Combine(directory, baseName + stamp + "." + sequence.ToString(CultureInfo.InvariantCulture) + extension);
                    sequence++;
                }
            }

            return archiveFileName;
        }

        private void PurgeArchiveFiles()
        {
            if (this.MaxRollFiles <= 0)
            {
                return;
            }

            var directory = Path.GetDirectoryName(this.fileName);
            var pattern = Path.GetFileNameWithoutExtension(this.fileName) + ".*" + Path.GetExtension(this.fileName);
            var archives = new DirectoryInfo(directory).GetFiles(pattern)
                .Where(f => !string.Equals(f.FullName, this.fileName, StringComparison.OrdinalIgnoreCase))
                .OrderByDescending(f => f.LastWriteTimeUtc)
                .ThenByDescending(f => f.Name, StringComparer.Ordinal)
                .Skip(this.MaxRollFiles);

            foreach (var archive in archives)
            {
                archive.Delete();
            }
        }
    }
}
