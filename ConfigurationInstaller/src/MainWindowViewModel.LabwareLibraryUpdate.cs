/*
 * Merges labware definitions from a bundled source library into the installed labware library, and
 * copies version metadata between their SQL Server Compact files. Two readers open the bundled
 * ..\LL\PLE-LL.sdf through a raw SqlCeConnection to fetch its version row.
 * InsertDeltaLLVersionInfoToRunTimeLL writes that row into LabwareLibrary.sdf under
 * installedQGDataPath. UpdateLabwareLibraryDb fills the pLE* source lists and the lL* target lists
 * through repository proxies resolved from the Unity container. It then walks the source tubes,
 * plates and adapters, updating the target entry with the same id or adding a new one, and refills
 * the lL* lists after every item.
 */
namespace ConfigurationInstaller
{
    using CommonServiceLocator;
    using Unity;
    using Microsoft.Win32;
    using Ralsatra.ApplicationFramework.Foundation.Data;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Internationalization;
    using Ralsatra.ApplicationFramework.NH.Persistence;
    using DraviTec.CoreEngine.Infrastructure;
    using DraviTec.CoreEngine.Infrastructure.Interfaces;
    using DraviTec.CoreEngine.Monitoring;
    using DraviTec.CoreEngine.ObjectModel.Worktable;
    using System;
    using System.ServiceProcess;
    using System.Data.SqlServerCe;   
    using ConfigurationInstaller.RepositoryProxy;
    using System.ComponentModel;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Threading;
    public partial class MainWindowViewModel : INotifyPropertyChanged
    {
        /// PLE 

        #region Get PLE Labware library database version
        private string GetPleLabwareLibraryVersion()
        {
            try
            {
                // Stays null unless the query returns a row, so an empty VersionInfo table yields
                // null.
                string pleLLVersion = null;
                // Points at the same bundled file that GetDeltaLLVersionInfoData reads.
                string connString = "data source=..\\LL\\PLE-LL.sdf;" + "Password=<database-password>";
              
                using (SqlCeConnection connection = new SqlCeConnection())
                {
                    connection.ConnectionString = connString;
               
                    string selectQry = "SELECT [CurrentVersion] FROM [VersionInfo]";
                    connection.Open();
                    SqlCeCommand cmd = new SqlCeCommand(selectQry, connection);
                    SqlCeDataReader reader = cmd.ExecuteReader();
                    
                    // Each row overwrites the previous value, so with several rows the last one
                    // read wins.
                    while (reader.Read())
                    {
                        pleLLVersion = reader[0].ToString();
                    }
                    connection.Close();
                }
               
                return pleLLVersion;              
            }
            catch (Exception ex)
            {
                // Failures to open or read are logged and reported as null, the same result as an
                // empty table, so callers cannot tell the two apart.
                LogExceptions(ex);
                return null;
            }
        }
        #endregion       

        /// get VersionInfo from DeltaLL       

        private VersionInfo GetDeltaLLVersionInfoData()
        {
            try
            {
                // Null is returned when the table has no rows; otherwise a fresh object is built
                // for each row and only the last one survives.
                VersionInfo versioninfoData = null;
                string deltaconnString = "data source=..\\LL\\PLE-LL.sdf;" + "Password=<database-password>";
                
                using (SqlCeConnection connection = new SqlCeConnection())
                {
                    connection.ConnectionString = deltaconnString;
                    // Columns are read by position, so the order in this select list must match
                    // reader indices 0 to 4 below.
                    string _Qry = "SELECT [CurrentVersion],[URL],[LastChangedDate],[LastChangedRevision],[LastChangedBy] FROM [VersionInfo]";
                    connection.Open();
                    SqlCeCommand cmd = new SqlCeCommand(_Qry, connection);
                   SqlCeDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        versioninfoData = new VersionInfo();
                        // ToString on each column turns a database NULL into an empty string
                        // rather than null.
                        versioninfoData.CurrentVersion = reader[0].ToString();
                        versioninfoData.URL = reader[1].ToString();
                        versioninfoData.LastChangedDate = reader[2].ToString();
                        versioninfoData.LastChangedRevision = reader[3].ToString();
                        versioninfoData.LastChangedBy = reader[4].ToString();
                    }
                    connection.Close();
                }
               return versioninfoData;                
            }
            catch (Exception ex)
            {
                // As with the single-version reader, any failure becomes a null result instead of
                // an exception.
                LogExceptions(ex);
                return null;
            }
        }

