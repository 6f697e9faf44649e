/*
 * Runs the start-up checks of a WPF setup wizard for two instrument applications and supplies the
 * welcome text shown on its first screen. The constructor drives everything: it opens the log in
 * the instrument's folder, requires an administrator, stops if a second copy is running, writes
 * encrypted connection strings into the installer's own config, and checks the signature of the
 * XML setup file. It then reads from that file which application and plugin versions must be
 * installed and compares them with the installed files. The fields instrumentName, pluginName and
 * configListedFiles carry what the XML supplies into the later checks and the welcome text. A
 * failed check after the config change goes through ShowErrorDialog, which removes the connection
 * strings again and logs, and then the process ends; the Next, Cancel and Close handlers either
 * continue or undo the setup.
 */
namespace ConfigurationInstaller
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Configuration;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Security.Principal;
    using System.Windows;
    using System.Windows.Threading;
    using System.Xml;
    using Unity;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Foundation.Services;
    using Ralsatra.ApplicationFramework.Internationalization;

    /// <summary>
    /// View model of the welcome window; its only public property is ConfigWelcomeDescription, and
    /// changes to it are announced through PropertyChanged.
    /// </summary>
    public class InitialSetupWindowViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Holds the signer registration that VerifyDataSetupSignature resolves; each view model
        /// gets its own container.
        /// </summary>
        private IUnityContainer container = new UnityContainer();
        /// <summary>
        /// SoftwareName from the setup XML. It is set first while choosing the log folder and again
        /// in CheckTargetSystemAvailability, and it is tested case-insensitively for "dravitec" or
        /// "qiacubeht" throughout.
        /// </summary>
        private string instrumentName;
        private string pluginName;
        private string configWelcomeDescription;
        /// <summary>
        /// Starts as null and collects each non-blank InstalledData/File entry followed by a
        /// newline; if the XML lists none, it is still null when the welcome text is built.
        /// </summary>
        private string configListedFiles;

        /// <summary>
        /// Both application folders are combined under Program Files (x86) in
        /// CheckTargetSystemAvailability.
        /// </summary>
        private const string DravitecAppPath = @"Ralsatra\DraviTec\bin";
        private const string QiacubeHtAppPath = @"Ralsatra\QIAcubeHT\bin";
        private const string ConfigInstExe = "ConfigurationInstaller.exe";
        /// <summary>
        /// Relative, so it resolves against the current working directory rather than the
        /// executable's folder.
        /// </summary>
        private const string DataSetupFilePath = @"..\Resources\SetupFile\ConfigDataSetup.xml";
        private const string DefaultRuntimeLLPath = @"..\LL\PLE-LL.sdf";
        private const string DefaultCopiedLLPath = @"..\LL\LabwareLibrary.sdf";
        private const string coreEngineConfigFileName = "DraviTec.CoreEngine.Service.exe.config";
        private const string coreEngineExeFileName = "DraviTec.CoreEngine.Service.exe";
        private const string coreAppExeFileName = "DraviTec.CoreApp.exe";
        private const string qchtCoreAppExeFileName = "QCHT.CoreApp.exe";
        private const string geneExpPluginDllName = "DraviTec.QGAppPlugins.GeneExp.dll";
        private const string pPAPluginDllName = "DraviTec.QGAppPlugins.PPA.dll";
        private const string pPSPluginDllName = "DraviTec.QGAppPlugins.PSP.dll";
        private const string pPGPluginDllName = "DraviTec.QGAppPlugins.PGP.dll";
        private const string qchtPluginDllName = "DraviTec.QCHTAppPlugins.QIACubeHT.dll";
        /// <summary>
        /// Matched as substrings of the lower-cased PluginName; the longer names (pathogen, sample
        /// pooling, generic pcr) select the same DLLs as the short codes.
        /// </summary>
        private const string ppaPluginName = "ppa";
        private const string pspPluginName = "psp";
        private const string pgpPluginName = "pgp";
        private const string pathogenPluginName = "pathogen";
        private const string samplePoolingPluginName = "sample pooling";
        private const string genericPCRPluginName = "generic pcr";

        public InitialSetupWindowViewModel()
        {
            // The order of these steps matters. The logger is initialized before anything is
            // logged, also for a user who is not an administrator. The already-started check
            // comes before the shared config file is changed. The signer is registered before
            // VerifyDataSetupSignature resolves it.
            // CheckTargetSystemAvailability sets instrumentName, pluginName and configListedFiles,
            // which the running checks and the welcome text read later.
            Logger.InitializeLogger(GetTargetAppLogDirectoryPath());
            if (this.IsUserAdministrator())
            {
                if (IsAlreadyStarted())
                {
                    ShowApplicationAlreadyStartedMessage();
                    this.Shutdown();
                }
                ModifyAndEncryptConfigFile();
                // Logs the version of the installer executable in the working directory as the
                // Source line; the outer Path.Combine has one argument and returns it unchanged.
                LogSoftwareDetails("Source", FileVersionInfo.GetVersionInfo(Path.Combine(Path.Combine(Directory.GetCurrentDirectory(), ConfigInstExe))).ProductVersion, ConfigInstExe);
                Logger.RegisterInstance(this.container);
                this.container.RegisterType<ITalritroSignerService, TalritroSignerService>();
                VerifyDataSetupSignature();
                CheckTargetSystemAvailability();
                // Only instrument names containing one of the two words get a running-process
                // check; the comparison is case-insensitive through ToLower.
                if (!string.IsNullOrWhiteSpace(this.instrumentName) && this.instrumentName.ToLower().Contains("dravitec"))
                {
                    CheckDravitecApplicationRunning();
                }
                else if (!string.IsNullOrWhiteSpace(this.instrumentName) && this.instrumentName.ToLower().Contains("qiacubeht"))
                {
                    CheckQchtApplicationRunning();
                }
                SetWelcomeDescription();
            }
            else
            {
                // MessageType.Error.ToString() supplies the caption text "Error".
                MessageBox.Show(ConfigurationInstaller.Resources.ErrorMessages.AdminPreviliges_Error, MessageType.Error.ToString(), MessageBoxButton.OK, MessageBoxImage.Hand);
                LogOperationDetails(new RalsatraMessage(ConfigurationInstaller.Resources.ErrorMessages.MessageKeys.AdminPreviliges_Error), RalsatraLogLevel.Error);
                this.Shutdown();
            }
        }

        /// <summary>
        /// Reads the instrument name from the setup XML and returns the instrument's log folder
        /// under the parent of the all-users desktop folder; for example, a desktop of
        /// C:\Users\Public\Desktop gives C:\Users\Public\RALSATRA\DraviTec. It returns null when
        /// the setup file is missing. It returns an empty string when the instrument matches
        /// neither name or the folder does not exist, because Directory.Exists(null) is false. It
        /// also sets instrumentName as a side effect.
        /// </summary>
        private string GetTargetAppLogDirectoryPath()
        {
            string filePath = null;
            if (File.Exists(DataSetupFilePath))
            {
                XmlDocument settings = new XmlDocument();
                FileStream xmlStream = new FileStream(DataSetupFilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                settings.Load(xmlStream);
                XmlNode node = settings.SelectSingleNode("/QGNEWConfigurationInstaller/Compatibility");
                instrumentName = node.SelectSingleNode("SoftwareName").InnerText;
                string drive = Environment.GetFolderPath(Environment.SpecialFolder.CommonDesktopDirectory);
                // Cuts off the last path segment, leaving the parent folder of the public desktop.
                drive = drive.Substring(0, drive.LastIndexOf(System.IO.Path.DirectorySeparatorChar));
                var folderNames  = System.Enum.GetValues(typeof(System.Environment.SpecialFolder)).Cast<System.Environment.SpecialFolder>();

                foreach (var name in folderNames)
                {
                    System.Console.WriteLine(System.Environment.GetFolderPath(name));
                }

                if (instrumentName.ToLower().Contains("dravitec"))
                {
                    filePath = Path.Combine(drive, "RALSATRA","DraviTec");
                }
                else if (instrumentName.ToLower().Contains("qiacubeht"))
                {
                    filePath = Path.Combine(drive, "RALSATRA", "QiacubeHT");
                } 
                if (!Directory.Exists(filePath))
                {
                    filePath = string.Empty;
                }
            }
            return filePath;
        }

        /// <summary>
        /// Returns whether the current Windows identity is in the built-in Administrators role. Any
        /// exception is logged and counts as not an administrator, and the identity is disposed in
        /// every case.
        /// </summary>
        public bool IsUserAdministrator()
        {
            bool isAdmin;
            WindowsIdentity user = null;
            try
            {
                user = WindowsIdentity.GetCurrent();
                WindowsPrincipal principal = new WindowsPrincipal(user);
                isAdmin = principal.IsInRole(WindowsBuiltInRole.Administrator);
            }
            catch (UnauthorizedAccessException ex)
            {
                LogExceptions(ex);
                isAdmin = false;
            }
            catch (Exception ex)
            {
                LogExceptions(ex);
                isAdmin = false;
            }
            finally
            {
                if (user != null)
                {
                    user.Dispose();
                }
            }
            return isAdmin;
        }

        /// <summary>
        /// Environment.Exit ends the process at once with exit code 0, even from inside the
        /// constructor, so no later step runs.
        /// </summary>
        private void Shutdown()
        {
            Environment.Exit(0);
        }

        private static void ShowApplicationAlreadyStartedMessage()
        {
            string message = string.Empty;
            message = ConfigurationInstaller.Resources.ErrorMessages.ConfigInstAlreadyStarted_msg;
            MessageBox.Show(message, string.Empty, MessageBoxButton.OK, MessageBoxImage.Exclamation);
        }

        /// <summary>
        /// Another copy counts as running only if it has the assembly's process name, a different
        /// process id and the same executable path, so a copy started from another folder is not
        /// counted.
        /// </summary>
        private static bool IsAlreadyStarted()
        {
            var instanceName = Assembly.GetExecutingAssembly().GetName().Name;
            var currentProcess = Process.GetCurrentProcess();

            var runningProcess = from process in Process.GetProcessesByName(instanceName)
                                 where
                                   process.Id != currentProcess.Id &&
                                   process.MainModule.FileName == currentProcess.MainModule.FileName
                                 select process;
            return runningProcess.Any();
        }

        /// <summary>
        /// Adds the two connection strings to the installer's own .exe.config and saves, then
        /// encrypts the connectionStrings section with the DPAPI-based provider and saves again;
        /// DecryptAndDeleteConnString reverses this. Afterwards the cached section and the
        /// configuration system are reset, so later reads in this process see the file as written.
        /// </summary>
        private void ModifyAndEncryptConfigFile()
        {
            string filePath = Path.Combine(Directory.GetCurrentDirectory(), ConfigInstExe);
            Configuration config = ConfigurationManager.OpenExeConfiguration(filePath);
            ConnectionStringsSection configNode = config.GetSection("connectionStrings") as ConnectionStringsSection;
            const string newCeConnString = "data source=..\\LL\\PLE-LL.sdf;Password=<password>";
            const string newCopiedConnString = "data source=..\\LL\\LabwareLibrary.sdf;Password=<password>";
            configNode.ConnectionStrings.Add(new ConnectionStringSettings("SqlCePLELLDb", newCeConnString));
            configNode.ConnectionStrings.Add(new ConnectionStringSettings("SqlServerCeIdentDb", newCopiedConnString));
            config.Save();
            if (!configNode.SectionInformation.IsProtected)
            {
                // Encrypt the ConnectionStrings node in config.
                configNode.SectionInformation.ProtectSection("DataProtectionConfigurationProvider");
                // ForceSave makes the next Save write the section to the file even though only its
                // protection changed.
                configNode.SectionInformation.ForceSave = true;
            }
            config.Save();
            ConfigurationManager.RefreshSection("connectionStrings");
            // RefreshSection alone drops only one cached section; ResetConfigMechanism also clears
            // the static state of ConfigurationManager.
            this.ResetConfigMechanism();
        }

        /// <summary>
        /// Uses reflection to set private static fields of ConfigurationManager and
        /// ClientConfigPaths back to their start values, so the next ConfigurationManager access
        /// initializes again and reads the config file from disk. It depends on those private field
        /// names being present in the loaded framework.
        /// </summary>
        private void ResetConfigMechanism()
        {
            typeof(ConfigurationManager).GetField("s_initState", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
            typeof(ConfigurationManager).GetField("s_configSystem", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            typeof(ConfigurationManager).Assembly.GetTypes().Where(x => x.FullName == "System.Configuration.ClientConfigPaths").First().GetField("s_current", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        private void LogSoftwareDetails(string sourceOrTarget, string fileVersionInfo, string ConfigInstExe)
        {
            Logger.GetLogger().Log(RalsatraLogLevel.Information, RalsatraLogCategory.InformationBar, new RalsatraMessage(ConfigurationInstaller.Resources.InformationMessages.MessageKeys.soft_version, sourceOrTarget + " :\t" + ConfigInstExe + "\tVersion : " + fileVersionInfo));
        }

        public string ConfigWelcomeDescription
        {
            get
            {
                return this.configWelcomeDescription;
            }
            set
            {
                // Raises PropertyChanged only when the text actually changes.
                if (this.configWelcomeDescription != value)
                {
                    this.configWelcomeDescription = value;
                    this.NotifyPropertyChanged("ConfigWelcomeDescription");
                }
            }
        }

        private void SetWelcomeDescription()
        {
            // The message key takes two arguments: the instrument name and the newline-separated
            // file list.
            var welcomeMessage = new RalsatraMessage(ConfigurationInstaller.Resources.ErrorMessages.MessageKeys.Setup_Welcome_Message, this.instrumentName, this.configListedFiles);
            this.ConfigWelcomeDescription = welcomeMessage.ToString();
        }

        /// <summary>
        /// Reads the required application and plugin versions from the setup XML, finds the
        /// installed core app executable and plugin DLL, and compares their product versions; any
        /// missing file or mismatch shows an error and ends the process. A version part of -1 is a
        /// wildcard, and the expected version stops at the first -1. For example, major 2, minor 1,
        /// maintenance -1 and build 5 give "2.1". A major of -1 leaves the whole value "-1", which
        /// accepts any installed version.
        /// </summary>
        private void CheckTargetSystemAvailability()
        {
            string configProgramFiles = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
            string coreAppExePath = null;
            string pluginDllPath = null;
            string majorversion = null;
            string pluginmajorversion = null;
            string majorMinorversion = null;
            string majorMinorPluginversion = null;
            string majorMinorMainversion = null;
            string majorMinorMainPluginversion = null;
            string majorMinorMainbuildversion = null;
            string majorMinorMainbuildPluginversion = null;
            string pluginVersion = null;
            string coreAppPluginVersion = null;

            if (File.Exists(DataSetupFilePath))
            {
                XmlDocument settings = new XmlDocument();
                FileStream xmlStream = new FileStream(DataSetupFilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                settings.Load(xmlStream);
                XmlNode node = settings.SelectSingleNode("/QGNEWConfigurationInstaller/Compatibility");
                XmlNodeList listOfFiles = settings.SelectNodes("/QGNEWConfigurationInstaller/InstalledData/File");

                instrumentName = node.SelectSingleNode("SoftwareName").InnerText;
                pluginName = node.SelectSingleNode("PluginName").InnerText;

                majorversion = node.SelectSingleNode("SoftwareVersion/MajorVersion").InnerText.Trim();
                majorMinorversion = node.SelectSingleNode("SoftwareVersion/MinorVersion").InnerText.Trim();
                majorMinorMainversion = node.SelectSingleNode("SoftwareVersion/MaintenanceVersion").InnerText.Trim();
                majorMinorMainbuildversion = node.SelectSingleNode("SoftwareVersion/BuildVersion").InnerText.Trim();

                pluginmajorversion = node.SelectSingleNode("PluginVersion/MajorVersion").InnerText.Trim();
                majorMinorPluginversion = node.SelectSingleNode("PluginVersion/MinorVersion").InnerText.Trim();
                majorMinorMainPluginversion = node.SelectSingleNode("PluginVersion/MaintenanceVersion").InnerText.Trim();
                majorMinorMainbuildPluginversion = node.SelectSingleNode("PluginVersion/BuildVersion").InnerText.Trim();

                // pluginVersion holds the expected application version and coreAppPluginVersion
                // the expected plugin version; both start at the major part, so a major of -1
                // keeps them at "-1".
                pluginVersion = majorversion;
                coreAppPluginVersion = pluginmajorversion;

                // The log shows every part, with * for -1, so the example above logs "2.1.*.5";
                // the instrument name goes in the executable-name slot.
                LogSoftwareDetails("Target", String.Concat((majorversion == "-1" ? "*" : majorversion) + '.', (majorMinorversion == "-1" ? "*" : majorMinorversion) + '.', (majorMinorMainversion == "-1" ? "*" : majorMinorMainversion) + '.', (majorMinorMainbuildversion == "-1" ? "*" : majorMinorMainbuildversion)), instrumentName);

                if (!(majorversion.Trim() == "-1"))
                {
                    pluginVersion = majorversion;

                    if (!(majorMinorversion.Trim() == "-1"))
                    {
                        pluginVersion += "." + majorMinorversion;
                        if (!(majorMinorMainversion.Trim() == "-1"))
                        {
                            pluginVersion += "." + majorMinorMainversion;
                            if (!(majorMinorMainbuildversion.Trim() == "-1"))
                            {
                                pluginVersion += "." + majorMinorMainbuildversion;
                            }
                        }
                    }
                }
                if (!(pluginmajorversion.Trim() == "-1"))
                {
                    coreAppPluginVersion = pluginmajorversion;

                    if (!(majorMinorPluginversion.Trim() == "-1"))
                    {
                        coreAppPluginVersion += "." + majorMinorPluginversion;
                        if (!(majorMinorMainPluginversion.Trim() == "-1"))
                        {
                            coreAppPluginVersion += "." + majorMinorMainPluginversion;
                            if (!(majorMinorMainbuildPluginversion.Trim() == "-1"))
                            {
                                coreAppPluginVersion += "." + majorMinorMainbuildPluginversion;
                            }
                        }
                    }
                }

                foreach (XmlNode nodeObj in listOfFiles)
                {
                    if (!string.IsNullOrWhiteSpace(nodeObj.InnerText))
                    {
                        // Appending to the initial null gives just the entry text, so the first
                        // entry has no leading separator.
                        this.configListedFiles += nodeObj.InnerText + "\n";
                    }
                }
                xmlStream.Close();
            }
            else
            {
                // Without the setup file the process ends here, after the error dialog, and the
                // instrument checks below are never reached.
                RalsatraMessage message = new RalsatraMessage(ConfigurationInstaller.Resources.ErrorMessages.MessageKeys.Config_Setup_File_Error);
                ShowErrorDialog(message);
                Environment.Exit(0);
            }

            // If the instrument name contains neither word, both paths stay null;
            // File.Exists(null) is false, so the not-installed error for the application follows.
            if (instrumentName.ToLower().Contains("dravitec"))
            {
                coreAppExePath = Path.Combine(configProgramFiles, DravitecAppPath, coreAppExeFileName);
                // The gene expression DLL is the default, and each later match replaces it. A name
                // matching several groups therefore ends on the last one, with PGP taking
                // precedence over PSP and PSP over PPA.
                pluginDllPath = Path.Combine(configProgramFiles, DravitecAppPath, geneExpPluginDllName);
                if (pluginName.ToLower().Contains(ppaPluginName) || pluginName.ToLower().Contains(pathogenPluginName))
                {
                    pluginDllPath = Path.Combine(configProgramFiles, DravitecAppPath, pPAPluginDllName);
                }
                if (pluginName.ToLower().Contains(pspPluginName) || pluginName.ToLower().Contains(samplePoolingPluginName))
                {
                    pluginDllPath = Path.Combine(configProgramFiles, DravitecAppPath, pPSPluginDllName);
                }
                if (pluginName.ToLower().Contains(pgpPluginName) || pluginName.ToLower().Contains(genericPCRPluginName))
                {
                    pluginDllPath = Path.Combine(configProgramFiles, DravitecAppPath, pPGPluginDllName);
                }
            }
            else if (instrumentName.ToLower().Contains("qiacubeht"))
            {
                coreAppExePath = Path.Combine(configProgramFiles, QiacubeHtAppPath, qchtCoreAppExeFileName);
                pluginDllPath = Path.Combine(configProgramFiles, QiacubeHtAppPath, qchtPluginDllName);
            }

            // A missing executable is reported before a missing plugin, and the process ends at
            // the first one found; a -1 version is shown as empty text in the message.
            if (!File.Exists(coreAppExePath) || !File.Exists(pluginDllPath))
            {
                if (!File.Exists(coreAppExePath))
                {
                    if (pluginVersion.Trim() == "-1")
                    {
                        pluginVersion = string.Empty;
                    }
                    RalsatraMessage message = new RalsatraMessage(ConfigurationInstaller.Resources.ErrorMessages.MessageKeys.Appln_NotInstalled_Error, instrumentName, pluginVersion);
                    ShowErrorDialog(message);
                    System.Environment.Exit(0);
                }

                if (!File.Exists(pluginDllPath))
                {
                    if (coreAppPluginVersion.Trim() == "-1")
                    {
                        coreAppPluginVersion = string.Empty;
                    }
                    RalsatraMessage message = new RalsatraMessage(ConfigurationInstaller.Resources.ErrorMessages.MessageKeys.Plugin_NotInstalled_Error, pluginName, coreAppPluginVersion);
                    ShowErrorDialog(message);
                    Environment.Exit(0);
                }
            }
            else
            {
                int numberOfDot = pluginVersion.Count(x => x == '.');
                FileVersionInfo coreAppExeVersionInfo = FileVersionInfo.GetVersionInfo(coreAppExePath);
                string pluginVersionData = coreAppExeVersionInfo.ProductVersion;
                string actualPluginVersion = null;
                string[] pluginSpplitVersion = pluginVersionData.Split('.');

                if (numberOfDot > 0)
                {
                    for (int i = 0; i <= numberOfDot; i++)
                    {
                        actualPluginVersion = actualPluginVersion + pluginSpplitVersion[i] + ".";
                    }
                    actualPluginVersion = actualPluginVersion.Remove(actualPluginVersion.LastIndexOf('.'));
                }
                else if (pluginVersion == "-1")
                {
                    actualPluginVersion = pluginVersion;
                }
                else
                {
                    actualPluginVersion = pluginSpplitVersion[0];
                }

                // The plugin DLL's ProductVersion is cut the same way, to the number of parts in
                // the expected plugin version.
                int numberOfCoreAppDot = coreAppPluginVersion.Count(x => x == '.');
                FileVersionInfo pluginExeVersionInfo = FileVersionInfo.GetVersionInfo(pluginDllPath);
                string pluginDllVersionData = pluginExeVersionInfo.ProductVersion;
                string actualpluginDllVersion = null;
                string[] pluginDllSpplitVersion = pluginDllVersionData.Split('.');

                if (numberOfCoreAppDot > 0)
                {
                    for (int i = 0; i <= numberOfCoreAppDot; i++)
                    {
                        actualpluginDllVersion = actualpluginDllVersion + pluginDllSpplitVersion[i] + ".";
                    }
                    actualpluginDllVersion = actualpluginDllVersion.Remove(actualpluginDllVersion.LastIndexOf('.'));
                }
                else if (coreAppPluginVersion == "-1")
                {
                    actualpluginDllVersion = coreAppPluginVersion;
                }
                else
                {
                    actualpluginDllVersion = pluginDllSpplitVersion[0];
                }

                // The application is checked before the plugin; each message shows the expected
                // version and the full installed ProductVersion.
                if (!(actualPluginVersion.Equals(pluginVersion)))
                {
                    RalsatraMessage message = new RalsatraMessage(ConfigurationInstaller.Resources.ErrorMessages.MessageKeys.Appln_VersionMismatch_Error, instrumentName, pluginVersion, pluginVersionData);
                    ShowErrorDialog(message);
                    Environment.Exit(0);
                }

                if (!(actualpluginDllVersion.Equals(coreAppPluginVersion)))
                {
                    RalsatraMessage message = new RalsatraMessage(ConfigurationInstaller.Resources.ErrorMessages.MessageKeys.Plugin_VersionMismatch_Error, pluginName, coreAppPluginVersion, pluginDllVersionData);
                    ShowErrorDialog(message);
                    Environment.Exit(0);
                }
            }
        }

        /// <summary>
        /// Shows the message with the main window as owner. From another thread, the call is
        /// marshalled to the UI thread through the dispatcher, and Invoke waits until the box is
        /// closed. It then removes the connection strings and logs the message as an error. Callers
        /// end the process right after, so this is their last cleanup.
        /// </summary>
        private void ShowErrorDialog(RalsatraMessage msg)
        {
            if (Application.Current.Dispatcher.CheckAccess())
            {
                MessageBox.Show(Application.Current.MainWindow, msg.ToStringUIWithId(), "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
            {
                Application.Current.Dispatcher.Invoke(
                    DispatcherPriority.Normal,
                    new Action(delegate()
                    {
                        MessageBox.Show(Application.Current.MainWindow, msg.ToStringUIWithId(), "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                        return;
                    }));
            }
            DecryptAndDeleteConnString();
            LogOperationDetails(msg, RalsatraLogLevel.Error);
        }

        private void LogOperationDetails(RalsatraMessage logMessage, RalsatraLogLevel messageType)
        {
            Logger.GetLogger().Log(messageType, RalsatraLogCategory.InformationBar, logMessage);
        }

        private void LogExceptions(Exception ex)
        {
            Logger.GetLogger().Log(RalsatraLogCategory.InformationBar, ex);
        }

        private void CheckDravitecApplicationRunning()
        {
            // Example: ...\Ralsatra\DraviTec\bin\DraviTec.CoreApp.exe is cut to
            // ...\Ralsatra\DraviTec\, which contains DraviTec, so the first such process shows the
            // error and ends the setup; this Contains test is case-sensitive.
            Process[] processByName = Process.GetProcessesByName("DraviTec.CoreApp");
            foreach (var processInstance in processByName)
            {
                string fullFileName = processInstance.MainModule.FileName;
                // Everything from the last "Bin" in any case (the folders end in "bin") onward is
                // cut off, so the remaining install folder name tells which instance is running.
                // Only a process whose folder contains the instrument's name blocks the setup.
                string filePath = fullFileName.Remove(fullFileName.LastIndexOf("Bin", StringComparison.OrdinalIgnoreCase));
                if (filePath.Contains("DraviTec"))
                {
                    RalsatraMessage message = new RalsatraMessage(ConfigurationInstaller.Resources.ErrorMessages.MessageKeys.QG_Running_Error);
                    ShowErrorDialog(message);
                    Environment.Exit(0);
                }
            }
        }

        /// <summary>
        /// Works like CheckDravitecApplicationRunning for QCHT.CoreApp, with a case-sensitive
        /// folder test on QIAcubeHT spelled as in QiacubeHtAppPath.
        /// </summary>
        private void CheckQchtApplicationRunning()
        {
            Process[] processByName = Process.GetProcessesByName("QCHT.CoreApp");
            foreach (var processInstance in processByName)
            {
                string fullFileName = processInstance.MainModule.FileName;
                string filePath = fullFileName.Remove(fullFileName.LastIndexOf("Bin", StringComparison.OrdinalIgnoreCase));
                if (filePath.Contains("QIAcubeHT"))
                {
                    RalsatraMessage message = new RalsatraMessage(ConfigurationInstaller.Resources.ErrorMessages.MessageKeys.QCHT_Running_Error);
                    ShowErrorDialog(message);
                    Environment.Exit(0);
                }
            }
        }

        /// <summary>
        /// Builds the full path of the setup XML from the working directory and lets the registered
        /// signer check it; a failed check ends the process before any version data from the file
        /// is used.
        /// </summary>
        private void VerifyDataSetupSignature()
        {
            string filePath = Path.Combine(Directory.GetCurrentDirectory(), DataSetupFilePath);
            ITalritroSignerService signer = this.container.Resolve<ITalritroSignerService>();
            if (!signer.VerifySignature(filePath))
            {
                RalsatraMessage message = new RalsatraMessage(ConfigurationInstaller.Resources.ErrorMessages.MessageKeys.Config_Corrupt_Error);
                ShowErrorDialog(message);
                Environment.Exit(0);
            }
        }

        private void NotifyPropertyChanged(string propertyName)
        {
            // Does nothing when no handler is attached.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Logs the click and makes a new MainWindow the application's main window, so later error
        /// dialogs are owned by it. It shows the window modally, so this call returns only when
        /// that window closes.
        /// </summary>
        public void OnNextExecute()
        {
            RalsatraMessage message = new RalsatraMessage(ConfigurationInstaller.Resources.ErrorMessages.MessageKeys.NextBtn_click_welcome_screen);
            LogOperationDetails(message, RalsatraLogLevel.Information);
            var mainWindow = new MainWindow();
            Application.Current.MainWindow = mainWindow;
            mainWindow.ShowDialog();
        }

        /// <summary>
        /// Logs the click, removes the connection strings added at start-up, and shuts the
        /// application down.
        /// </summary>
        public void OnCancelExecute()
        {
            RalsatraMessage message = new RalsatraMessage(ConfigurationInstaller.Resources.ErrorMessages.MessageKeys.CancelBtn_click_welcome_screen);
            LogOperationDetails(message, RalsatraLogLevel.Information);
            DecryptAndDeleteConnString();
            Application.Current.Shutdown();
        }

        /// <summary>
        /// Logs and removes the connection strings like Cancel, but does not call Shutdown itself.
        /// </summary>
        public void OnCloseExecute()
        {
            RalsatraMessage message = new RalsatraMessage(ConfigurationInstaller.Resources.ErrorMessages.MessageKeys.CloseBtn_click_welcome_screen);
            LogOperationDetails(message, RalsatraLogLevel.Information);
            DecryptAndDeleteConnString();
        }

        /// <summary>
        /// Opens the same .exe.config as ModifyAndEncryptConfigFile, decrypts the section if it is
        /// protected and saves, then clears every connection string and saves again, leaving an
        /// empty section in plain form. When the section is already plain and empty, it only saves
        /// an unchanged file.
        /// </summary>
        private void DecryptAndDeleteConnString()
        {
            string filePath = Path.Combine(Directory.GetCurrentDirectory(), ConfigInstExe);
            Configuration config = ConfigurationManager.OpenExeConfiguration(filePath);
            ConnectionStringsSection configNode = config.GetSection("connectionStrings") as ConnectionStringsSection;
            if (configNode != null)
            {
                if (configNode.SectionInformation.IsProtected)
                {
                    // Decrypt the ConnectionStrings node in config.
                    configNode.SectionInformation.UnprotectSection();
                    config.Save();
                }
                configNode.ConnectionStrings.Clear();
            }
            config.Save();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Only Error is used, as the caption text "Error" through ToString.
        /// </summary>
        private enum MessageType
        {
            Error,
            Warning,
            Information
        }
    }
}
