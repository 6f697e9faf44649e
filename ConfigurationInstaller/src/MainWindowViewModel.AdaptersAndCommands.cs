/*
 * Copies one adapter and its related records from the pLE objects into the Labware Library (lL)
 * objects, runs a SQL script against a copied Labware Library database, stops the core engine
 * service, reads the library path and password from the engine's config, and handles the window's
 * button commands. Each adapter step resolves IAdapterRepositoryProxy from the container per call
 * and reads shared lists such as lLCategoriesList and pLESockectAdapterMapping.
 * GetCurrentLabwareLibraryPath stores the database password in dbPass, which
 * UpdateCopiedLLWithScript reads, so the path must be read before the script runs. Cancel and
 * Close restart the service if needed and then end the process.
 */
using ConfigurationInstaller.Resources;
using ConfigurationInstaller.RepositoryProxy;
using DraviTec.CoreEngine.ObjectModel.Worktable;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using Unity;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;


namespace ConfigurationInstaller
{
    /// <summary>
    /// View model of the main window.
    /// </summary>
    public partial class MainWindowViewModel : INotifyPropertyChanged
    {
        #region private methods
        /// <summary>
        /// Modifies the Existing Adapter in labware library
        /// </summary>
        /// <param name="lLadapter"></param>
        /// <param name="pLEadapter"></param>
        private void ModifyExistingAdapter(Adapter lLadapter, Adapter pLEadapter)
        {
            // Any exception while copying shows an Adapter_Update_Error dialog naming the source
            // AdapterId and is rethrown as ConfigurationCustomException, so callers see only that
            // type.
            try
            {
                //LL InstrumentImage and Manufacturer
                var lLInstrumentImage = pLEadapter.InstrumentImage;  //Adapter data >Instrument Image - PLE Object
                var lLManufacturer = pLEadapter.Manufacturer; //Adapter data >Manufacturer - PLE Object
                var lLShape = pLEadapter.Shape; //Adapter data >Shape - PLE Object
                var lLCategory = pLEadapter.Category; //Adapter data >Adapter Category - PLE Object

                // Plain fields are copied straight over. The target keeps its existing
                // InstrumentImage, Manufacturer, Shape and Category instances.
                lLadapter.Name = pLEadapter.Name;
                lLadapter.PartNo = pLEadapter.PartNo;
                lLadapter.RalsatraMaterialNumber = pLEadapter.RalsatraMaterialNumber;
                lLadapter.OriginX = pLEadapter.OriginX;
                lLadapter.OriginY = pLEadapter.OriginY;
                lLadapter.SocketExtensionX = pLEadapter.SocketExtensionX;
                lLadapter.SocketExtensionY = pLEadapter.SocketExtensionY;
                lLadapter.Description = pLEadapter.Description;
                lLadapter.InstrumentImage.Id = AddNewInstrumentImage(lLInstrumentImage); //Adapter data >Instrument-Image Update
                // The full manufacturer is taken from pLEManufacturerList by Id, not from the
                // adapter's own reference. FirstOrDefault yields null when that Id is absent.
                var lLAdapterManufacturer = pLEManufacturerList.FirstOrDefault(x => x.Id == lLManufacturer.Id); //Adapter data >Manufacturer retieving
                lLadapter.Manufacturer.Id = AddNewManufacturerId(lLAdapterManufacturer); //Adapter data >Manufacturer Update
                lLadapter.Shape.Id = AddNewShapeId(lLShape); // Adapter data> Shape id Update
                // AddNewCategory reads plCategory.Name. A category Id missing from
                // pLECategoriesList therefore gives null here and a NullReferenceException there,
                // which the catch above reports as an update error.
                var lLAdapterCategory = pLECategoriesList.FirstOrDefault(x => x.Id == lLCategory.Id); //Adapter data >Adatper Category retieving
                lLadapter.Category.Id = AddNewCategory(lLAdapterCategory); //Adapter data >Adapter Category Update

                //For Adding Socket and Adapter Mapping
                if (pLESockectAdapterMapping.Where(map => map.Adapter.AdapterId == lLadapter.AdapterId).Count() > 0)
                {
                    // Source mappings are matched by AdapterId but target mappings by database Id.
                    // The old ones are removed first so that saving the new set does not add to
                    // them.
                    var lLPipetteSocketMappings = lLSockectAdapterMapping.Where(map => map.Adapter.Id == lLadapter.Id)
                        .ToList();
                    foreach (var id in lLPipetteSocketMappings)
                    {
                        (container.Resolve<IAdapterRepositoryProxy>()).RemoveSocketAdapterMapping(id);
                    }
                    foreach (var item in pLESockectAdapterMapping.Where(map => map.Adapter.AdapterId == lLadapter.AdapterId).ToList())
                    {
                        // The target socket is found by its Name together with its Instrument Id,
                        // not by socket Id.
                        SocketAdapterMapping lLSocketAdapterMapping = new SocketAdapterMapping
                        {
                            Socket = lLSocketList.FirstOrDefault(socket => socket.Name == item.Socket.Name && socket.Instrument.Id == item.Socket.Instrument.Id),
                            Adapter = lLadapter
                        };
                        container.Resolve<IAdapterRepositoryProxy>().SaveSocketAdapterMapping(lLSocketAdapterMapping);
                    }

                }
                // Segment plate and tube mappings are handled before SaveOrUpdate, so the adapter
                // is saved once with every change applied.
                HandleSegmentPlateMapping(lLadapter, pLEadapter, true);
                HandleSegmentTubeMapping(lLadapter, pLEadapter, true);
                // The adapter is saved only after all related Ids have been resolved, so it refers
                // to rows the helpers have already written.
                container.Resolve<IAdapterRepositoryProxy>().SaveOrUpdate(lLadapter);

                //For Adding accessoryadapter mapping
                if (pLEAccessoryAdapterMapping.Where(ap => ap.Adapter.AdapterId == pLEadapter.AdapterId).Any())
                {
                    Accessory pLeAccessory = pLEAccessoryAdapterMapping.Where(ap => ap.Adapter.AdapterId == pLEadapter.AdapterId).FirstOrDefault().Accessory;

                    var lLAccessoryMAppings = lLAccessoryAdapterMapping.Where(map => map.Adapter.Id == lLadapter.Id).ToList();
                    foreach (var item in lLAccessoryMAppings)
                    {
                        container.Resolve<IAdapterRepositoryProxy>().RemoveAccessoryAdapterMapping(item);
                    }

                    // When no Labware Library accessory has the same AccessoryId, the source
                    // accessory is added and takes the new Id. Otherwise the existing accessory is
                    // linked instead.
                    if (lLAccessoryList.Where(acc => acc.AccessoryId == pLeAccessory.AccessoryId).Count() < 1)
                    {
                        pLeAccessory.Id = AddNewAccessory(pLeAccessory);
                        AccessoryAdapterMapping lLAccesoryAdapterMapping = new AccessoryAdapterMapping
                        {
                            Accessory = pLeAccessory,
                            Adapter = lLadapter
                        };
                        container.Resolve<IAdapterRepositoryProxy>().SaveAccessoryAdapterMapping(lLAccesoryAdapterMapping);
                    }
                    else
                    {
                        AccessoryAdapterMapping lLAccessoryAdapterMapping = new AccessoryAdapterMapping();
                        lLAccessoryAdapterMapping.Accessory = lLAccessoryList.Where(acc => acc.AccessoryId == pLeAccessory.AccessoryId).FirstOrDefault();
                        lLAccessoryAdapterMapping.Adapter = lLadapter;
                        container.Resolve<IAdapterRepositoryProxy>().SaveAccessoryAdapterMapping(lLAccessoryAdapterMapping);
                    }
                }
            }
            catch (Exception)
            {
                RalsatraMessage message = new RalsatraMessage(ErrorMessages.MessageKeys.Adapter_Update_Error, pLEadapter.AdapterId);
                ShowErrorDialog(message, null);
                throw new ConfigurationCustomException();
            }
          
        }

