using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.Inventory;
using DraviTec.Common.ObjectModel.Labware;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using DraviTec.CoreEngine.ObjectModel.Worktable;
using DraviTec.CoreEngine.PersistenceAccess.Repositories;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using NHibernate;
using System.Configuration;
using System.Data.SqlServerCe;
using System.Globalization;


using Instrument = DraviTec.Common.Infrastructure.Instrument;

namespace ConfigurationInstaller.RepositoryProxy
{
    /// <summary>
    /// Repository proxy which lets you specify how you want things to operate on the repository
    /// </summary>
    public class PlateRepositoryProxy : MultipleDatabaseRepositoryProxyBase<IPlateRepositoryDerived>, IPlateRepositoryProxy
    {
        private IUnityContainer container;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="PlateRepositoryProxy" /> class.
        /// </summary>
        /// <param name="sessionFactory">The session factory.</param>
        /// <param name="loggerFacade">The logger facade.</param>
        public PlateRepositoryProxy(ISessionFactoryProxy sessionFactory, IRalsatraLoggerFacade loggerFacade, IUnityContainer container)
            : base(sessionFactory, loggerFacade)
        {
            // The container is kept for the lifetime of the proxy.
            this.container = container;
        }

        /// <summary>
        /// Creates the repository.
        /// </summary>
        /// <param name="sessionFactory">The session factory.</param>
        /// <returns >The repository.</returns>
        protected override IPlateRepositoryDerived CreateRepository(NHibernate.ISessionFactory sessionFactory)
        {
            // Each database name passed to PerformInSingleTransaction gets a repository built here
            // on that database's session factory.
            return new PlateRepositoryDerived(sessionFactory);
        }

