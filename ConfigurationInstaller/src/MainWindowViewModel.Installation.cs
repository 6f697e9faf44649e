/*
 * Runs the configuration install on a background worker. It checks the Lua script and the selected
 * product's core engine config, then gets the installed labware library's path from
 * GetCurrentLabwareLibraryPath and works on a copy placed beside DefaultRuntimeLLPath. It calls
 * StopCoreEngineService and updates the copy through UpdateLabwareLibraryDb, an optional SQL
 * script and a Lua script. It then copies kit, icon and cycler files into the product's data
 * folders, writes the copy back over the installed library and starts the service again,
 * publishing each stage through ProgressPercentage and checking CancellationPending between
 * stages. Audit trail rows for start and for finish or failure go into AuditTrail.sdf beside the
 * installed library. Each stage that fails shows its own dialog and throws
 * ConfigurationCustomException, so the outer handler records the failure without a second dialog,
 * and the finally block clears the config connection strings and makes sure a service start was
 * attempted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Data.SqlServerCe;
using System.Data.Sql;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using NLua;
using System.ServiceProcess;
using System.Xml;
using ConfigurationInstaller.Resources;
using Unity;
using DraviTec.CoreEngine.Infrastructure;
using System.Windows.Threading;
using DraviTec.CoreEngine.ObjectModel;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Foundation;
using System.Windows;
using Ralsatra.ApplicationFramework.Internationalization;
using DraviTec.CoreEngine.PersistenceAccess;

namespace ConfigurationInstaller
{
    public partial class MainWindowViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Calling LabwareLibrary, Plate,Audit trail updation and Files copy to respective kit configuration folder.
        /// </summary>
        /// <param name="worker">BackgroundWorker</param>
        public void OnOkExecute(BackgroundWorker worker)
        {
            // Two kinds of failure reach the handlers at the bottom: a
            // ConfigurationCustomException, whose dialog was already shown where it was thrown,
            // and any other exception, which still needs a dialog there.
            try
            {
                // Registers the logger first, because LogOperationDetails and LogExceptions fetch
                // it through Logger.GetLogger, and every error path below logs before doing
                // anything else.
                Logger.RegisterInstance(container);

                // The Lua script is checked up front, before StopCoreEngineService is called or
                // any file is touched, so a missing script ends the run with nothing changed.
                if (!System.IO.File.Exists(LuaFilePath))
                {
                    RalsatraMessage msgerror = new RalsatraMessage(ConfigurationInstaller.Resources.ErrorMessages.MessageKeys.Lua_Script_Error);
                    ShowErrorDialog(msgerror);
                    throw new ConfigurationCustomException();
                }
                // Both products live under the 32-bit Program Files folder, e.g. C:\Program Files
                // (x86)\Ralsatra\QIAcubeHT\bin plus the config file name; the selection flags only
                // choose the product subfolder.
                string commonAppFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
                string coreEngineConfigPath = null;
                string coreEngineExePath = null;

                string currentLabwareLibrartPath = null;

                #region Getting LL path

                // If neither QCHTSelected nor QGSelected is set, both paths stay null and are
                // passed on as null.
                if (QCHTSelected)
                {
                    coreEngineConfigPath = System.IO.Path.Combine(commonAppFolderPath, @"Ralsatra\QIAcubeHT\bin", coreEngineConfigFileName);
                    coreEngineExePath = System.IO.Path.Combine(commonAppFolderPath, @"Ralsatra\QIAcubeHT\bin", coreEngineExeFileName);
                    if (!System.IO.File.Exists(coreEngineConfigPath))
                    {
                        RalsatraMessage msgerror = new RalsatraMessage(ConfigurationInstaller.Resources.ErrorMessages.MessageKeys.ConfigPath_Error, coreEngineConfigPath);
                        ShowErrorDialog(msgerror);
                        throw new ConfigurationCustomException();
                    }
                }
                else if (QGSelected)
                {
                    coreEngineConfigPath = System.IO.Path.Combine(commonAppFolderPath, @"Ralsatra\DraviTec\bin", coreEngineConfigFileName);
                    coreEngineExePath = System.IO.Path.Combine(commonAppFolderPath, @"Ralsatra\DraviTec\bin", coreEngineExeFileName);
                    if (!System.IO.File.Exists(coreEngineConfigPath))
                    {
                        RalsatraMessage msgerror = new RalsatraMessage(ConfigurationInstaller.Resources.ErrorMessages.MessageKeys.ConfigPath_Error, coreEngineConfigPath);
                        ShowErrorDialog(msgerror);
                        throw new ConfigurationCustomException();
                    }
                }

                try
                {
                    currentLabwareLibrartPath = GetCurrentLabwareLibraryPath(coreEngineExePath);
                    // The installed library's folder becomes installedQGDataPath, which
                    // FillLabwareVersion and GetLabwareLibraryVersion read later. AuditTrail.sdf
                    // in the same folder is where SaveAuditTrailMessage writes. The start entry is
                    // written here, so from this point on a failure can be followed by a matching
                    // failure entry.
                    installedQGDataPath = System.IO.Path.GetDirectoryName(currentLabwareLibrartPath);
                    installedAuditTrailPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(currentLabwareLibrartPath), "AuditTrail.sdf");
                    SaveAuditTrailMessage(true);
                    ProgressPercentage = 10;
                }
                catch (Exception)
                {
                    // Any exception while locating the library or writing the start entry,
                    // including one rethrown by SaveAuditTrailMessage, is reported as a
                    // configuration load error.
                    RalsatraMessage msg = new RalsatraMessage(ConfigurationInstaller.Resources.ErrorMessages.MessageKeys.Config_Load_Error);
                    ShowErrorDialog(msg);
                    throw new ConfigurationCustomException();
                }

                #endregion

                #region Getting Default LL

                // The path found above must name an existing file; otherwise the run stops before
                // StopCoreEngineService is called or anything is copied.
                if (!System.IO.File.Exists(currentLabwareLibrartPath))
                {
                    RalsatraMessage msg = new RalsatraMessage(ConfigurationInstaller.Resources.ErrorMessages.MessageKeys.Default_LL_Error);
                    ShowErrorDialog(msg);
                    throw new ConfigurationCustomException();
                }

                #endregion

                #region Copy default LL

                //Copy LL
                try
                {
                    // With cancellation already pending, nothing is copied and CopiedLLPath keeps
                    // its previous value, so the File.Exists checks further down decide whether
                    // the later stages run.
                    if (!worker.CancellationPending)
                    {
                        // The copy keeps the installed library's file name but goes into the
                        // folder of DefaultRuntimeLLPath, e.g. installed D:\A\LL.sdf and runtime
                        // E:\B\R.sdf give E:\B\LL.sdf. All later edits are made to this working
                        // copy, not to the installed file.
                        this.CopiedLLPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(DefaultRuntimeLLPath), System.IO.Path.GetFileName(currentLabwareLibrartPath));


                        // Overwrite is allowed, so a working copy left over from an earlier run is
                        // replaced.
                        System.IO.File.Copy(currentLabwareLibrartPath, this.CopiedLLPath, true);

                        ProgressPercentage = 15;
                    }
                }
                catch (Exception)
                {
                    RalsatraMessage msg = new RalsatraMessage(ConfigurationInstaller.Resources.ErrorMessages.MessageKeys.LL_Copy_Error);
                    ShowErrorDialog(msg);
                    throw new ConfigurationCustomException();
                }
                #endregion

                // InitializePersistenceAccess and StopCoreEngineService run only once the working
                // copy exists, so every failure in the earlier stages happens before either of
                // them is called.
                InitializePersistenceAccess();

                StopCoreEngineService();

                ProgressPercentage = 25;


                #region Versioning of LL

                // Versioning runs only when both the working copy and the runtime library exist;
                // otherwise it is skipped without a message and the run continues.
                if (File.Exists(CopiedLLPath) && File.Exists(DefaultRuntimeLLPath) && !worker.CancellationPending)
                {
                    this.UpdateLabwareLibraryDb();
                }

                ProgressPercentage = 40;
                #endregion

                #region Run Sql script
                // The SQL script is optional. A cancellation at this point ends the run, while a
                // missing working copy only shows an error and lets the run continue without the
                // script.
                if (File.Exists(SqlScriptPath))
                {
                    if (File.Exists(CopiedLLPath))
                    {
                        if (!worker.CancellationPending)
                        {
                            UpdateCopiedLLWithScript(CopiedLLPath);
                        }
                        else
                        {
                            throw new ConfigurationCustomException();
                        }
                    }
                    else
                    {
                        RalsatraMessage msgerror = new RalsatraMessage(ConfigurationInstaller.Resources.ErrorMessages.MessageKeys.LL_Copied_Error);
                        ShowErrorDialog(msgerror);
                    }
                }

                #endregion

                ProgressPercentage = 50;

                #region Calling LUA Script for plate changes

                string desktopPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonDesktopDirectory);
                // Drops the last path segment of the common desktop folder, e.g.
                // C:\Users\Public\Desktop gives C:\Users\Public. That folder is the base of every
                // kit, icon and cycler destination folder below.
                string desktopPathSubstring = desktopPath.Substring(0, desktopPath.LastIndexOf('\\'));

                try
                {
                    // The interpreter is disposed after the script runs, and any error raised
                    // while loading or running the file becomes a LUA_Error dialog; this code
                    // passes the script no values.
                    using (Lua lua = new Lua())
                    {
                        if (!worker.CancellationPending)
                        {
                            lua.DoFile(LuaFilePath);
                        }
                    }

                }
                catch (Exception)
                {
                    RalsatraMessage msg = new RalsatraMessage(ConfigurationInstaller.Resources.ErrorMessages.MessageKeys.LUA_Error);
                    ShowErrorDialog(msg);
                    throw new ConfigurationCustomException();
                }

                ProgressPercentage = 60;
                #endregion

                #region Copy of files to kit configuration folder

                // The copy loops have no try block of their own, so an IO or XML error here
                // reaches the general catch and is shown as ConfigInst_Error together with the
                // exception.
                if (!worker.CancellationPending)
                {
                    if (QCHTSelected)
                    {
                        qchtInstalledKitFolder = string.Format(desktopPathSubstring + @"\RALSATRA\QIAcubeHT\QIAcubeHTData\KitConfiguration");
                        // Each source file overwrites any file of the same name in the
                        // destination, and any file whose path contains ReadMe.txt is skipped.
                        // Names and versions are appended in step, so index i of QCHTKitFiles
                        // matches index i of QCHTKitFilesVersion when GetInstallationLogMessage
                        // walks them.
                        foreach (string QCHTKitfile in Directory.GetFiles(QchtKitFilesPath))
                        {
                            if (!QCHTKitfile.Contains("ReadMe.txt"))
                            {
                                System.IO.File.Copy(QCHTKitfile, System.IO.Path.Combine(qchtInstalledKitFolder, System.IO.Path.GetFileName(QCHTKitfile)), true);

                                RalsatraMessage msg = new RalsatraMessage(ConfigurationInstaller.Resources.InformationMessages.MessageKeys.KitFile_added, System.IO.Path.GetFileName(QCHTKitfile), System.IO.Path.Combine(qchtInstalledKitFolder, System.IO.Path.GetFileName(QCHTKitfile)));
                                LogOperationDetails(msg, RalsatraLogLevel.Information);

                                QCHTKitFiles.Add(QCHTKitfile.Substring(QCHTKitfile.LastIndexOf(@"\") + 1));
                                QCHTKitFilesVersion.Add(GetFileVersion(QCHTKitfile));
                            }
                        }

                        // Icons are copied and logged but added to no list, so they never appear
                        // in the audit trail summary.
                        qchtInstalledIconsFolder = string.Format(desktopPathSubstring + @"\RALSATRA\QIAcubeHT\QIAcubeHTData\KitConfiguration\Icons");
                        foreach (string Icons in Directory.GetFiles(QchtIconsPath))
                        {
                            if (!Icons.Contains("ReadMe.txt"))
                            {
                                System.IO.File.Copy(Icons, System.IO.Path.Combine(qchtInstalledIconsFolder, System.IO.Path.GetFileName(Icons)), true);

                                RalsatraMessage msg = new RalsatraMessage(ConfigurationInstaller.Resources.InformationMessages.MessageKeys.IconFile_added, System.IO.Path.GetFileName(Icons), System.IO.Path.Combine(qchtInstalledIconsFolder, System.IO.Path.GetFileName(Icons)));
                                LogOperationDetails(msg, RalsatraLogLevel.Information);
                            }
                        }
                    }
                    else if (QGSelected)
                    {
                        #region Copying Gene expression kit files
                        // Five destination folders are fixed for the DraviTec layout. Gene
                        // expression, PPA, PSP and PGP files all go into the shared QGKitFiles
                        // lists, while cycler files get their own lists and their own heading in
                        // the audit summary.
                        pgeInstalledKitFolder = string.Format(desktopPathSubstring + @"\RALSATRA\DraviTec\DraviTecData\KitConfiguration\GeneExpression");
                        pPaInstalledKitFolder = string.Format(desktopPathSubstring + @"\RALSATRA\DraviTec\DraviTecData\KitConfiguration\PPA");
                        pSpInstalledKitFolder = string.Format(desktopPathSubstring + @"\RALSATRA\DraviTec\DraviTecData\KitConfiguration\PSP");
                        pGpInstalledKitFolder = string.Format(desktopPathSubstring + @"\RALSATRA\DraviTec\DraviTecData\KitConfiguration\PGP");
                        qgInstalledCyclerFolder = string.Format(desktopPathSubstring + @"\RALSATRA\DraviTec\DraviTecData\CyclerConfiguration");
                        foreach (string item in Directory.GetFiles(PgeKitFilesPath))
                        {
                            if (!item.Contains("ReadMe.txt"))
                            {
                                System.IO.File.Copy(item, System.IO.Path.Combine(pgeInstalledKitFolder, System.IO.Path.GetFileName(item)), true);
                                RalsatraMessage msg = new RalsatraMessage(ConfigurationInstaller.Resources.InformationMessages.MessageKeys.KitFile_added, System.IO.Path.GetFileName(item), System.IO.Path.Combine(pgeInstalledKitFolder, System.IO.Path.GetFileName(item)));
                                LogOperationDetails(msg, RalsatraLogLevel.Information);

                                QGKitFiles.Add(item.Substring(item.LastIndexOf(@"\") + 1));
                                QGKitFilesVersion.Add(GetFileVersion(item));
                            }
                        }

                        //Copy Cycler files
                        foreach (string item in Directory.GetFiles(QGCyclerFilesPath))
                        {
                            if (!item.Contains("ReadMe.txt"))
                            {
                                System.IO.File.Copy(item, System.IO.Path.Combine(qgInstalledCyclerFolder, System.IO.Path.GetFileName(item)), true);
                                RalsatraMessage msg = new RalsatraMessage(ConfigurationInstaller.Resources.InformationMessages.MessageKeys.CyclerFile_added, System.IO.Path.GetFileName(item), System.IO.Path.Combine(qgInstalledCyclerFolder, System.IO.Path.GetFileName(item)));
                                LogOperationDetails(msg, RalsatraLogLevel.Information);

                                QGCyclerFiles.Add(item.Substring(item.LastIndexOf(@"\") + 1));
                                QGCyclerFilesVersion.Add(GetFileVersion(item));
                            }
                        }

                        foreach (string item in Directory.GetFiles(PpaKitFilesPath))
                        {
                            if (!item.Contains("ReadMe.txt"))
                            {
                                System.IO.File.Copy(item, System.IO.Path.Combine(pPaInstalledKitFolder, System.IO.Path.GetFileName(item)), true);
                                RalsatraMessage msg = new RalsatraMessage(ConfigurationInstaller.Resources.InformationMessages.MessageKeys.KitFile_added, System.IO.Path.GetFileName(item), System.IO.Path.Combine(pPaInstalledKitFolder, System.IO.Path.GetFileName(item)));
                                LogOperationDetails(msg, RalsatraLogLevel.Information);

                                QGKitFiles.Add(item.Substring(item.LastIndexOf(@"\") + 1));
                                QGKitFilesVersion.Add(GetFileVersion(item));
                            }
                        }

                        foreach (string item in Directory.GetFiles(PspKitFilesPath))
                        {
                            if (!item.Contains("ReadMe.txt"))
                            {
                                System.IO.File.Copy(item, System.IO.Path.Combine(pSpInstalledKitFolder, System.IO.Path.GetFileName(item)), true);
                                RalsatraMessage msg = new RalsatraMessage(ConfigurationInstaller.Resources.InformationMessages.MessageKeys.KitFile_added, System.IO.Path.GetFileName(item), System.IO.Path.Combine(pSpInstalledKitFolder, System.IO.Path.GetFileName(item)));
                                LogOperationDetails(msg, RalsatraLogLevel.Information);

                                QGKitFiles.Add(item.Substring(item.LastIndexOf(@"\") + 1));
                                QGKitFilesVersion.Add(GetFileVersion(item));
                            }
                        }

                        //copy liquid classes
                        foreach (string item in Directory.GetFiles(PgpKitFilesPath))
                        {
                            if (!item.Contains("ReadMe.txt"))
                            {
                                System.IO.File.Copy(item, System.IO.Path.Combine(pGpInstalledKitFolder, System.IO.Path.GetFileName(item)), true);
                                RalsatraMessage msg = new RalsatraMessage(ConfigurationInstaller.Resources.InformationMessages.MessageKeys.KitFile_added, System.IO.Path.GetFileName(item), System.IO.Path.Combine(pGpInstalledKitFolder, System.IO.Path.GetFileName(item)));
                                LogOperationDetails(msg, RalsatraLogLevel.Information);

                                QGKitFiles.Add(item.Substring(item.LastIndexOf(@"\") + 1));
                                // Liquid class files carry their version as an attribute of the
                                // LiquidClass element, so GetLiquidClassVersion is used here
                                // instead of GetFileVersion; a file without that element records
                                // an empty version.
                                QGKitFilesVersion.Add(GetLiquidClassVersion(item));
                            }
                        }
                        #endregion
                    }

                }

                #endregion

                ProgressPercentage = 70;

                #region Overwrite Installed LL

                // This is the last cancellation check before the installed library is overwritten.
                if (worker.CancellationPending)
                {
                    throw new ConfigurationCustomException();
                }

                try
                {
                    // The working copy replaces the installed library, then IsLLUpdateStart is
                    // cleared so the finally block logs no revert, and the working copy is
                    // deleted. If the copy throws, the flag keeps its value and the revert message
                    // is logged.
                    System.IO.File.Copy(this.CopiedLLPath, currentLabwareLibrartPath, true);
                    IsLLUpdateStart = false;
                    System.IO.File.Delete(this.CopiedLLPath);
                }
                catch (Exception)
                {
                    RalsatraMessage msg = new RalsatraMessage(ConfigurationInstaller.Resources.ErrorMessages.MessageKeys.Generated_LL_Error);
                    ShowErrorDialog(msg);
                    throw new ConfigurationCustomException();
                }
                #endregion

                ProgressPercentage = 80;

                #region Show Success Information dialog
                // A cancellation that arrives after the copy-back skips the success entry and the
                // dialog, but the finally block still attempts the service start.
                if (!worker.CancellationPending)
                {
                    // isServiceMethodStart is set by StartCoreEngineService, so the service is
                    // started here only if no error dialog has already attempted it.
                    if (!isServiceMethodStart)
                    {
                        StartCoreEngineService();
                    }

                    ProgressPercentage = 100;
                    // When IsAuditTrailEntryFailed is not set, the finish entry carries the
                    // success id and the summary built by GetInstallationLogMessage.
                    SaveAuditTrailMessage(false);

                    RalsatraMessage msg = new RalsatraMessage(ConfigurationInstaller.Resources.ErrorMessages.MessageKeys.Config_Success_message);
                    ShowInformationDialog(msg);
                }
                #endregion
            }
            catch (ConfigurationCustomException customEx)
            {
                // The dialog for this exception was shown where it was thrown, so this handler
                // only records the failure in the audit trail and logs the exception.
                IsAuditTrailEntryFailed = true;
                SaveAuditTrailMessage(false);
                LogExceptions(customEx);
            }
            catch (Exception ex)
            {
                // An unexpected exception has had no dialog yet, so one is shown here. If
                // SaveAuditTrailMessage throws first, the dialog is not reached and that exception
                // leaves the method after the finally block runs.
                IsAuditTrailEntryFailed = true;
                SaveAuditTrailMessage(false);
                RalsatraMessage msgdialog = new RalsatraMessage(ConfigurationInstaller.Resources.ErrorMessages.MessageKeys.ConfigInst_Error);
                ShowErrorDialog(msgdialog, ex);
            }
            finally
            {
                // Runs on every outcome. Connection strings are removed from the installer's
                // config, the service is started if nothing has attempted it yet, and a revert
                // message is logged when IsLLUpdateStart was not cleared by a completed copy-back.
                DecryptAndDeleteConnString();

                if (!isServiceMethodStart)
                {
                    StartCoreEngineService();
                }

                if (IsLLUpdateStart)
                {
                    IsLLUpdateStart = false;

                    var logmessage = new RalsatraMessage(ConfigurationInstaller.Resources.InformationMessages.MessageKeys.PateTubeAdapter_RevertChanges_msg);
                    LogOperationDetails(logmessage, RalsatraLogLevel.Information);
                }
            }
        }

        #region Create connection string section
        /// <summary>
        /// Open exe configuration
        /// Approach 55 - Encrypt the app.config file 
        /// config -> exe filename Configuration
        /// Get Nodes -> connectionStrings
        /// Add connection string for db
        /// Save file
        /// </summary>
        private void ModifyAndEncryptConfigFile()
        {
            // Opens the configuration of ConfigInstExe in the process's current working directory,
            // so the file changed depends on that directory and not on where the assembly lies.
            var basePath = Path.Combine(Directory.GetCurrentDirectory(), ConfigInstExe);
            var configFile = ConfigurationManager.OpenExeConfiguration(basePath);

            var connectionStrings = configFile.GetSection("connectionStrings") as ConnectionStringsSection;

            string sqlCeDbConnString = @"data source=..\LL\PLE-LL.sdf;Password=<database-password>";

            string sqlServerCeIdentDbConnString = @"data source=..\LL\LabwareLibrary.sdf;Password=<database-password>";

            // These two names, SqlCePLELLDb and SqlServerCeIdentDb, are what ConfigurationManager
            // lookups find after the refresh below.
            connectionStrings.ConnectionStrings.Add(new ConnectionStringSettings("SqlCePLELLDb", sqlCeDbConnString));
            connectionStrings.ConnectionStrings.Add(new ConnectionStringSettings("SqlServerCeIdentDb", sqlServerCeIdentDbConnString));

            // The file is saved once in plain form with the new entries. The section is then
            // protected with the DPAPI provider and saved again, and ForceSave makes that second
            // save write the section even though only its protection changed.
            configFile.Save();

            if (!connectionStrings.SectionInformation.IsProtected)
            {
                connectionStrings.SectionInformation.ProtectSection("DataProtectionConfigurationProvider");
                connectionStrings.SectionInformation.ForceSave = true;
            }
            configFile.Save();
            // RefreshSection drops the cached section, so the next ConfigurationManager read in
            // this process sees the saved entries.
            ConfigurationManager.RefreshSection("connectionStrings");
        }

        /// <summary>
        /// Open config file
        /// Unprotect (decrypt) connectionStrings - config file
        /// Save file
        /// </summary>
        private void DecryptAndDeleteConnString()
        {
            // Works on the same file as ModifyAndEncryptConfigFile. The section is unprotected and
            // saved before Clear, so the file ends with an unencrypted, empty connectionStrings
            // section; when there is no such section, only a plain save happens.
            var basePath = Path.Combine(Directory.GetCurrentDirectory(), ConfigInstExe);
            var configFile = ConfigurationManager.OpenExeConfiguration(basePath);

            var connectionStrings = configFile.GetSection("connectionStrings") as ConnectionStringsSection;

            if (connectionStrings != null)
            {
                if (connectionStrings.SectionInformation.IsProtected)
                {
                    connectionStrings.SectionInformation.UnprotectSection();
                    configFile.Save();
                }
                connectionStrings.ConnectionStrings.Clear();
            }
            configFile.Save();
        }
        #endregion

        /// <summary>
        /// Fetches the logger on each call through Logger.GetLogger, which relies on the
        /// registration made at the start of OnOkExecute, and writes to the application log
        /// category.
        /// </summary>
        private void LogOperationDetails(RalsatraMessage logMessage, RalsatraLogLevel messageType)
        {
            // Get a Logger
            var logger = Logger.GetLogger();
            // Log what you want
            logger.Log(messageType, RalsatraLogCategory.ApplicationLogs, logMessage);
        }


        /// <summary>
        /// Logs only the exception, under the same application log category as LogOperationDetails.
        /// </summary>
        private void LogExceptions(Exception ex)
        {
            // Get a Logger
            var logger = Logger.GetLogger();
            // Log what you want
            logger.Log(RalsatraLogCategory.ApplicationLogs, ex);
        }

        private void StartCoreEngineService()
        {
            try
            {
                // isServiceMethodStart stays set once any start has been attempted, which keeps
                // OnOkExecute from starting the service a second time. isServiceMethodComplete is
                // false only while an attempt is running.
                isServiceMethodStart = true;
                isServiceMethodComplete = false;
                // Any selection other than DraviTec falls to the QIAcubeHT service name.
                string coreengineServiceNameToTakeDown = QGSelected ? DraviTecCoreEngineService : QIAcubeHTCoreEngineService;
                ServiceController serviceController = new ServiceController(coreengineServiceNameToTakeDown);

                serviceController.Refresh();
                // Only a stopped or stopping service is started; Running, StartPending or Paused
                // are left as they are and still count as done.
                if (serviceController.Status == ServiceControllerStatus.Stopped ||
                    serviceController.Status == ServiceControllerStatus.StopPending)
                {
                    serviceController.Refresh();
                    serviceController.Start();

                    // Waits up to ten minutes. If Running is not reached in that time,
                    // WaitForStatus throws a timeout exception, which the catch below turns into
                    // an error dialog.
                    serviceController.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0, 10, 0));
                    RalsatraMessage msg = new RalsatraMessage(ConfigurationInstaller.Resources.InformationMessages.MessageKeys.Core_Engine_service_started, serviceController.DisplayName);
                    LogOperationDetails(msg, RalsatraLogLevel.Information);
                }

                isServiceMethodComplete = true;
            }
            catch (Exception ex)
            {
                RalsatraMessage msgdialog = new RalsatraMessage(ConfigurationInstaller.Resources.ErrorMessages.MessageKeys.Core_engine_Start_Error);
                // ShowErrorDialog does not call this method again while this attempt is still
                // in progress, since isServiceMethodStart is set and isServiceMethodComplete is not.
                ShowErrorDialog(msgdialog, ex);
                // The attempt is marked complete before the throw, so a later error dialog can try
                // again. The ConfigurationCustomException then leaves through whichever caller ran
                // this method, such as ShowErrorDialog or the finally block of OnOkExecute.
                isServiceMethodComplete = true;
                throw new ConfigurationCustomException();
            }
        }

        /// <summary>
        /// Logs the message at error level, and the exception when given, before any dialog is
        /// shown, so the log holds the error even if the dialog never appears.
        /// </summary>
        private void ShowErrorDialog(RalsatraMessage msg, Exception ex = null)
        {
            LogOperationDetails(msg, RalsatraLogLevel.Error);
            if (ex != null)
            {
                LogExceptions(ex);
            }

            // Every error dialog first tries to restart the engine service, unless a start attempt
            // is already in progress, so the instrument is not left stopped while the dialog is open.
            if (!isServiceMethodStart || isServiceMethodComplete)
            {
                StartCoreEngineService();
            }

            void Action()
            {
                MessageBox.Show(Application.Current.MainWindow, msg.ToStringUIWithId(), "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }

            // The message box must run on the UI thread. Called from that thread, it is shown
            // directly; called from the background worker, Dispatcher.Invoke shows it
            // synchronously, so the worker waits until the user closes it.
            if (Application.Current.Dispatcher.CheckAccess())
            {
                MessageBox.Show(Application.Current.MainWindow, msg.ToStringUIWithId(), "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)Action);
            }
        }

        /// <summary>
        /// Unlike ShowErrorDialog, this shows the message's plain ToString without its id, attempts
        /// no service start, and logs only after the user closes the box.
        /// </summary>
        private void ShowInformationDialog(RalsatraMessage msg)
        {
            void Action()
            {
                MessageBox.Show(Application.Current.MainWindow, msg.ToString(), "Information", MessageBoxButton.OK, MessageBoxImage.Information);
            }

            if (Application.Current.Dispatcher.CheckAccess())
            {
                MessageBox.Show(Application.Current.MainWindow, msg.ToString(), "Information", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)Action);
            }

            LogOperationDetails(msg, RalsatraLogLevel.Information);
        }

        /// <summary>
        /// This method is used to fetch  version from kit XML files
        /// </summary>
        /// <param name="fileName">filename will be passed</param>
        /// <returns>File version</returns>
        private string GetFileVersion(string fileName)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With XmlResolver null, no external DTDs or entities are fetched while the document
            // loads.
            xmlDoc.XmlResolver = null;
            XmlNodeList xmlnode;
            FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);

            xmlDoc.Load(fs);
            // Takes the first MajorVersion, MinorVersion and MaintenanceVersion elements anywhere
            // in the document and joins their text with dots, e.g. 2, 0 and 13 give "2.0.13". If
            // one of them is missing, xmlnode[0] is null and the InnerText access throws.
            xmlnode = xmlDoc.GetElementsByTagName("MajorVersion"); /**< getting major version **/


            string resultversion = xmlnode[0].InnerText + ".";
            xmlnode = xmlDoc.GetElementsByTagName("MinorVersion"); /**< getting minor version **/
            resultversion = resultversion + xmlnode[0].InnerText + ".";
            xmlnode = xmlDoc.GetElementsByTagName("MaintenanceVersion"); /**< getting maintenance version **/
            resultversion = resultversion + xmlnode[0].InnerText;

            fs.Close();
            return resultversion;
        }

        /// <summary>
        /// This method is used to fetch liquid class Version from kit XML files
        /// </summary>
        /// <param name="fileName">filename will be passed</param>
        /// <returns>Liquid class version</returns>
        private string GetLiquidClassVersion(string fileName)
        {
            // Returns the Version attribute of the first LiquidClass element, e.g. Version="1.4"
            // gives "1.4", or an empty string when the document has no LiquidClass element. The
            // using block disposes the stream on every path.
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                XmlNodeList xmlnode;
                xmlDoc.Load(fs);
                xmlnode = xmlDoc.GetElementsByTagName("LiquidClass");
                if (xmlnode.Count > 0)
                {
                    var liquidclassnode = xmlnode[0];
                    var liquidclass = liquidclassnode.Attributes["Version"];
                    return liquidclass.InnerText;
                }
            }

            return string.Empty;
        }

        private void SaveAuditTrailMessage(bool IsAdded)
        {
            try
            {
                // Writes one row into AuditTrailMessage. IsAdded true writes the start entry;
                // false writes the finish entry, with the failed or the success id chosen by
                // IsAuditTrailEntryFailed.
                var uiMessageId = 0;
                var connectionString = "data source=" + installedAuditTrailPath + ";Password=<database-password>";
                using (SqlCeConnection connection = new SqlCeConnection())
                {
                    connection.ConnectionString = connectionString;
                    // The invariant culture keeps the stored time text independent of the
                    // machine's regional settings.
                    string currenttime = DateTime.Now.ToString(CultureInfo.InvariantCulture);
                    int layerId = (int)LayerId.ApplicationProcess;

                    #region Query to insert Audit trail message

                    var usercontext = string.Empty;
                    string InstallationLogMessage;
                    if (IsAdded)
                    {
                        uiMessageId = 1111111; // Added
                        // The flag is set with the start entry and cleared at the end of the first
                        // finish call, even when that call wrote nothing because its message was
                        // empty. A later finish call therefore inserts nothing.
                        finishLogMsgNotYetAdded = true;
                    }
                    else if (IsAuditTrailEntryFailed)
                    {
                        uiMessageId = 3333333; // failed
                    }
                    else
                    {
                        uiMessageId = 2222222;// sucess
                    }

                    // The message is built before the flag is checked, so
                    // GetInstallationLogMessage and its side effects run on every finish call,
                    // even one that then inserts nothing.
                    InstallationLogMessage = this.GetInstallationLogMessage(IsAdded);


                    string queryString = string.Empty;
                    if (!string.IsNullOrEmpty(InstallationLogMessage))
                    {
                        queryString = @"INSERT INTO [AuditTrailMessage]([LogTime],[Context],[UserId],[MessageId],[LogMessage])";
                        // The time, layer id, empty user context and message id go into the SQL
                        // text itself; only the message text is passed as the @LogMessage
                        // parameter.
                        queryString = queryString + "VALUES ('" + currenttime + "', " + layerId + ", '" + usercontext + "', " + uiMessageId + ", @LogMessage)";

                        connection.Open();
                        SqlCeCommand cmd = new SqlCeCommand(queryString, connection);
                        // Messages are cut to their first 3500 characters, e.g. a 4000-character
                        // summary is stored as characters 0 to 3499; shorter ones are stored
                        // whole.
                        cmd.Parameters.AddWithValue("@LogMessage", InstallationLogMessage.Length >= 3500 ? InstallationLogMessage.Substring(0, 3500) : InstallationLogMessage);
                        if (IsAdded || finishLogMsgNotYetAdded)
                        {
                            cmd.ExecuteNonQuery();
                            connection.Close();
                            //Add log
                            var logMessage = new RalsatraMessage(ConfigurationInstaller.Resources.ErrorMessages.MessageKeys.Audit_StartMsg, InstallationLogMessage);
                            LogOperationDetails(logMessage, RalsatraLogLevel.Information);
                        }
                    }

                    #endregion

                    if (!IsAdded && finishLogMsgNotYetAdded)
                    {
                        finishLogMsgNotYetAdded = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogExceptions(ex);
                // The exception is logged and then rethrown, so a failed audit write also fails
                // the caller's current step.
                throw;
            }
        }

        private string GetInstallationLogMessage(bool IsAdded)
        {
            // Starts as null; += on a null string yields just the appended text, so the summary
            // can begin with any of the sections below. A finish with no library update and no
            // files returns null, and SaveAuditTrailMessage then writes nothing.
            string InstallationLogMessage = null;
            if (IsAdded)
            {
                InstallationLogMessage = ConfigurationInstaller.Resources.ErrorMessages.Config_Inst_Start.ToString();
            }
            else if (IsAuditTrailEntryFailed)
            {
                InstallationLogMessage = ConfigurationInstaller.Resources.ErrorMessages.Config_Inst_Failed.ToString();
            }
            else
            {
                if (IsLabwareLibraryUpdated)
                {
                    // InsertDeltaLLVersionInfoToRunTimeLL runs only on this branch, while the
                    // finish message is being built, and before the version is read.
                    this.InsertDeltaLLVersionInfoToRunTimeLL();

                    DataSet ds = FillLabwareVersion();
                    // The newest version is taken from the first column of the last VersionInfo
                    // row, so FillLabwareVersion must return a set holding at least one row.
                    DataRow dr = ds.Tables[0].Rows[ds.Tables[0].Rows.Count - 1];
                    var labware1 = new RalsatraMessage(ConfigurationInstaller.Resources.ErrorMessages.MessageKeys.LabLib_4, dr.ItemArray[0]);
                    InstallationLogMessage = labware1.ToString();
                }
                else if (!IsLabwareLibraryUpdated && IsLabwareLibraryUpdatedWithScript)
                {
                    DataSet ds = FillLabwareVersion();
                    DataRow dr = ds.Tables[0].Rows[ds.Tables[0].Rows.Count - 1];
                    InstallationLogMessage = ConfigurationInstaller.Resources.ErrorMessages.LabLib_1.ToString() + dr.ItemArray[0] + @" updated. ";
                }

                // Each list section adds a heading, then one entry per file made of the name, the
                // Version text, the version and ", ". The lists are walked by index, so each name
                // list must be as long as its version list.
                if (QGKitFiles.Count > 0)
                {
                    IsFileInstalled = true;
                    InstallationLogMessage += ConfigurationInstaller.Resources.ErrorMessages.LabLib_2.ToString();
                    for (int i = 0; i < QGKitFiles.Count(); i++)
                    {
                        InstallationLogMessage += QGKitFiles[i] + ConfigurationInstaller.Resources.ErrorMessages.Version.ToString() + QGKitFilesVersion[i] + @", ";
                    }
                }

                if (QCHTKitFiles.Count > 0)
                {
                    IsFileInstalled = true;
                    // QGKitFiles and QCHTKitFiles share the LabLib_2 heading; only cycler files
                    // use LabLib_3.
                    InstallationLogMessage += ConfigurationInstaller.Resources.ErrorMessages.LabLib_2.ToString();
                    for (int i = 0; i < QCHTKitFiles.Count(); i++)
                    {
                        InstallationLogMessage += QCHTKitFiles[i] + ConfigurationInstaller.Resources.ErrorMessages.Version.ToString() + QCHTKitFilesVersion[i] + @", ";
                    }
                }

                if (QGCyclerFiles.Count > 0)
                {
                    IsFileInstalled = true;
                    InstallationLogMessage += ConfigurationInstaller.Resources.ErrorMessages.LabLib_3.ToString();
                    for (int i = 0; i < QGCyclerFiles.Count(); i++)
                    {
                        InstallationLogMessage += QGCyclerFiles[i] + ConfigurationInstaller.Resources.ErrorMessages.Version.ToString() + QGCyclerFilesVersion[i] + @", ";
                    }
                }

                // IsFileInstalled is a field set by any non-empty list and never cleared here. The
                // Installed text is appended, then the last comma in the whole string is removed,
                // e.g. after "...K2 Version 2.1.0, " the comma after 2.1.0 goes, as long as the
                // Installed text holds no comma.
                if (IsFileInstalled)
                {
                    InstallationLogMessage += ConfigurationInstaller.Resources.ErrorMessages.Installed.ToString();
                    InstallationLogMessage = InstallationLogMessage.Remove(InstallationLogMessage.LastIndexOf(@","), 1);
                }
            }

            return InstallationLogMessage;
        }

        private DataSet FillLabwareVersion()
        {
            try
            {
                // Reads every VersionInfo row of LabwareLibrary.sdf in installedQGDataPath into a
                // table named AllVersions, which is Tables[0] of the new set. On any error the
                // exception is logged and null is returned, so callers that index Tables throw on
                // that null.
                var installedLabwareLibraryPath = installedQGDataPath + @"\LabwareLibrary.sdf";
                var connectionString = "data source=" + installedLabwareLibraryPath + ";Password=<database-password>";
                DataSet dataSet = new DataSet();
                using (SqlCeConnection connection = new SqlCeConnection())
                {
                    connection.ConnectionString = connectionString;
                    string query = @"Select * from VersionInfo";
                    connection.Open();
                    // The adapter is built from the connection string, so it opens its own
                    // connection for Fill.
                    using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(query, connectionString))
                    {
                        adapter.Fill(dataSet, "AllVersions");
                    }

                    return dataSet;
                }
            }
            catch (Exception ex)
            {
                LogExceptions(ex);
                return null;
            }
        }

        private string GetLabwareLibraryVersion()
        {
            try
            {
                string oldVersion = null;
                // Reads CurrentVersion from every VersionInfo row and keeps the value of the last
                // row read. With no rows the result stays null, and on an error the exception is
                // logged and null is returned as well.
                var installedLabwareLibraryPath = installedQGDataPath + @"\LabwareLibrary.sdf";
                var connectionString = "data source=" + installedLabwareLibraryPath + ";Password=<database-password>";
                using (SqlCeConnection connection = new SqlCeConnection())
                {
                    connection.ConnectionString = connectionString;
                    string query = @"SELECT [CurrentVersion] FROM [VersionInfo]";
                    connection.Open();
                    SqlCeCommand cmd = new SqlCeCommand(query, connection);
                    SqlCeDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        oldVersion = reader[0].ToString();
                    }

                    connection.Close();
                }

                return oldVersion;
            }
            catch (Exception ex)
            {
                LogExceptions(ex);
                return null;
            }
        }
    }
}
