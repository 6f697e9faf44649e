/*
 * Reads and writes tube labware definitions held in SQL Server Compact databases.
 * TubeRepositoryDerived runs NHibernate queries and saves on the session it is given.
 * TubeRepositoryProxy creates that repository per session factory and runs each read inside
 * PerformInSingleTransaction against a named database file, "LabwareLibrary.sdf" or "PLE-LL.sdf",
 * copying the results into a list that it returns. Writes take two routes: UpdateTube goes through
 * the NHibernate repository on "LabwareLibrary.sdf", while the proxy's other save methods open
 * their own SqlCeConnection from the configured "SqlServerCeIdentDb" connection string and issue
 * plain INSERT statements. Inserts without a column list depend on the table's column order
 * matching the order in which the values are written.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlServerCe;
using System.Globalization;
using System.Linq;
using System.Resources;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using DraviTec.CoreEngine.ObjectModel.Worktable;
using Ralsatra.ApplicationFramework.Foundation.Data;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.NH.Persistence;
using DraviTec.CoreEngine.PersistenceAccess.Repositories;
using DraviTec.Common.ObjectModel.DataTypes;
using DraviTec.Common.ObjectModel.Labware;
using Unity;
using NHibernate;

namespace ConfigurationInstaller.RepositoryProxy
{
    /// <summary>
    /// NHibernate repository for tubes and the entities they reference; every method works on the
    /// base class's Session, and none of them flushes or commits, so changes reach the database
    /// only when the surrounding session or transaction does so.
    /// </summary>
    public class TubeRepositoryDerived : RepositoryBase<Tube, int>, ITubeRepositoryDerived
    {
        /// <summary>
        /// Sets and gets sessionFactory.
        /// </summary>
        private ISessionFactory sessionFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="TubeRepositoryDerived" /> class.
        /// </summary>
        /// <param name="sessionFactory">The session factory.</param>
        public TubeRepositoryDerived(ISessionFactory sessionFactory)
            : base(sessionFactory)
        {
            this.sessionFactory = sessionFactory;
        }

        public IList<Tube> FillTubes()
        {
            // JOIN FETCH loads the manufacturer, image, spec and shape in the same query, so
            // callers can read them after the transaction ends; the inner joins on Manufacturer
            // and InstrumentImage leave out any tube that lacks either of them.
            IList<Tube> tubesList =
                Session.CreateQuery(
                    @"SELECT tub FROM Tube tub
                                                JOIN FETCH tub.Manufacturer manu
                                                JOIN FETCH tub.InstrumentImage instImg
                                                LEFT JOIN FETCH tub.LiquidContainerSpec lcs
                                                JOIN FETCH lcs.Shape shp").List<Tube>();

            return tubesList;
        }

        public IList<VolumeProfileBase> FillVolumeProfileBase()
        {
            // Each profile arrives with its LiquidContainerSpec already loaded; because this is an
            // inner join, profiles with no spec are not returned.
            IList<VolumeProfileBase> volproBaseList =
                Session.CreateQuery(
                    @"SELECT vfb FROM VolumeProfileBase vfb
                                                JOIN FETCH vfb.LiquidContainerSpec lcs").List<VolumeProfileBase>();
            return volproBaseList;
        }
        
        public IList<Manufacturer> FillTubeManufacturer()
        {
            // Returns every manufacturer row, unfiltered and in no guaranteed order.
            IList<Manufacturer> manufacturerList = Session.CreateQuery(@"SELECT mnf FROM Manufacturer mnf").List<Manufacturer>();
            return manufacturerList;
        }

        #region Update
        
        public void SaveLiquidConatainerSpecification(LiquidContainerSpec liquidContainerSpec)
        {
            // NHibernate inserts the spec when it is transient and updates it when it already has
            // an identity; the write happens at flush.
            this.Session.SaveOrUpdate(liquidContainerSpec);
        }

        #endregion Update

        #region Get Methods

        public LiquidContainerSpec GetLiquidContainerSpec(int liquidContainerSpecId)
        {
            // SingleOrDefault yields null when no spec has this Id, so callers must check for
            // null.
            var specInfo =
                this.Session.QueryOver<LiquidContainerSpec>().Where(m => m.Id == liquidContainerSpecId).SingleOrDefault();

            return specInfo;
        }
        #endregion End of Get methods

        #region Handled By Database Context

        public IList<Tube> FillTubeForLabwareManager(LabwareManagerFilterOption filterOptions)
        {
            throw new NotImplementedException();
        }

        public IList<Tube> FillTubeForLabwareBrowser(LabwareBrowserFilterOption filterOptions)
        {
            throw new NotImplementedException();
        }

        public LabwareManagerFilterValues FillFilterValuesForLabwareManager(string instrumentName)
        {
            throw new NotImplementedException();
        }

        public QGVolume GetTubeCapacity(string tubeId)
        {
            throw new NotImplementedException();
        }

        public IList<LabwareAvailability> FillAvailableTubeForLabwareManager(string instrumentName)
        {
            throw new NotImplementedException();
        }

        public bool SaveAvailableTube(IList<LabwareAvailability> labwareList)
        {
            throw new NotImplementedException();
        }

        public Tube GetTubeFromDB(string tubeId, string ralsatraMaterialNumber)
        {
            throw new NotImplementedException();
        }

        #endregion End

        #region Other Methods

        public void Delete(Tube entity)
        {
            throw new NotImplementedException();
        }

        public IQueryable<Tube> GetAll()
        {
            throw new NotImplementedException();
        }

        public IQueryable<Tube> GetAllAsLinq()
        {
            throw new NotImplementedException();
        }

        public Tube GetById(int id)
        {
            throw new NotImplementedException();
        }

        public void SaveOrUpdate(Tube entity)
        {
            // This is the path the proxy's UpdateTube reaches; unlike the proxy's own
            // SaveOrUpdate, it can update an existing tube as well as insert one.
            this.Session.SaveOrUpdate(entity);
        }

        public void Update(Tube entity)
        {
            throw new NotImplementedException();
        }

        #endregion End

        #region PLE10 TubeTable1.0.0
        public void SaveManufacturer(Manufacturer manufacturer)
        {
        }
        #endregion End of  PLE10 TubeTable1.0.0


        #region LL Module1.0.0

        public void SaveInstrumentImage(InstrumentImage instrumentImage)
        {
            this.Session.SaveOrUpdate(instrumentImage);
        }

        public IList<InstrumentImage> FillLLTubeImage()
        {
            // Plain QueryOver with no fetch joins, so each image's associations are loaded
            // according to the mapping.
            IList<InstrumentImage> instrumentImageList = Session.QueryOver<InstrumentImage>().List();
            return instrumentImageList;
        }

        public IList<Shape> FillLLShape()
        {
            IList<Shape> instrumentShapeList = Session.QueryOver<Shape>().List();
            return instrumentShapeList;
        }

        public void SaveShape(Shape shape)
        {
            this.Session.SaveOrUpdate(shape);
        }

        public IList<LiquidContainerSpec> FillLiquidContainerSpecLL()
        {
            // Unlike FillTubes, this query does not fetch Shape, so reading spec.Shape later
            // depends on the mapping's loading rules.
            IList<LiquidContainerSpec> instrumentShapeList = Session.QueryOver<LiquidContainerSpec>().List();
            return instrumentShapeList;
        }

        public void SaveLiquidContainerSpec(LiquidContainerSpec pLLiquidContainerSpec)
        {
            this.Session.SaveOrUpdate(pLLiquidContainerSpec);
        }

        public void SaveVolumeProfileBaseList(VolumeProfileBase pLVolumeProfileBaseItem)
        {
            this.Session.SaveOrUpdate(pLVolumeProfileBaseItem);
        }

        #endregion End 
    }

    /// <summary>
    /// Proxy that hides which database file is used. Read methods delegate to a
    /// TubeRepositoryDerived through PerformInSingleTransaction. Most save methods bypass
    /// NHibernate and write directly over ADO.NET.
    /// </summary>
    public class TubeRepositoryProxy : MultipleDatabaseRepositoryProxyBase<ITubeRepositoryDerived>, ITubeRepositoryProxy
    {
        #region Constructor and other Methods

        private IUnityContainer container;

        /// <summary>
        /// Initializes a new instance of the <see cref="TubeRepositoryProxy" /> class.
        /// </summary>
        /// <param name="sessionFactory">The session factory.</param>
        /// <param name="loggerFacade">The logger facade.</param>
        /// <param name="container">The container.</param>
        public TubeRepositoryProxy(ISessionFactoryProxy sessionFactory, IRalsatraLoggerFacade loggerFacade, IUnityContainer container)
            : base(sessionFactory, loggerFacade)
        {
            this.container = container;
        }


        /// <summary>
        /// Creates the repository.
        /// </summary>
        /// <param name="sessionFactory">The session factory.</param>
        /// <returns>Return the derived repository object..</returns>


        protected override ITubeRepositoryDerived CreateRepository(ISessionFactory sessionFactory)
        {
            // A new repository is built for each session factory passed in, so each database file
            // gets a repository bound to its own factory.
            var tubeRepositoryDerived = new TubeRepositoryDerived(sessionFactory);  

            return tubeRepositoryDerived;
        }


        #endregion Constructor and other methods

        #region Handled DB Context Methods

        public IList<Tube> FillTubeForLabwareManager(LabwareManagerFilterOption filterOptions)
        {
            throw new NotImplementedException();
        }

        public IList<Tube> FillTubeForLabwareBrowser(LabwareBrowserFilterOption filterOptions)
        {
            throw new NotImplementedException();
        }

        public LabwareManagerFilterValues FillFilterValuesForLabwareManager(string instrumentName)
        {
            throw new NotImplementedException();
        }

        public QGVolume GetTubeCapacity(string tubeId)
        {
            throw new NotImplementedException();
        }

        public IList<LabwareAvailability> FillAvailableTubeForLabwareManager(string instrumentName)
        {
            throw new NotImplementedException();
        }

        public bool SaveAvailableTube(IList<LabwareAvailability> labwareList)
        {
            throw new NotImplementedException();
        }

        public Tube GetTubeFromDB(string tubeId, string ralsatraMaterialNumber)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region ITubeRepository Members

        public void Delete(Tube entity)
        {
            throw new NotImplementedException();
        }

        public IQueryable<Tube> GetAll()
        {
            throw new NotImplementedException();
        }

        public IQueryable<Tube> GetAllAsLinq()
        {
            throw new NotImplementedException();
        }

        public Tube GetById(int id)
        {
            throw new NotImplementedException();
        }

        #region Save Methods
        /// <summary>
        /// Saves the or update the tube.
        /// </summary>
        /// <param name="tube">The tube.</param>
        public void SaveOrUpdate(Tube tube)
        {
            // The target database is chosen by the application configuration, not by a file name
            // as in the read methods; a missing "SqlServerCeIdentDb" entry makes the indexer
            // return null and this line throw.
            var connectionString = ConfigurationManager.ConnectionStrings["SqlServerCeIdentDb"].ConnectionString;
            SqlCeConnection cn = new SqlCeConnection(connectionString);
            cn.Open();

            // Values are positional: Id, TubeId, Name, PartNo, material number, IsTrough,
            // Description, spec Id, manufacturer Id, image Id, PositionSpan. IsTrough is
            // concatenated as C# bool text inside quotes, e.g. 'True'. LiquidContainerSpec,
            // Manufacturer and InstrumentImage must be non-null, because their Ids are read here.
            SqlCeCommand cmd = new SqlCeCommand("insert into Tube values(" + tube.Id + ",@TubeId,@Name,@PartNo,@RalsatraMaterialNumber,'" + tube.IsTrough + "',@Description," + tube.LiquidContainerSpec.Id + "," + tube.Manufacturer.Id + "," + tube.InstrumentImage.Id + "," + tube.PositionSpan + ")", cn);
            // Null strings are stored as empty strings, so a tube with no Description gets ''
            // rather than NULL.
            cmd.Parameters.AddWithValue("@TubeId", tube.TubeId ?? string.Empty);
            cmd.Parameters.AddWithValue("@Name", tube.Name ?? string.Empty);
            cmd.Parameters.AddWithValue("@PartNo", tube.PartNo ?? string.Empty);
            cmd.Parameters.AddWithValue("@RalsatraMaterialNumber", tube.RalsatraMaterialNumber ?? string.Empty);
            cmd.Parameters.AddWithValue("@Description", tube.Description ?? string.Empty);
            // A single INSERT runs; nothing here checks whether a row with this Id already exists,
            // so duplicate handling is left to the table's constraints.
            cmd.ExecuteNonQuery();
            cn.Close();
        }

        /// <summary>
        /// Updates the tube.
        /// </summary>
        /// <param name="tube">The tube.</param>
        public void UpdateTube(Tube tube)
        {
            // Goes through NHibernate on "LabwareLibrary.sdf", so the tube is saved or updated
            // inside that transaction, not inserted through the raw SQL path above.
            PerformInSingleTransaction("LabwareLibrary.sdf", (repository) => repository.SaveOrUpdate(tube));
        }

       

        public void Update(Tube entity)
        {
            throw new NotImplementedException();
        }
        #endregion End

        #region Fill L&L PLE

        public IList<Tube> FillPleTubes()
        {
            List<Tube> tubesList = new List<Tube>();

            // The callback copies the repository's results into a list created outside it, so the
            // entities are still reachable after PerformInSingleTransaction returns; FillTubes has
            // already fetched their references eagerly.
            PerformInSingleTransaction("PLE-LL.sdf", repository => tubesList.AddRange(repository.FillTubes()));
            return tubesList;
        }

        public IList<Manufacturer> FillTubeManufacturer()
        {

            List<Manufacturer> manufacturerList = new List<Manufacturer>();
            // Reads from "PLE-LL.sdf"; FillLLTubeManufacturer runs the same query against
            // "LabwareLibrary.sdf".
            PerformInSingleTransaction("PLE-LL.sdf", repository => manufacturerList.AddRange(repository.FillTubeManufacturer()));
            return manufacturerList;
        }

        #endregion End 

        #region Fill L&L LabwareLibrary

        public IList<Tube> FillLLTubes()
        {
            List<Tube> tubesList = new List<Tube>();

            // Same query as FillPleTubes, but against "LabwareLibrary.sdf".
            PerformInSingleTransaction("LabwareLibrary.sdf", repository => tubesList.AddRange(repository.FillTubes()));
            return tubesList;
        }

        public IList<Manufacturer> FillLLTubeManufacturer()
        {
            List<Manufacturer> manufacturerList = new List<Manufacturer>();
            PerformInSingleTransaction("LabwareLibrary.sdf", repository => manufacturerList.AddRange(repository.FillTubeManufacturer()));
            return manufacturerList;
        }

        public void SaveManufacturer(Manufacturer manufacturer)
        {
            var connectionString = ConfigurationManager.ConnectionStrings["SqlServerCeIdentDb"].ConnectionString;
            SqlCeConnection cn = new SqlCeConnection(connectionString);
            cn.Open();

            // The Id is written explicitly rather than generated, so the caller supplies the key;
            // a null Name becomes ''.
            SqlCeCommand cmd = new SqlCeCommand("insert into Manufacturer values(" + manufacturer.Id + ",@Name)", cn);
            cmd.Parameters.AddWithValue("@Name", manufacturer.Name ?? string.Empty);
            cmd.ExecuteNonQuery();
            cn.Close();
        }

        public void SaveInstrumentImage(InstrumentImage instrumentImage)
        {
            var connectionString = ConfigurationManager.ConnectionStrings["SqlServerCeIdentDb"].ConnectionString;
            SqlCeConnection cn = new SqlCeConnection(connectionString);
            cn.Open();
            // The image bytes must be non-null, because blob.Length sizes the parameter.
            var blob = instrumentImage.Image;
            // Unlike the other inserts here, this one names its columns and uses typed parameters,
            // so column order in the table does not matter.
            SqlCeCommand cmd = new SqlCeCommand("insert into InstrumentImage (Id, ImageName, Image) values(@ImageId, @ImageName, @Image)", cn);
            cmd.Parameters.Add("@ImageId", SqlDbType.Int).Value = instrumentImage.Id;
            // The name parameter is declared as NVarChar with a size of 100.
            cmd.Parameters.Add("@ImageName", SqlDbType.NVarChar, 100).Value = instrumentImage.ImageName;
            // The parameter size is set to the exact byte count, e.g. 20480 for a 20 KB image, so
            // the whole array is sent as one Image value.
            cmd.Parameters.Add("@Image", SqlDbType.Image, blob.Length).Value = blob;
            cmd.ExecuteNonQuery();
            cn.Close();
        }

        public IList<InstrumentImage> FillLLTubeImage()
        {
            List<InstrumentImage> instrumentImageList = new List<InstrumentImage>();

            // Reads images from "LabwareLibrary.sdf" only; there is no PLE counterpart in this
            // class.
            PerformInSingleTransaction("LabwareLibrary.sdf", repository => instrumentImageList.AddRange(repository.FillLLTubeImage()));
            return instrumentImageList;
        }

        public IList<Shape> FillLLShape()
        {
            List<Shape> instrumentShapeList = new List<Shape>();

            // FillLLShape reads "LabwareLibrary.sdf"; FillPleShape below reuses the same
            // repository query against "PLE-LL.sdf".
            PerformInSingleTransaction("LabwareLibrary.sdf", repository => instrumentShapeList.AddRange(repository.FillLLShape()));
            return instrumentShapeList;
        }

        public IList<Shape> FillPleShape()
        {
            List<Shape> instrumentShapeList = new List<Shape>();

            PerformInSingleTransaction("PLE-LL.sdf", repository => instrumentShapeList.AddRange(repository.FillLLShape()));
            return instrumentShapeList;
        }

        public IList<VolumeProfileBase> FillpLeVolumeProfileBase()
        {
            List<VolumeProfileBase> volumeProfileBaseList = new List<VolumeProfileBase>();

            // The lower-case "pLe" in the name still refers to "PLE-LL.sdf"; the fetched specs
            // come attached to each profile.
            PerformInSingleTransaction("PLE-LL.sdf", repository => volumeProfileBaseList.AddRange(repository.FillVolumeProfileBase()));
            return volumeProfileBaseList;
        }

        public IList<VolumeProfileBase> FillLLeVolumeProfileBase()
        {
            List<VolumeProfileBase> volumeProfileBaseList = new List<VolumeProfileBase>();

            // Same query against "LabwareLibrary.sdf".
            PerformInSingleTransaction("LabwareLibrary.sdf", repository => volumeProfileBaseList.AddRange(repository.FillVolumeProfileBase()));
            return volumeProfileBaseList;
        }




        public void SaveShape(Shape shape)
        {
            var connectionString = ConfigurationManager.ConnectionStrings["SqlServerCeIdentDb"].ConnectionString;
            SqlCeConnection cn = new SqlCeConnection(connectionString);
            cn.Open();

            // Positional insert of Id and Name, so the Shape table is expected to have exactly
            // these two columns in this order.
            SqlCeCommand cmd = new SqlCeCommand("insert into Shape values(" + shape.Id + ",@Name)", cn);
            cmd.Parameters.AddWithValue("@Name", shape.Name ?? string.Empty);
            cmd.ExecuteNonQuery();
            cn.Close();
        }

        public IList<LiquidContainerSpec> FillLiquidContainerSpecLL()
        {
            List<LiquidContainerSpec> liquidContainerSpecList = new List<LiquidContainerSpec>();

            // Specs come back without Shape fetched, as in FillLiquidContainerSpecLL on the
            // repository.
            PerformInSingleTransaction("LabwareLibrary.sdf", repository => liquidContainerSpecList.AddRange(repository.FillLiquidContainerSpecLL()));
            return liquidContainerSpecList;
        }

      
        public void SaveLiquidContainerSpec(LiquidContainerSpec pLLiquidContainerSpec)
        {
            
            var connectionString = ConfigurationManager.ConnectionStrings["SqlServerCeIdentDb"].ConnectionString;
            SqlCeConnection cn = new SqlCeConnection(connectionString);
            cn.Open();

            // Seventeen positional values in this order: Id, Capacity, NominalCapacity,
            // DeadVolume, AllowLevelSensing, EjectionOnly, MaximalTipSize, MaximalAirEjectVolume,
            // AllowOptimalHeightCalibration, OptimalDeadVolume, Shape Id, ExtendX, ExtendY,
            // ExtendZ, EjectionOffsetOverwriteMM, AbsHeightAt100Percent,
            // AllowAutomaticHeightCalibration. InvariantCulture keeps '.' as the decimal
            // separator, so 1.5 is written as 1.5 and not 1,5, which SQL would read as two values.
            // Booleans go in as quoted 'True' or 'False'. Shape must be non-null.
            SqlCeCommand cmd = new SqlCeCommand("insert into LiquidContainerSpec values(" + pLLiquidContainerSpec.Id + "," + pLLiquidContainerSpec.Capacity.ToString(CultureInfo.InvariantCulture) + "," + pLLiquidContainerSpec.NominalCapacity.ToString(CultureInfo.InvariantCulture) + "," + pLLiquidContainerSpec.DeadVolume.ToString(CultureInfo.InvariantCulture) + ",'" + pLLiquidContainerSpec.AllowLevelSensing + "','" + pLLiquidContainerSpec.EjectionOnly + "'," + pLLiquidContainerSpec.MaximalTipSize.ToString(CultureInfo.InvariantCulture) + "," + pLLiquidContainerSpec.MaximalAirEjectVolume.ToString(CultureInfo.InvariantCulture) + ",'" + pLLiquidContainerSpec.AllowOptimalHeightCalibration + "'," + pLLiquidContainerSpec.OptimalDeadVolume.ToString(CultureInfo.InvariantCulture) + "," + pLLiquidContainerSpec.Shape.Id.ToString(CultureInfo.InvariantCulture) + "," + pLLiquidContainerSpec.ExtendX.ToString(CultureInfo.InvariantCulture) + "," + pLLiquidContainerSpec.ExtendY.ToString(CultureInfo.InvariantCulture) + "," + pLLiquidContainerSpec.ExtendZ.ToString(CultureInfo.InvariantCulture) + "," + pLLiquidContainerSpec.EjectionOffsetOverwriteMM.ToString(CultureInfo.InvariantCulture) + "," + pLLiquidContainerSpec.AbsHeightAt100Percent.ToString(CultureInfo.InvariantCulture) + ",'" + pLLiquidContainerSpec.AllowAutomaticHeightCalibration + "')", cn);
            cmd.ExecuteNonQuery();
            cn.Close();
        }

        public void SaveVolumeProfileBaseList(IList<VolumeProfileBase> pLVolumeProfileBaseList)
        {
            var connectionString = ConfigurationManager.ConnectionStrings["SqlServerCeIdentDb"].ConnectionString;
            SqlCeConnection cn = new SqlCeConnection(connectionString);
            try
            {
                cn.Open();
                // All profiles are inserted over one open connection; an empty list opens and
                // closes it without writing anything.
                foreach (var volumeProfileBase in pLVolumeProfileBaseList)
                {

                    // Id is not in the column list, so each row's key is left to the table
                    // definition. The spec Id and percentages are formatted with InvariantCulture:
                    // a HeightPercent of 12.5 is written as 12.5 whatever the machine's culture.
                    SqlCeCommand cmd = new SqlCeCommand("insert into VolumeProfileBase (LiquidContainerSpecId,VolumePercent,HeightPercent,IsCalculated)" + "values(" + volumeProfileBase.LiquidContainerSpec.Id.ToString(CultureInfo.InvariantCulture) + "," + volumeProfileBase.VolumePercent.ToString(CultureInfo.InvariantCulture) + "," + volumeProfileBase.HeightPercent.ToString(CultureInfo.InvariantCulture) + ",'" + volumeProfileBase.IsCalculated + "')", cn);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
                // The exception is rethrown unchanged. No transaction wraps the loop, so rows
                // inserted before a failing item stay in the table.
                throw;
            }
            finally
            {
                // Runs on success and on failure, so the connection is closed even when an insert
                // throws partway through the list.
                cn.Close();
            }
        }

        #endregion End 

        #endregion
    }
}