        /// <summary>
        /// Adds the bundled library's version row to the installed library's VersionInfo table as a
        /// new row; existing rows are left as they are.
        /// </summary>
        private void InsertDeltaLLVersionInfoToRunTimeLL()
        {
            try
            {
                SqlCeCommand command = null;
                VersionInfo versionLLInfo = new VersionInfo();
                versionLLInfo = GetDeltaLLVersionInfoData();
                // A null result, whether from an empty source table or from a read failure, skips
                // the insert without any error.
                if (versionLLInfo != null)
                {
                    // The target file depends on installedQGDataPath, which must be set before
                    // this runs.
                    string connString = "data source=" + installedQGDataPath + "\\" + "LabwareLibrary.sdf;" + "Password=<database-password>";
                   
                    using (SqlCeConnection connection = new SqlCeConnection())
                    {
                        connection.ConnectionString = connString;
                        // Parameters carry the values, so text in the version fields, such as
                        // quotes, does not alter the statement.
                        string query = "INSERT INTO [VersionInfo] ([CurrentVersion],[URL],[LastChangedDate],[LastChangedRevision],[LastChangedBy]) ";
                        query += " VALUES (@CurrentVersion, @URL, @LastChangedDate, @LastChangedRevision, @LastChangedBy)";
                        
                        command = new SqlCeCommand(query, connection);
                        command.Parameters.AddWithValue("@CurrentVersion", versionLLInfo.CurrentVersion);
                        command.Parameters.AddWithValue("@URL", versionLLInfo.URL);
                        command.Parameters.AddWithValue("@LastChangedDate", versionLLInfo.LastChangedDate);
                        command.Parameters.AddWithValue("@LastChangedRevision", versionLLInfo.LastChangedRevision);
                        command.Parameters.AddWithValue("@LastChangedBy", versionLLInfo.LastChangedBy);
                        connection.Open();
                        command.ExecuteNonQuery();
                        connection.Close();
                    }
                }              
            }
            catch (Exception ex)
            {
                LogExceptions(ex);             
                // Unlike the two readers, this method logs a failure and then rethrows it, so the
                // caller sees the failed insert.
                throw;
            }
        }

        /// loading database data

        private void LoadPlateLabwareLibraryDatabase()
        {          
            // Fills every pLE* list from the source repositories inside one unit of work, which is
            // disposed once all fifteen lists are read.
            auditTrailRepositoryProxy = this.container.Resolve<IAdapterRepositoryProxy>();
            IUnitOfWorkFactory unitOfWorkFactory = container.Resolve<IUnitOfWorkFactory>();
            using (IUnitOfWork unitOfWork = unitOfWorkFactory.Create())
            {

                // Each proxy is resolved anew from the container and each list is replaced with
                // the new result, so calling this again discards the earlier contents.
                pLEAdapterList = container.Resolve<IAdapterRepositoryProxy>().FillAdapters();
                pLEAccessoryList = container.Resolve<IAdapterRepositoryProxy>().FillAccessories();
                pLEPlateList = container.Resolve<IPlateRepositoryProxy>().FillPlates();
                pLETubeList = container.Resolve<ITubeRepositoryProxy>().FillPleTubes();
                pLEManufacturerList = container.Resolve<ITubeRepositoryProxy>().FillTubeManufacturer();
                pLECategoriesList = container.Resolve<IAdapterRepositoryProxy>().FillPleAdapterCategory();
                pLEPlateLayoutList = container.Resolve<IPlateRepositoryProxy>().FillPlePlateLayouts();
                pLeVolumeProfileBaseList = container.Resolve<ITubeRepositoryProxy>().FillpLeVolumeProfileBase();
                pLEPlatePositionList = container.Resolve<IPlateRepositoryProxy>().FillPlePlatePositionList();
                pLEAdapterPositionList = container.Resolve<IAdapterRepositoryProxy>().FillPleAdapterPositionList();
                pLEAccessoryPlateMapping = container.Resolve<IPlateRepositoryProxy>().FillPleAccessoryPlateMapping();
                pLESockectPlateMapping = container.Resolve<IPlateRepositoryProxy>().FillPleSocketPlateMapping();
                pLEAccessoryAdapterMapping = container.Resolve<IAdapterRepositoryProxy>().FillPleAccessoryAdapterMapping();
                pLESockectAdapterMapping = container.Resolve<IAdapterRepositoryProxy>().FillPleSocketAdapterMapping();
                pLEShapeList = container.Resolve<ITubeRepositoryProxy>().FillPleShape();

            }
        }