        /// <summary>
        /// This method will return the plates for LabwareManager dropdown lists
        /// </summary>
        /// <param name="filterOptions">LabwareFilterOptions</param>
        /// <returns>List of <see cref="Plate"/>.</returns>
        public IList<Plate> FillPlateForLabwareManager(LabwareManagerFilterOption filterOptions)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Gets the plate filter values used as a filter on labware manager
        /// </summary>
        /// <returns>labwareManagerFilterValues</returns>
        public LabwareManagerFilterValues FillFilterValuesForLabwareManager(string instrumentName)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Gets the plates which are configured with given Instrument name
        /// </summary>
        /// <param name="filterOptions">LabwareBrowserFilterOptions</param>
        /// <returns> List of plate <see cref="IList"/>.</returns>
        public IList<Plate> FillPlateForLabwareBrowser(LabwareBrowserFilterOption filterOptions)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Gets the plate filter values from DB based on InstrumentName.
        /// </summary>
        ///<param name ="instrument">instrumentName.</param>
        /// <returns>labwareBrowserFilterValues.</returns>
        public LabwareBrowserFilterValues FillFilterValuesForLabwareBrowser(string instrumentName)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Gets the well position based on plate id.
        /// </summary>
        /// <param name="wellIdentifier">well identifier.</param>
        /// <param name="instrument">The instrument.</param>        
        /// <returns>position2D.</returns>
        public Position2D GetWellPositionFromPlate(WellIdentifier wellIdentifier, Instrument instrument)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Gets the well position based on TipRackId
        /// </summary>
        /// <param name="wellIdentifier">wellIdentifier</param>
        /// <param name="instrument"> The instrument.</param>
        /// <returns> Position2D</returns>
        public Position2D GetWellPositionFromTipRack(WellIdentifier wellIdentifier, Instrument instrument)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Gets the liquid conatiner spec based on PlateId.
        /// </summary>
        /// <param name="plateId">id of plate</param>
        /// <returns> liquidContainerSpec</returns>
        public DraviTec.CoreEngine.ObjectModel.Worktable.LiquidContainerSpec GetLiquidContainerSpec(string plateId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Get the volumeProfileBase List based on LiquidContainerSpecId.
        /// </summary>
        /// <param name="liquidContainerSpecId">id of liquidContainerSpecId</param>
        /// <returns>platelayout List</returns>
        public IList<VolumeProfileBase> GetVolumeProfileBaseList(int liquidContainerSpecId)
        {

            var plateLayoutList = new List<VolumeProfileBase>();
            // The result is collected in a list created outside the transaction, because the
            // lambda gives no value back. If the repository returns nothing, an empty list is
            // returned, never null.
            PerformInSingleTransaction("PLE-LL.sdf", repository => plateLayoutList.AddRange(repository.GetVolumeProfileBaseList(liquidContainerSpecId)));
            return plateLayoutList;
           
        }

        /// <summary>
        /// check if plate is suitable for socket or not.
        /// </summary>
        /// <param name="plateId">id of plate</param>
        /// <param name="socketName">id of socketName</param>
        /// <param name="instrument">id of Instrument</param>
        /// <returns>boolean result.</returns>
        public Boolean IsPlateSuitableForSocket(string plateId, string socketName, Instrument instrument)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Filling all available tipTypes.
        /// </summary>        
        /// <returns> TipTypes.</returns>
        public IList<Tip> FillAllAvailableTipTypes()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Check whether the plate is suitable for accessory or not.
        /// </summary>
        /// <param name="plateId">id of plate</param>
        /// <param name="accessoryId">id of accessory</param>        
        /// <returns>boolean result.</returns>
        public Boolean IsPlateSuitableForAccessory(string plateId, string accessoryId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Check whether the tip rack is suitable for socket or not.
        /// </summary>
        /// <param name="tipRackId">id of tipRack</param>
        /// <param name="socketName">id of SocketName</param>        
        /// <returns>boolean result.</returns>
        public Boolean IsTipRackSuitableForSocket(string tipRackId, string socketName)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Fills the available plates for the labware manager.
        /// </summary>
        /// <param name="instrumentName">The Instrument Name</param>
        /// <returns name="labwareAvailabilityList">The labware Availability list</returns>
        public IList<LabwareAvailability> FillAvailablePlateForLabwareManager(string instrumentName)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Persist the updated/ or new availability status of plates
        /// </summary>
        /// <param name="labwareList">LabwareAvailability</param>
        /// <returns>return bool</returns>
        public bool SaveAvailablePlate(IList<LabwareAvailability> labwareList)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Get suitable TipRack for tip.
        /// </summary>
        /// <param name="tipId">id of tip</param>
        /// <returns>Tip Rack object.</returns>
        public TipRack GetSuitableTipRackForTip(string tipId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Gets the plate object from DB based on plate id.
        /// </summary>
        /// <param name="plateId"> Plate id</param>
        /// <returns>Plate object.</returns>
        public Plate GetPlateFromDB(string plateId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Gets the TipRack object from DB based on tipRack id.
        /// </summary>
        /// <param name="tipRackId"> tipRack id</param>
        /// <returns>Tip Rack object.</returns>
        public TipRack GetTipRackFromDB(string tipRackId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Gets the SocketTipRackMapping List.
        /// </summary>        
        /// <returns>List of SocketTipRackMapping Ojbect.</returns>
        public IList<SocketTipRackMapping> GetSocketTipRackMappingList()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// FillLabwareImage method.
        /// </summary>
        /// <param name="filterOption">filterOption</param>
        /// <param name="labwareId">labware id</param>
        /// <returns> return values</returns>
        public byte[] FillLabwareImage(FilterOption filterOption, String labwareId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Deletes the plate.
        /// </summary>
        /// <param name="entity">The entity <see cref="Plate"/> to be handled.</param>
        public void Delete(Plate entity)
        {
            throw new NotImplementedException();
        }

        public IQueryable<Plate> GetAll()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Gets the by linq.
        /// </summary>
        /// <returns> IQueryable.</returns>
        public IQueryable<Plate> GetAllAsLinq()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Gets the by numeric key.
        /// </summary>
        /// <param name="id">The id <see cref="System.Int32"/> to be handled.</param>
        /// <returns>A <see cref="Plate"/>.</returns>
        public Plate GetById(int id)
        {
            throw new NotImplementedException();

        }

        /// <summary>
        /// Saves the or update .
        /// </summary>
        /// <param name="entity">entity <see cref="Plate"/> to be handled.</param>
        public void SaveOrUpdate(Plate entity)
        {
            // Saved through the repository in one transaction on LabwareLibrary.sdf. This differs
            // from SavePlate, which writes with plain SQL to the database in the connection
            // string.
            PerformInSingleTransaction("LabwareLibrary.sdf", repository => repository.SaveOrUpdate(entity));
        }

        /// <summary>
        /// This method is responsible for SaveOrUpdate PlateLayout
        /// </summary>
        /// <param name="plateLayout">ObjectModel</param>
        public void SaveOrUpdate(PlateLayout plateLayout)
        {
            // Goes to LabwareLibrary.sdf through the repository's SavePlateLayout, not the
            // SQL-based SavePlateLayout of this class.
            PerformInSingleTransaction("LabwareLibrary.sdf", repository => repository.SavePlateLayout(plateLayout));
        }

        /// <summary>
        /// This method is responsible for SaveOrUpdate PlatePosition
        /// </summary>
        /// <param name="platepos"></param>
        public void SaveOrUpdate(PlatePosition platepos)
        {
            // Goes to LabwareLibrary.sdf through the repository's SavePlatePosition.
            PerformInSingleTransaction("LabwareLibrary.sdf", repository => repository.SavePlatePosition(platepos));
        }




        /// <summary>
        /// Writes one plate row into the database named by the "SqlServerCeIdentDb" connection
        /// string, not through NHibernate. The row keeps the plate's own Id, so mapping rows
        /// written later with Plate.Id point at it.
        /// </summary>
        public void SavePlate(Plate plate)
        {
            // Open connection

            var connectionString = ConfigurationManager.ConnectionStrings["SqlServerCeIdentDb"].ConnectionString;
            var sqlCeConnection = new SqlCeConnection(connectionString);

            // An unquoted "NULL" is put into the statement when there is no calibration position,
            // so the column gets an SQL null. Quoting it would store the text NULL instead.
            var xyCalibrationId = "NULL";
            if (plate.XYCalibrationPositionId != null)
            {
                xyCalibrationId = plate.XYCalibrationPositionId.Id.ToString(CultureInfo.InvariantCulture);
            }
               // The insert names no columns, so its values must follow the Plate table's column
               // order exactly. Adding, removing or reordering a column in the table breaks this
               // statement.
               var plateQuery = "insert into Plate values(" + plate.Id.ToString(CultureInfo.InvariantCulture) + ",@plateId,@name,@partNo,@materialNumber," + plate.OriginX.ToString(CultureInfo.InvariantCulture) +
                         "," + plate.OriginY.ToString(CultureInfo.InvariantCulture) + ",'" + plate.NeedsAdapter+ "'," + plate.SocketExtensionX.ToString(CultureInfo.InvariantCulture) + "," + plate.SocketExtensionY.ToString(CultureInfo.InvariantCulture) + ",@description," + 
                         xyCalibrationId + "," +
                         plate.InstrumentImage.Id.ToString(CultureInfo.InvariantCulture) + "," + plate.Category.Id.ToString(CultureInfo.InvariantCulture) + "," + plate.PlateLayout.Id.ToString(CultureInfo.InvariantCulture) + "," +
                         plate.Manufacturer.Id.ToString(CultureInfo.InvariantCulture) + "," + plate.LiquidContainerSpec.Id.ToString(CultureInfo.InvariantCulture) + "," + plate.Shape.Id.ToString(CultureInfo.InvariantCulture) + ",'" +
                         plate.AllowHeightCalibration + "')";
            sqlCeConnection.Open();
            var sqlCeCommand = new SqlCeCommand(plateQuery, sqlCeConnection);
            // A null text property is stored as an empty string rather than a database null.
            sqlCeCommand.Parameters.AddWithValue("@plateId", plate.PlateId ?? string.Empty);
            sqlCeCommand.Parameters.AddWithValue("@name", plate.Name ?? string.Empty);
            sqlCeCommand.Parameters.AddWithValue("@partNo", plate.PartNo ?? string.Empty);
            sqlCeCommand.Parameters.AddWithValue("@materialNumber", plate.RalsatraMaterialNumber ?? string.Empty);
            sqlCeCommand.Parameters.AddWithValue("@description", plate.Description ?? string.Empty);
            sqlCeCommand.ExecuteNonQuery();
            sqlCeConnection.Close();

        }

       

        /// <summary>
        /// Writes one layout row with its own Id into the configuration database. Name and
        /// GenericLabellingDescription are stored as empty strings when null.
        /// </summary>
        public void SavePlateLayout(PlateLayout plPlateLayout)
        {
            var connectionString = ConfigurationManager.ConnectionStrings["SqlServerCeIdentDb"].ConnectionString;
            var sqlCeConnection = new SqlCeConnection(connectionString);

            sqlCeConnection.Open();
            var sqlCeCommand = new SqlCeCommand("insert into PlateLayout values(" + plPlateLayout.Id.ToString(CultureInfo.InvariantCulture) + ",@name,@genericLabellingDescription)", sqlCeConnection);
            sqlCeCommand.Parameters.AddWithValue("@name", plPlateLayout.Name ?? string.Empty);
            sqlCeCommand.Parameters.AddWithValue("@genericLabellingDescription", plPlateLayout.GenericLabellingDescription ?? string.Empty);
            sqlCeCommand.ExecuteNonQuery();
            sqlCeConnection.Close();

        }


        /// <summary>
        /// This method is used to add PlateLayout list from labwarelibrary for comparison
        /// </summary>
        /// <returns>List of PlateLayout entity objects</returns>
        public IList<PlateLayout> FillLLPlateLayouts()
        {
            var plateLayoutList = new List<PlateLayout>();
            // Read from LabwareLibrary.sdf so it can be compared with the PLE-LL.sdf copy from
            // FillPlePlateLayouts.
            PerformInSingleTransaction("LabwareLibrary.sdf", repository => plateLayoutList.AddRange(repository.FillPlateLayouts()));
            return plateLayoutList;
        }

        /// <summary>
        /// This method is used to add PlatePosition list from labwarelibrary for comparison
        /// </summary>
        /// <returns>List of PlatePosition entity objects</returns>
        public IList<PlatePosition> FillLLPlatePositionList()
        {
            var platePositionList = new List<PlatePosition>();
            // LabwareLibrary.sdf side of the position comparison. FillPlePlatePositionList reads
            // the same data from PLE-LL.sdf.
            PerformInSingleTransaction("LabwareLibrary.sdf", repository => platePositionList.AddRange(repository.FillPlatePositions()));
            return platePositionList;
        }

        /// <summary>
        /// This method is used to add PlatePosition list from PLE
        /// </summary>
        /// <returns>List of PlatePosition entity objects</returns>
        public IList<PlatePosition> FillPlePlatePositionList()
        {
            var plateLayoutList = new List<PlatePosition>();
            PerformInSingleTransaction("PLE-LL.sdf", repository => plateLayoutList.AddRange(repository.FillPlatePositions()));
            return plateLayoutList;
        }

        /// <summary>
        /// This method is used to add PlateLayout list from PLE
        /// </summary>
        /// <returns>List of PlateLayout entity objects</returns>
        public IList<PlateLayout> FillPlePlateLayouts()
        {
            var plateLayoutList = new List<PlateLayout>();
            // PLE-LL.sdf side of the layout comparison.
            PerformInSingleTransaction("PLE-LL.sdf", repository => plateLayoutList.AddRange(repository.FillPlateLayouts()));
            return plateLayoutList;
        }

        /// <summary>
        /// This method is used to add AccessoryPlateMapping list from PLE
        /// </summary>
        /// <returns>List of AccessoryPlateMapping entity objects</returns>
        public IList<AccessoryPlateMapping> FillPleAccessoryPlateMapping()
        {
            var accessoryPlateMapping = new List<AccessoryPlateMapping>();
            PerformInSingleTransaction("PLE-LL.sdf", repository => accessoryPlateMapping.AddRange(repository.FillAccessoryPlateMapping()));
            return accessoryPlateMapping;
        }

        /// <summary>
        /// This method is used to add AccessoryPlateMapping list from labwarelibrary
        /// </summary>
        /// <returns>List of AccessoryPlateMapping entity objects</returns>
        public IList<AccessoryPlateMapping> FillLLAccessoryPlateMapping()
        {
            var accessoryPlateMapping = new List<AccessoryPlateMapping>();
            PerformInSingleTransaction("LabwareLibrary.sdf", repository => accessoryPlateMapping.AddRange(repository.FillAccessoryPlateMapping()));
            return accessoryPlateMapping;
        }

        /// <summary>
        /// This method is used to add SocketPlateMapping list from PLE
        /// </summary>
        /// <returns>List of SocketPlateMapping entity objects</returns>
        public IList<SocketPlateMapping> FillPleSocketPlateMapping()
        {
            var socketPlateMapping = new List<SocketPlateMapping>();
            PerformInSingleTransaction("PLE-LL.sdf", repository => socketPlateMapping.AddRange(repository.FillSocketPlateMapping()));
            return socketPlateMapping;
        }

        /// <summary>
        /// This method is used to add SocketPlateMapping list from labwarelibrary
        /// </summary>
        /// <returns>List of SocketPlateMapping entity objects</returns>
        public IList<SocketPlateMapping> FillLLSocketPlateMapping()
        {
            var socketPlateMapping = new List<SocketPlateMapping>();
            PerformInSingleTransaction("LabwareLibrary.sdf", repository => socketPlateMapping.AddRange(repository.FillSocketPlateMapping()));
            return socketPlateMapping;
        }

        /// <summary>
        /// This method is used to add SocketList from LabwareLibrary
        /// </summary>
        /// <returns>List of Socket entity objects</returns>
        public IList<Socket> FillLLSocketList()
        {
            var socketList = new List<Socket>();
            PerformInSingleTransaction("LabwareLibrary.sdf", repository => socketList.AddRange(repository.FillSocketList()));
            return socketList;
        }

        /// <summary>
        /// This method is used to Select the PlateLayout list from PlateLayout table
        /// </summary>
        /// <returns>List of PlateLayout entity objects</returns>
        public IList<PlateLayout> FillPlateLayouts()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// This method is used to Select the AccessoryPlateMapping list from accessoryPlateMapping table
        /// </summary>
        /// <returns>List of AccessoryPlateMapping entity objects</returns>
        public IList<AccessoryPlateMapping> FillAccessoryPlateMapping()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// This method is used to Select the SocketPlateMapping list from socketPlateMapping table
        /// </summary>
        /// <returns>List of SocketPlateMapping entity objects</returns>
        public IList<SocketPlateMapping> FillSocketPlateMapping()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// This method is used to Select the Socket list from Socket table
        /// </summary>
        /// <returns>List of Socket entity objects</returns>
        public IList<Socket> FillSocketList()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// This method is used to Select the PlatePosition list from platePosition table
        /// </summary>
        /// <returns>List of PlatePosition entity objects</returns>
        public IList<PlatePosition> FillPlatePositions()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// This method is used to Update the specified entity.
        /// </summary>
        /// <param name="entity">entity <see cref="Plate"/> to be handled.</param>
        public void Update(Plate entity)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// This method is used to add Plate list from PLE
        /// </summary>
        /// <returns>List of Plate entity objects</returns>
        public IList<Plate> FillPlates()
        {
            var platesList = new List<Plate>();
            // FillPlates reads from PLE-LL.sdf, while FillLLPlates reads from LabwareLibrary.sdf.
            // Both call the same repository method, and only the database name differs.
            PerformInSingleTransaction("PLE-LL.sdf", repository => platesList.AddRange(repository.FillPlates()));
            return platesList;
        }

        /// <summary>
        /// This method is used to add Plate list from LabwareLibrary
        /// </summary>
        /// <returns>List of Plate entity objects</returns>
        public IList<Plate> FillLLPlates()
        {
            var platesList = new List<Plate>();
            PerformInSingleTransaction("LabwareLibrary.sdf", repository => platesList.AddRange(repository.FillPlates()));
            return platesList;
        }

        /// <summary>
        /// Writes one position row with its own Id and the Id of its layout. Label and Name have no
        /// null substitute here, unlike in SavePlate, so a null Label or Name throws before the
        /// insert. PlateLayout must also be set.
        /// </summary>
        public void SavePlatePosition(PlatePosition pLPlatePosition)
        {
            var connectionString = ConfigurationManager.ConnectionStrings["SqlServerCeIdentDb"].ConnectionString;
            var sqlCeConnection = new SqlCeConnection(connectionString);
            try
            {
                sqlCeConnection.Open();
                // The columns are named, so this statement keeps working if the table gains or
                // reorders columns, as long as these six stay.
                var sqlCeCommand = new SqlCeCommand("insert into PlatePosition (Id,Label,PosX,PosY,Name,PlateLayoutId)values(" +
                    pLPlatePosition.Id.ToString(CultureInfo.InvariantCulture) + ",@label," +
                    pLPlatePosition.PosX.ToString(CultureInfo.InvariantCulture) + "," + pLPlatePosition.PosY.ToString(CultureInfo.InvariantCulture) +
                    ",@name," + pLPlatePosition.PlateLayout.Id.ToString(CultureInfo.InvariantCulture) + ")",
                    sqlCeConnection);
                sqlCeCommand.Parameters.AddWithValue("@label", pLPlatePosition.Label.ToString(CultureInfo.InvariantCulture));
                sqlCeCommand.Parameters.AddWithValue("@name", pLPlatePosition.Name.ToString(CultureInfo.InvariantCulture));
                sqlCeCommand.ExecuteNonQuery();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                sqlCeConnection.Close();
            }

        }

       

        /// <summary>
        /// Writes one accessory row with its own Id. Manufacturer, InstrumentImage, AccessoryId,
        /// Name, PartNo and Description must all be non-null, because each is read without a check.
        /// </summary>
        public void SaveAccessory(Accessory accessory)
        {
            // Open connection
            var connectionString = ConfigurationManager.ConnectionStrings["SqlServerCeIdentDb"].ConnectionString;
            var sqlCeConnection = new SqlCeConnection(connectionString);
            try
            {
                sqlCeConnection.Open();                
                // Height is nullable. When it has no value, the second branch writes an SQL null
                // instead of calling Height.Value, which would throw. The two branches differ only
                // in that last value.
                if(accessory.Height != null)
                {
                    var sqlCeCommand = new SqlCeCommand("insert into Accessory (Id,AccessoryId,Name,PartNo,ManufacturerId,ImageId,Description,Height)values(" +
                    accessory.Id.ToString(CultureInfo.InvariantCulture) + ",@accessoryId,@name,@partNo," +
                    accessory.Manufacturer.Id.ToString(CultureInfo.InvariantCulture) + "," + accessory.InstrumentImage.Id.ToString(CultureInfo.InvariantCulture) +
                    ",@description," + accessory.Height.Value.ToString(CultureInfo.InvariantCulture) + ")",
                    sqlCeConnection);
                    sqlCeCommand.Parameters.AddWithValue("@accessoryId", accessory.AccessoryId.ToString(CultureInfo.InvariantCulture));
                    sqlCeCommand.Parameters.AddWithValue("@name", accessory.Name.ToString(CultureInfo.InvariantCulture));
                    sqlCeCommand.Parameters.AddWithValue("@partNo", accessory.PartNo.ToString(CultureInfo.InvariantCulture));
                    sqlCeCommand.Parameters.AddWithValue("@description", accessory.Description.ToString(CultureInfo.InvariantCulture));
                    sqlCeCommand.ExecuteNonQuery();
                }
                else
                {
                    var sqlCeCommand = new SqlCeCommand("insert into Accessory (Id,AccessoryId,Name,PartNo,ManufacturerId,ImageId,Description,Height)values(" +
                    accessory.Id.ToString(CultureInfo.InvariantCulture) + ",@accessoryId,@name,@partNo," +
                    accessory.Manufacturer.Id.ToString(CultureInfo.InvariantCulture) + "," + accessory.InstrumentImage.Id.ToString(CultureInfo.InvariantCulture) +
                    ",@description,null)",
                    sqlCeConnection);
                    sqlCeCommand.Parameters.AddWithValue("@accessoryId", accessory.AccessoryId.ToString(CultureInfo.InvariantCulture));
                    sqlCeCommand.Parameters.AddWithValue("@name", accessory.Name.ToString(CultureInfo.InvariantCulture));
                    sqlCeCommand.Parameters.AddWithValue("@partNo", accessory.PartNo.ToString(CultureInfo.InvariantCulture));
                    sqlCeCommand.Parameters.AddWithValue("@description", accessory.Description.ToString(CultureInfo.InvariantCulture));
                    sqlCeCommand.ExecuteNonQuery();
                }
               
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                sqlCeConnection.Close();
            }

           
        }

        /// <summary>
        /// Only the two Ids are written. The mapping's own Id is left to the database, so the Plate
        /// and Socket rows it refers to must use the Ids already stored in the configuration
        /// database.
        /// </summary>
        public void SaveSocketPlateMapping(SocketPlateMapping socketPlateMapping)
        {
            // Open connection

            var connectionString = ConfigurationManager.ConnectionStrings["SqlServerCeIdentDb"].ConnectionString;
            var sqlCeConnection = new SqlCeConnection(connectionString);
            try
            {
                sqlCeConnection.Open();
                var sqlCeCommand = new SqlCeCommand("insert into SocketPlateMapping (SocketId,PlateId)values(" +
                    socketPlateMapping.Socket.Id.ToString(CultureInfo.InvariantCulture) + "," + socketPlateMapping.Plate.Id.ToString(CultureInfo.InvariantCulture) + ")",
                    sqlCeConnection);
                sqlCeCommand.ExecuteNonQuery();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                sqlCeConnection.Close();
            }

            
        }

        /// <summary>
        /// Removes the single mapping row whose Id matches. If no row matches, nothing is deleted
        /// and no error is raised.
        /// </summary>
        public void RemoveSocketPlateMapping(SocketPlateMapping socketPlateMapping)
        {
            // Open connection
            var connectionString = ConfigurationManager.ConnectionStrings["SqlServerCeIdentDb"].ConnectionString;
            var sqlCeConnection = new SqlCeConnection(connectionString);
            try
            {
                sqlCeConnection.Open();
                var sqlCeCommand = new SqlCeCommand("DELETE FROM SocketPlateMapping WHERE Id =" + socketPlateMapping.Id,
                    sqlCeConnection);
                sqlCeCommand.ExecuteNonQuery();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                sqlCeConnection.Close();
            }


        }

        /// <summary>
        /// Removes the single mapping row whose Id matches. If no row matches, nothing is deleted.
        /// </summary>
        public void RemoveAccessoryPlateMapping(AccessoryPlateMapping accessoryPlateMapping)
        {
            // Open connection
            var connectionString = ConfigurationManager.ConnectionStrings["SqlServerCeIdentDb"].ConnectionString;
            var sqlCeConnection = new SqlCeConnection(connectionString);
            try
            {
                sqlCeConnection.Open();
                var sqlCeCommand = new SqlCeCommand("DELETE FROM AccessoryPlateMapping WHERE Id =" + accessoryPlateMapping.Id,
                    sqlCeConnection);
                sqlCeCommand.ExecuteNonQuery();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                sqlCeConnection.Close();
            }


        }

        /// <summary>
        /// Deletes every volume profile row that belongs to the given spec, not just one. If the
        /// spec has none, this does nothing.
        /// </summary>
        public void RemoveVolumeProfileBase(LiquidContainerSpec spec)
        {
            // Open connection
            var connectionString = ConfigurationManager.ConnectionStrings["SqlServerCeIdentDb"].ConnectionString;
            var sqlCeConnection = new SqlCeConnection(connectionString);
            try
            {
                sqlCeConnection.Open();
                var sqlCeCommand = new SqlCeCommand("DELETE FROM VolumeProfileBase WHERE LiquidContainerSpecId =" + spec.Id,
                    sqlCeConnection);
                sqlCeCommand.ExecuteNonQuery();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                sqlCeConnection.Close();
            }


        }

        /// <summary>
        /// Like SaveSocketPlateMapping, this writes only the accessory and plate Ids and leaves the
        /// mapping's own Id to the database. The Ids are concatenated with the default culture.
        /// </summary>
        public void SaveAccessoryPlateMapping(AccessoryPlateMapping accessoryPlateMapping)
        {
            // Open connection

            var connectionString = ConfigurationManager.ConnectionStrings["SqlServerCeIdentDb"].ConnectionString;
            var sqlCeConnection = new SqlCeConnection(connectionString);
            try
            {
                sqlCeConnection.Open();
                var sqlCeCommand = new SqlCeCommand("insert into AccessoryPlateMapping (AccessoryId,PlateId)values(" +
                    accessoryPlateMapping.Accessory.Id + "," + accessoryPlateMapping.Plate.Id + ")",
                    sqlCeConnection);
                sqlCeCommand.ExecuteNonQuery();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                sqlCeConnection.Close();
            }

            
        }
    }
}