        /// <summary>
        /// Adds new category if it is not present in Labware Library
        /// </summary>
        /// <param name="plCategory"></param>
        /// <returns></returns>
        private int AddNewCategory(Category plCategory)
        {
            // Categories are matched by Name, not Id. The first category with an equal name
            // supplies the Id.
            if (lLCategoriesList.Any(x => x.Name == plCategory.Name))
            {
                return lLCategoriesList.First(x => x.Name == plCategory.Name).Id;
            }
            else
            {
                // The new Id is the highest existing Id plus one, e.g. existing Ids 3, 7 and 5
                // give 8. An empty lLCategoriesList makes First throw InvalidOperationException.
                plCategory.Id = lLCategoriesList.OrderByDescending(x => x.Id).First().Id + 1;
                container.Resolve<IAdapterRepositoryProxy>().SaveCategory(plCategory);
                return plCategory.Id;
            }

        }

        /// <summary>
        /// Updates the Labware Library with SQL commands in CreateScript.
        /// </summary>
        /// <param name="CopiedLLPath">Path of the copied Labware Library.</param>
        private void UpdateCopiedLLWithScript(string CopiedLLPath)
        {
            // The script is split into batches at lines holding only GO, in any case and with
            // optional surrounding whitespace. Each batch then runs as its own SqlCeCommand.
            string script = File.ReadAllText(SqlScriptPath);
            // dbPass is read here and must already have been set by GetCurrentLabwareLibraryPath.
            string connectionString = "data source=" + CopiedLLPath + ";Password=" + dbPass;
            // E.g. "CREATE ...", then a line "GO", then "INSERT ...", then a line "go" splits into
            // three pieces. The last piece is empty.
            IEnumerable<string> commandStrings = Regex.Split(script, @"^\s*GO\s*$",
                RegexOptions.Multiline | RegexOptions.IgnoreCase);
            if (commandStrings.Count() > 0)
            {
                using (SqlCeConnection connection = new SqlCeConnection(connectionString))
                {
                    connection.Open();
                    foreach (string commandString in commandStrings)
                    {
                        // Pieces that are empty or only whitespace, such as the one after a
                        // trailing GO, are skipped.
                        if (commandString.Trim() != "")
                        {
                            using (SqlCeCommand command = new SqlCeCommand(commandString, connection))
                            {
                                command.ExecuteNonQuery();
                                // The flag becomes true after the first batch succeeds and stays
                                // true even if a later batch throws. There is no catch here, so
                                // such an exception reaches the caller.
                                IsLabwareLibraryUpdatedWithScript = true;
                            }
                        }
                    }
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Stop the Core Engine Service. 
        /// </summary>
        private void StopCoreEngineService()
        {
            try
            {

                // QGSelected picks which of the two service names is controlled.
                ServiceController coreEngineService = new ServiceController(QGSelected ? DraviTecCoreEngineService : QIAcubeHTCoreEngineService);

                // A service that reports CanStop false, such as one already stopped, is left
                // alone, and nothing is logged.
                if (coreEngineService.CanStop)
                {
                    coreEngineService.Stop();
                    // Waits at most one minute. On timeout WaitForStatus throws, and the catch
                    // shows an error dialog and ends the process with exit code 0.
                    coreEngineService.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 1, 0));
                    RalsatraMessage message = new RalsatraMessage(InformationMessages.MessageKeys.Core_Engine_service_stopped, coreEngineService.DisplayName);
                    LogOperationDetails(message, RalsatraLogLevel.Debug);
                }

            }
            catch (Exception ex)
            {
                RalsatraMessage message = new RalsatraMessage(ErrorMessages.MessageKeys.Core_engine_Stop_Error);
                ShowErrorDialog(message, ex);
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// Get (Actual Labware Library's path from the Core Engine's config). 
        /// </summary>        
        /// <returns>Actual LL Path</returns>
        private string GetCurrentLabwareLibraryPath(String coreEngineExePath)
        {
            if (File.Exists(coreEngineExePath))
            {
                // OpenExeConfiguration takes the executable path and opens the matching .config
                // file beside it.
                Configuration config = ConfigurationManager.OpenExeConfiguration(coreEngineExePath);
                ConnectionStringsSection configSection = config.GetSection("connectionStrings") as ConnectionStringsSection;
                // The section is decrypted only in this in-memory Configuration object so that the
                // connection string can be read. Nothing is saved back here.
                if (configSection.SectionInformation.IsProtected)
                    configSection.SectionInformation.UnprotectSection();

                var Path = configSection.ConnectionStrings["SqlServerCeIdentDb"].ConnectionString;

                if (!string.IsNullOrWhiteSpace(Path))
                {
                    // Splitting on '=' and ';' gives keys and values in turn. E.g. "Data
                    // Source=|DataDirectory|\LL.sdf;Password=x" gives ["Data Source",
                    // "|DataDirectory|\LL.sdf", "Password", "x"], so list[1] is the path and the
                    // item after "Password" is the password.
                    var list = Path.Split(new char[] { '=', ';' });
                    // The key must read exactly "Password", with no surrounding spaces, for
                    // IndexOf to find it.
                    var passIndex = Array.IndexOf(list, "Password");
                    dbPass = Path.Split(new char[] { '=', ';', })[passIndex + 1];
                    // |DataDirectory| is the engine's own folder, as the engine expands it.
                    return list[1].Replace("|DataDirectory|", System.IO.Path.GetDirectoryName(coreEngineExePath));
                }
            }
            else
            {
                // A missing executable shows the error dialog and throws. A blank connection
                // string instead falls through to return an empty string.
                RalsatraMessage message = new RalsatraMessage(ErrorMessages.MessageKeys.Inst_App_Path_Error, coreEngineExePath);
                ShowErrorDialog(message, null);
                throw new ConfigurationCustomException();
            }
            return String.Empty;
        }

        /// <summary>
        /// Checks if we can click on OK button.
        /// </summary>
        private void CanOKExecute()
        {
            // The buttons are enabled only at exactly 100. Nothing in this method disables them
            // again.
            if (ProgressPercentage == 100)
            {
                IsOKEnabled = true;
                IsBackEnabled = true;
            }
        }
        #endregion

        #region public methods

        /// <summary>
        /// Invoked when Cancel button is clicked.
        /// </summary>
        public void OnCancelExecute()
        {
            RalsatraMessage strMessage = new RalsatraMessage(ErrorMessages.MessageKeys.CancelBtn_click_Main_screen);
            LogOperationDetails(strMessage, RalsatraLogLevel.Debug);
            // The connection-string cleanup runs before the service is restarted.
            DecryptAndDeleteConnString();

            // The service is started here only if its start method has not begun. Either way the
            // method then waits below for that start to finish.
            if (!isServiceMethodStart)
            {
                StartCoreEngineService();
            }
            if (isServiceMethodStart)
            {
                // This polls every 10 ms with no time limit, blocking the calling thread until
                // isServiceMethodComplete becomes true.
                while (!isServiceMethodComplete)
                {
                    Thread.Sleep(10);
                }
            }
            // When an update was in progress, this clears the flag and logs the revert message.
            // The revert itself is not performed in this method.
            if (IsLLUpdateStart)
            {
                IsLLUpdateStart = false;
                RalsatraMessage message = new RalsatraMessage(InformationMessages.MessageKeys.PateTubeAdapter_RevertChanges_msg);

                LogOperationDetails(message, RalsatraLogLevel.Debug);
            }
            // Setting the flag before saving ensures the audit trail message is written at most
            // once on this path.
            if (!IsAuditTrailEntryFailed)
            {
                IsAuditTrailEntryFailed = true;
                Thread.Sleep(100);
                SaveAuditTrailMessage(false);
            }
            // The process always ends with exit code 0, whatever happened above.
            Environment.Exit(0);
        }

        /// <summary>
        /// Invoked when user clicks on CloseBtn button.
        /// </summary>
        public void OnCloseExecute()
        {
            // Logs the close message only when the initial setup window is still open.
            if (!InitialSetupWindowView.IsClosed)
            {
                RalsatraMessage messageBoxRalsatraMessage = new RalsatraMessage(ErrorMessages.MessageKeys.CloseBtn_click_welcome_screen);
                LogOperationDetails(messageBoxRalsatraMessage, RalsatraLogLevel.Debug);
            }

            DecryptAndDeleteConnString();
            // Unlike cancel, close does not wait for the service start to finish and writes no
            // audit trail entry.
            if (!isServiceMethodStart)
            {
                StartCoreEngineService();
            }
            if (IsLLUpdateStart)
            {
                IsLLUpdateStart = false;
                RalsatraMessage message = new RalsatraMessage(InformationMessages.MessageKeys.PateTubeAdapter_RevertChanges_msg);
                LogOperationDetails(message, RalsatraLogLevel.Debug);
            }
            Environment.Exit(0);
        }

        /// <summary>
        /// Invoked when user clicks on Next button.
        /// </summary>
        public void OnNextExecute()
        {
            RalsatraMessage strMessage = new RalsatraMessage(ErrorMessages.MessageKeys.NextBtn_click_Main_screen);
            LogOperationDetails(strMessage, RalsatraLogLevel.Debug);
        }

        /// <summary>
        /// Invoked when user clicks on Back button.
        /// </summary>
        public void OnBackExecute()
        {
            RalsatraMessage message = new RalsatraMessage(ErrorMessages.MessageKeys.BackBtn_click_Main_screen);
            LogOperationDetails(message, RalsatraLogLevel.Debug);
        }

        /// <summary>
        /// It returns the child node from the parent node
        /// </summary>
        /// <param name="nodeName">Child node name</param>
        /// <param name="parentNode">Parent Node</param>
        /// <returns></returns>
        private XmlElement GetNode(string nodeName, XmlElement parentNode)
        {
            // Only direct children are searched. The first child with a matching name decides the
            // result, and it is null if that child is not an XmlElement.
            foreach (XmlNode node in parentNode.ChildNodes)
            {
                if (node.Name == nodeName)
                    return node as XmlElement;
            }
            // No child has that name.
            return null;
        }

        /// <summary>
        /// Compares a Labware Library liquid container spec with the given one.
        /// </summary>
        /// <param name="lLLiquidContainerSpec">Liquid container spec of the Labware Library</param>
        /// <param name="pLeLiquidContainerSpec">Liquid container spec to compare with</param>
        /// <returns>The Id of the Labware Library spec if both match, otherwise 0.</returns>
        private int LiquidContainerSpecComparer(LiquidContainerSpec lLLiquidContainerSpec, LiquidContainerSpec pLeLiquidContainerSpec)
        {
            // Returns the Labware Library spec's Id when every compared property is equal,
            // otherwise 0, so a genuine Id of 0 would look like a mismatch.
            var LiquidContainerSpecShape = pLeLiquidContainerSpec.Shape;

            if (lLLiquidContainerSpec.Capacity == pLeLiquidContainerSpec.Capacity &&
                 lLLiquidContainerSpec.NominalCapacity == pLeLiquidContainerSpec.NominalCapacity &&
                 lLLiquidContainerSpec.DeadVolume == pLeLiquidContainerSpec.DeadVolume &&
                 lLLiquidContainerSpec.AllowLevelSensing == pLeLiquidContainerSpec.AllowLevelSensing &&
                 lLLiquidContainerSpec.EjectionOnly == pLeLiquidContainerSpec.EjectionOnly &&
                 lLLiquidContainerSpec.MaximalTipSize == pLeLiquidContainerSpec.MaximalTipSize &&
                 lLLiquidContainerSpec.MaximalAirEjectVolume == pLeLiquidContainerSpec.MaximalAirEjectVolume &&
                 lLLiquidContainerSpec.AllowOptimalHeightCalibration == pLeLiquidContainerSpec.AllowOptimalHeightCalibration &&
                 lLLiquidContainerSpec.OptimalDeadVolume == pLeLiquidContainerSpec.OptimalDeadVolume &&
                 lLLiquidContainerSpec.Shape.Id == AddNewShapeId(LiquidContainerSpecShape) &&
                 lLLiquidContainerSpec.ExtendX == pLeLiquidContainerSpec.ExtendX &&
                 lLLiquidContainerSpec.ExtendY == pLeLiquidContainerSpec.ExtendY &&
                 lLLiquidContainerSpec.ExtendZ == pLeLiquidContainerSpec.ExtendZ &&
                 lLLiquidContainerSpec.EjectionOffsetOverwriteMM == pLeLiquidContainerSpec.EjectionOffsetOverwriteMM &&
                 lLLiquidContainerSpec.AbsHeightAt100Percent == pLeLiquidContainerSpec.AbsHeightAt100Percent &&
                 lLLiquidContainerSpec.AllowOptimalHeightCalibration == pLeLiquidContainerSpec.AllowOptimalHeightCalibration)
            {
                return lLLiquidContainerSpec.Id;
            }
            else
            {
                return 0;
            }
        }



        /// <summary>
        /// Update LiquidContainerSpec 
        /// </summary>
        /// <param name="lLtube">Tube of the Labware Library</param>
        /// <param name="pLTube">Tube whose liquid container spec is copied</param>
        private void UpdateLiquidContainerSpec(Tube lLtube, Tube pLTube)
        {
            // The source spec is copied field by field onto the tube's existing spec object rather
            // than replacing it. The spec's Id is not copied.
            var LiquidContainerSpecShape = pLTube.LiquidContainerSpec.Shape;
            lLtube.LiquidContainerSpec.Capacity = pLTube.LiquidContainerSpec.Capacity;
            lLtube.LiquidContainerSpec.NominalCapacity = pLTube.LiquidContainerSpec.NominalCapacity;
            lLtube.LiquidContainerSpec.DeadVolume = pLTube.LiquidContainerSpec.DeadVolume;
            lLtube.LiquidContainerSpec.AllowLevelSensing = pLTube.LiquidContainerSpec.AllowLevelSensing;
            lLtube.LiquidContainerSpec.EjectionOnly = pLTube.LiquidContainerSpec.EjectionOnly;
            lLtube.LiquidContainerSpec.MaximalTipSize = pLTube.LiquidContainerSpec.MaximalTipSize;
            lLtube.LiquidContainerSpec.MaximalAirEjectVolume = pLTube.LiquidContainerSpec.MaximalAirEjectVolume;
            lLtube.LiquidContainerSpec.AllowOptimalHeightCalibration = pLTube.LiquidContainerSpec.AllowOptimalHeightCalibration;
            lLtube.LiquidContainerSpec.OptimalDeadVolume = pLTube.LiquidContainerSpec.OptimalDeadVolume;
            // Like the adapter's shape, only the Id is set, and it is resolved through
            // AddNewShapeId, not copied from the source.
            lLtube.LiquidContainerSpec.Shape.Id = AddNewShapeId(LiquidContainerSpecShape);
            lLtube.LiquidContainerSpec.ExtendX = pLTube.LiquidContainerSpec.ExtendX;
            lLtube.LiquidContainerSpec.ExtendY = pLTube.LiquidContainerSpec.ExtendY;
            lLtube.LiquidContainerSpec.ExtendZ = pLTube.LiquidContainerSpec.ExtendZ;
            lLtube.LiquidContainerSpec.EjectionOffsetOverwriteMM = pLTube.LiquidContainerSpec.EjectionOffsetOverwriteMM;
            lLtube.LiquidContainerSpec.AbsHeightAt100Percent = pLTube.LiquidContainerSpec.AbsHeightAt100Percent;
            lLtube.LiquidContainerSpec.AllowOptimalHeightCalibration = pLTube.LiquidContainerSpec.AllowOptimalHeightCalibration;

        }
        #endregion
    }
}