        /// <summary>
        /// Fills the lL* lists, the current state of the installed library, inside its own unit of
        /// work. UpdateLabwareLibraryDb calls it again after every merged item so that later
        /// lookups see earlier changes.
        /// </summary>
        private void LoadExistingLabwareDatabase()
        {
            IUnitOfWorkFactory unitOfWorkFactory = container.Resolve<IUnitOfWorkFactory>();
            using (IUnitOfWork unitOfWork = unitOfWorkFactory.Create())
            {
                lLAdapterList = container.Resolve<IAdapterRepositoryProxy>().FillLLAdapters();
                lLAccessoryList = container.Resolve<IAdapterRepositoryProxy>().FillLLAccessories();
                lLPlateList = container.Resolve<IPlateRepositoryProxy>().FillLLPlates();
                lLTubeList = container.Resolve<ITubeRepositoryProxy>().FillLLTubes();
                lLManufacturerList = container.Resolve<ITubeRepositoryProxy>().FillLLTubeManufacturer();
                lLInstrumentImageList = container.Resolve<ITubeRepositoryProxy>().FillLLTubeImage();
                lLShapeList = container.Resolve<ITubeRepositoryProxy>().FillLLShape();
                lLLiquidContainerSpecList = container.Resolve<ITubeRepositoryProxy>().FillLiquidContainerSpecLL();
                lLCategoriesList = container.Resolve<IAdapterRepositoryProxy>().FillAdapterCategory();
                lLPlateLayoutList = container.Resolve<IPlateRepositoryProxy>().FillLLPlateLayouts();
                lLeVolumeProfileBaseList = container.Resolve<ITubeRepositoryProxy>().FillLLeVolumeProfileBase();
                lLPlatePositionList = container.Resolve<IPlateRepositoryProxy>().FillLLPlatePositionList();
                lLAdapterPositionList = container.Resolve<IAdapterRepositoryProxy>().FillLLAdapterPositionList();
                lLAccessoryPlateMapping = container.Resolve<IPlateRepositoryProxy>().FillLLAccessoryPlateMapping();
                lLSockectPlateMapping = container.Resolve<IPlateRepositoryProxy>().FillLLSocketPlateMapping();
                lLSocketList = container.Resolve<IPlateRepositoryProxy>().FillLLSocketList();
                lLAccessoryAdapterMapping = container.Resolve<IAdapterRepositoryProxy>().FillLLAccessoryAdapterMapping();
                lLSockectAdapterMapping = container.Resolve<IAdapterRepositoryProxy>().FillLLSocketAdapterMapping();
                lLSegmentList = container.Resolve<IAdapterRepositoryProxy>().FillLLSegmentList();
            }
        }

        /// <summary>
        /// Loads the source, stops if it is empty, and loads the target. It then merges tubes,
        /// plates and adapters in that order. Each source item either updates the target item with
        /// the same id or is added as new.
        /// </summary>
        private void UpdateLabwareLibraryDb()
        {

            this.LoadPlateLabwareLibraryDatabase();
            // Only these four lists decide emptiness. For example, a source holding only
            // categories or layouts still counts as empty, and nothing is merged.
            if (pLEAdapterList.Count == 0 && pLEAccessoryList.Count == 0 && pLEPlateList.Count == 0 && pLETubeList.Count == 0)
            {
                // The user is told, and the method returns before IsLLUpdateStart is set or the
                // target library is loaded.
                this.ShowPlateLLEmptyMessage();
                return;
            }
            this.LoadExistingLabwareDatabase();
            // Set only after the emptiness check has passed.
            this.IsLLUpdateStart = true;
            #region Update Tube and Insert New Tube 

            foreach (Tube pLTube in this.pLETubeList)
            {
                // Matching uses TubeId alone; if the target holds two tubes with the same id,
                // First picks the earlier one in list order.
                if (this.lLTubeList.Any(x => x.TubeId == pLTube.TubeId))
                {
                    Tube lLTube = this.lLTubeList.First(x => x.TubeId == pLTube.TubeId);
                    this.UpdateExistingTube(lLTube, pLTube);
                    // The flag is set for every processed tube, plate or adapter and is never
                    // cleared here, so it is true whenever the source held any of them.
                    this.IsLabwareLibraryUpdated = true;
                    RalsatraMessage updateMessage = new RalsatraMessage(ConfigurationInstaller.Resources.InformationMessages.MessageKeys.Tube_update_msg, new object[] { lLTube.TubeId });
                    this.LogOperationDetails(updateMessage, RalsatraLogLevel.Debug);
                    // Reloading after each item keeps lLTubeList current. If the source lists tube
                    // 7 twice and the target lacks it, the first pass adds it and the reload picks
                    // it up. The second pass then updates it instead of adding it again, provided
                    // AddNewTube stores the tube.
                    this.LoadExistingLabwareDatabase();
                }
                else
                {
                    this.AddNewTube(pLTube);
                    this.IsLabwareLibraryUpdated = true;
                    RalsatraMessage addMessage = new RalsatraMessage(ConfigurationInstaller.Resources.InformationMessages.MessageKeys.Tube_Add_msg, new object[] { pLTube.TubeId });
                    this.LogOperationDetails(addMessage, RalsatraLogLevel.Debug);
                    // Reloaded for the same reason as after an update, so a later source tube with
                    // this id is treated as existing.
                    this.LoadExistingLabwareDatabase();
                }
            }
        #endregion

            #region Update Plate and Insert New Plate

            // Plates are merged only after all tubes are done, keyed on PlateId, with the same
            // update-or-add choice and a reload after each plate.
            foreach (Plate pLEplate in this.pLEPlateList)
            {
                if (this.lLPlateList.Any(x => x.PlateId == pLEplate.PlateId))
                {
                    Plate lLplate = this.lLPlateList.First(x => x.PlateId == pLEplate.PlateId);
                    this.ModifyExistingPlate(lLplate, pLEplate);
                    this.IsLabwareLibraryUpdated = true;
                    RalsatraMessage updatePlateMessage = new RalsatraMessage(ConfigurationInstaller.Resources.InformationMessages.MessageKeys.Plate_update_msg, new object[] { pLEplate.PlateId });
                    this.LogOperationDetails(updatePlateMessage, RalsatraLogLevel.Debug);
                    this.LoadExistingLabwareDatabase();
                }
                else
                {
                    this.AddNewPlate(pLEplate);
                    this.IsLabwareLibraryUpdated = true;
                    RalsatraMessage addPlateMessage = new RalsatraMessage(ConfigurationInstaller.Resources.InformationMessages.MessageKeys.Plate_Add_msg, new object[] { pLEplate.PlateId });
                    this.LogOperationDetails(addPlateMessage, RalsatraLogLevel.Debug);
                    this.LoadExistingLabwareDatabase();
                }
            }
            #endregion

            #region Update Adapter and Insert New Adapter

            // Adapters come last, keyed on AdapterId, with the same update-or-add choice and a
            // reload after every adapter.
            foreach (Adapter pLEadapter in this.pLEAdapterList)
            {
                if (this.lLAdapterList.Any(x => x.AdapterId == pLEadapter.AdapterId))
                {
                    Adapter lLAdapter = this.lLAdapterList.First(x => x.AdapterId == pLEadapter.AdapterId);
                    this.ModifyExistingAdapter(lLAdapter, pLEadapter);
                    this.IsLabwareLibraryUpdated = true;
                    RalsatraMessage updateMessage = new RalsatraMessage(ConfigurationInstaller.Resources.InformationMessages.MessageKeys.Adapter_update_msg, new object[] { pLEadapter.AdapterId });
                   this.LogOperationDetails(updateMessage, RalsatraLogLevel.Debug);
                    this.LoadExistingLabwareDatabase();

                }
                else
                {
                    this.AddNewAdapter(pLEadapter);
                    this.IsLabwareLibraryUpdated = true;
                    // The add branch logs with the Adapter_Add_msg key even though the local is
                    // named updateMessage.
                    RalsatraMessage updateMessage = new RalsatraMessage(ConfigurationInstaller.Resources.InformationMessages.MessageKeys.Adapter_Add_msg, new object[] { pLEadapter.AdapterId });
                   this.LogOperationDetails(updateMessage, RalsatraLogLevel.Debug);
                    this.LoadExistingLabwareDatabase();
                }
            }
            #endregion
        }       

        /// <summary>
        /// The message box stands in a method of its own, so that the merge above also runs where
        /// WPF does not load (the message box is loaded only when it is shown).
        /// </summary>
        private void ShowPlateLLEmptyMessage()
        {
            // Shows a single OK button with the information icon; the call blocks until the user
            // closes the box, and only then does UpdateLabwareLibraryDb return.
            System.Windows.MessageBox.Show(ConfigurationInstaller.Resources.ErrorMessages.PlateLL_Empty.ToString(), ConfigurationInstaller.Resources.ErrorMessages.Message.ToString(), MessageBoxButton.OK, MessageBoxImage.Information);
        }
       
    }
}
