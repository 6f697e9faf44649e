/*
 * Routes adapter and labware-library data between two SQL Server Compact databases,
 * LabwareLibrary.sdf and PLE-LL.sdf, selecting the database by file name on each call. Reads and
 * the NHibernate-based saves go through the base class's PerformInSingleTransaction, which hands a
 * repository for the named database to a lambda. Each lambda copies its results into a local list
 * captured by the closure, and that list is returned once the transaction call comes back. Methods
 * marked LL, and unprefixed ones such as GetSegmentList, use LabwareLibrary.sdf, while Ple-marked
 * ones plus FillAdapters and FillAccessories use PLE-LL.sdf. A second group skips NHibernate and
 * runs single INSERT or DELETE statements over a new SqlCeConnection built from the
 * "SqlServerCeIdentDb" connection string.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlServerCe;
using System.Globalization;
using Unity;
using NHibernate;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel;
using DraviTec.Common.ObjectModel.Inventory;
using DraviTec.Common.ObjectModel.Labware;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using DraviTec.CoreEngine.Infrastructure;
using DraviTec.CoreEngine.ObjectModel.Worktable;
using DraviTec.CoreEngine.PersistenceAccess.Repositories;


using Instrument = DraviTec.Common.Infrastructure.Instrument;

namespace ConfigurationInstaller.RepositoryProxy
{
    /// <summary>
    /// Implements both the proxy interface and IAdapterRepositoryDerived, so an instance can be
    /// passed wherever the repository interface itself is expected. The working members either
    /// forward to a per-database repository through the base class or issue SQL directly; they
    /// share no mutable state beyond the two fields set at construction.
    /// </summary>
    public class AdapterRepositoryProxy : MultipleDatabaseRepositoryProxyBase<IAdapterRepositoryDerived>, IAdapterRepositoryProxy, IAdapterRepositoryDerived
    {
        private IUnityContainer container;

        /// <summary>
        /// Repository bound to the PLE-LL.sdf session factory, built once by the constructor
        /// through CreateRepository.
        /// </summary>
        private IAdapterRepositoryDerived productionRepository;

        /// <summary>
        /// The session factory proxy and logger go to the base constructor, which C# runs before
        /// this body. SessionFactoryProxy, a base member, is therefore ready when the PLE
        /// repository is built below. Construction depends on GetFactory resolving the name
        /// "PLE-LL.sdf".
        /// </summary>
        public AdapterRepositoryProxy(ISessionFactoryProxy sessionFactory, IRalsatraLoggerFacade loggerFacade, IUnityContainer container)
            : base(sessionFactory, loggerFacade)
        {
            this.container = container;

            // This runs last so that the container field is already assigned. Any exception from
            // GetFactory or CreateRepository escapes the constructor, and no instance is produced.
            this.InitializePlateLabwareEditorProductionRepository();
        }

        /// <summary>
        /// Protected, so a derived class can call it again to replace productionRepository with a
        /// repository over a fresh PLE-LL.sdf factory.
        /// </summary>
        protected void InitializePlateLabwareEditorProductionRepository()
        {
            // The file name is the key passed to GetFactory. It matches the string that the
            // Ple-prefixed methods pass to PerformInSingleTransaction.
            this.productionRepository = this.CreateRepository(this.SessionFactoryProxy.GetFactory("PLE-LL.sdf"));
        }

        /// <summary>
        /// Wraps the given NHibernate session factory in a new AdapterRepositoryDerived. Because
        /// this overrides the base hook, every repository this class obtains through that hook has
        /// this concrete type, including the PLE one the constructor keeps.
        /// </summary>
        protected override IAdapterRepositoryDerived CreateRepository(ISessionFactory sessionFactory)
        {
            return new AdapterRepositoryDerived(sessionFactory);
        }

        /// <summary>
        /// Turns a possibly null value into parameter text, so text columns receive "" instead of
        /// null. For example, a null Description is written as an empty string, and a non-null
        /// value is written as its ToString() result, which for numbers depends on the current
        /// culture.
        /// </summary>
        private static string AsText(object value)
        {
            return value == null ? string.Empty : value.ToString();
        }

        public IList<Adapter> FillAdapterForLabwareManager(LabwareManagerFilterOption filterOptions)
        {
            throw new NotImplementedException();
        }


        public LabwareManagerFilterValues FillFilterValuesForLabwareManager(string instrumentName)
        {
            throw new NotImplementedException();
        }

        public IList<SegmentPlateMapping> GetSMP()
        {
            throw new NotImplementedException();
        }

        public Position2D GetWellPositionFromAdapter(WellIdentifier wellIdentifier, Instrument instrument)
        {
            throw new NotImplementedException();
        }

        public LiquidContainerSpec GetLiquidContainerSpec(string tubeId)
        {
            throw new NotImplementedException();
        }

        public IList<VolumeProfileBase> GetVolumeProfileBaseList(int liquidContainerSpecId)
        {
            throw new NotImplementedException();
        }

        public bool IsAdapterSuitableForSocket(string adapterIdArgs, string socketNameArgs, Instrument instrument)
        {
            throw new NotImplementedException();
        }

        public bool IsPlateSuitableForAdapter(string adapterIdArgs, string plateIdArgs)
        {
            throw new NotImplementedException();
        }

        public bool IsAccessorySuitableForSocket(string accessoryId, string socketName)
        {
            throw new NotImplementedException();
        }

        public bool IsAdapterSuitableForAccessory(string adapterId, string accessoryId)
        {
            throw new NotImplementedException();
        }

        public bool IsTubeExist(string tubeId)
        {
            throw new NotImplementedException();
        }

        public bool IsTubeSuitableForPosition(string tubeId, string adapterId, string positionLabel)
        {
            throw new NotImplementedException();
        }

        public IList<LabwareAvailability> FillAvailableAdapterForLabwareManager(string instrumentName)
        {
            throw new NotImplementedException();
        }

        public bool SaveAvailableAdapter(IList<LabwareAvailability> labwareList)
        {
            throw new NotImplementedException();
        }

        public Adapter GetAdapterFromDB(string adapterId)
        {
            throw new NotImplementedException();
        }

        public Accessory GetAccessoryFromDB(string accessoryId)
        {
            throw new NotImplementedException();
        }

        public Accessory GetAccessoryFromDB()
        {
            throw new NotImplementedException();
        }

        public Socket GetSocketFromDB(string socketName, int instrumentType)
        {
            throw new NotImplementedException();
        }

        public Segment GetSegmentFromDB(int segmentId, string adapterId)
        {
            throw new NotImplementedException();
        }

        public Tip GetTipFromDB(string tipId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Reads categories from LabwareLibrary.sdf. The lambda returns nothing, so results are
        /// copied into the captured list inside the transaction and returned afterwards. The list
        /// is empty unless the repository adds entries.
        /// </summary>
        public IList<Category> FillAdapterCategory()
        {
            List<Category> categoriesList = new List<Category>();

            //Perform Transaction
            this.PerformInSingleTransaction("LabwareLibrary.sdf", (repository) =>
            {
                categoriesList.AddRange(repository.FillAdapterCategory());
            });
            return categoriesList;
        }

        /// <summary>
        /// Same repository query as FillAdapterCategory, run against PLE-LL.sdf. Apart from the
        /// database name the two methods are identical, so a change to one usually belongs in both.
        /// </summary>
        public IList<Category> FillPleAdapterCategory()
        {
            List<Category> categoriesList = new List<Category>();

            //Perform Transaction
            this.PerformInSingleTransaction("PLE-LL.sdf", (repository) =>
            {
                categoriesList.AddRange(repository.FillAdapterCategory());
            });
            return categoriesList;
        }

        public CoreEngineSupportFile FetchLabwareLibraryFile()
        {
            throw new NotImplementedException();
        }

        public CoreEngineSupportFile FetchRunscriptFile()
        {
            throw new NotImplementedException();
        }

        public CoreEngineSupportFile FetchWorktableFile()
        {
            throw new NotImplementedException();
        }

        public CoreEngineSupportFile FetchCoreEngineConfigurationFile()
        {
            throw new NotImplementedException();
        }

        public CoreEngineSupportFile FetchInstrumentConstantFile(string instrument)
        {
            throw new NotImplementedException();
        }

        public List<CoreEngineSupportFile> FetchLogFile()
        {
            throw new NotImplementedException();
        }

        public void Delete(Adapter entity)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Writes one Segment row directly with SQL Server Compact, outside NHibernate and outside
        /// any transaction. The connection string is read from configuration on every call. If
        /// "SqlServerCeIdentDb" is missing, the ConnectionStrings indexer returns null and reading
        /// ConnectionString throws before anything is opened.
        /// </summary>
        public void SaveSegment(Segment segment)
        {
            string sqlServerCeIdentDatabaseAddress = ConfigurationManager.ConnectionStrings["SqlServerCeIdentDb"].ConnectionString;
            SqlCeConnection sqlCeConnectionObj = new SqlCeConnection(sqlServerCeIdentDatabaseAddress);
            sqlCeConnectionObj.Open();
            // The insert lists no column names, so the values map by position. The Segment table
            // must have exactly two columns, in the order id then adapter id, and must accept an
            // explicit Id value.
            SqlCeCommand sqlCeCommandObj = new SqlCeCommand("insert into Segment values(@id,@adapterId)", sqlCeConnectionObj);
            sqlCeCommandObj.Parameters.AddWithValue("@id", segment.Id);
            // segment.Adapter is dereferenced, so a segment without an adapter throws
            // NullReferenceException here, after the connection is open but before the insert
            // runs.
            sqlCeCommandObj.Parameters.AddWithValue("@adapterId", segment.Adapter.Id);
            // The affected-row count is ignored. Success is signalled only by the absence of an
            // exception, for example from a duplicate key.
            sqlCeCommandObj.ExecuteNonQuery();
            sqlCeConnectionObj.Close();
        }

       

        public System.Linq.IQueryable<Adapter> GetAll()
        {
            throw new NotImplementedException();
        }

        public System.Linq.IQueryable<Adapter> GetAllAsLinq()
        {
            throw new NotImplementedException();
        }

        public Adapter GetById(int id)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Saves or updates through NHibernate inside one transaction on LabwareLibrary.sdf.
        /// PLE-LL.sdf is never touched by this method, so the direct-SQL SaveAdapter is a separate
        /// path with different rules.
        /// </summary>
        public void SaveOrUpdate(Adapter entity)
        {
            //Perform Transaction
            this.PerformInSingleTransaction("LabwareLibrary.sdf", (repository) =>
            {
                repository.SaveOrUpdate(entity);
            });
        }

        /// <summary>
        /// Inserts a full Adapter row directly. Unlike SaveOrUpdate, this always adds a new row
        /// with the caller's Id instead of letting NHibernate decide between insert and update.
        /// </summary>
        public void SaveAdapter(Adapter adapter)
        {
            string sqlServerCeIdentDatabaseAddress = ConfigurationManager.ConnectionStrings["SqlServerCeIdentDb"].ConnectionString;
            SqlCeConnection sqlCeConnectionObj = new SqlCeConnection(sqlServerCeIdentDatabaseAddress);
            sqlCeConnectionObj.Open();
            // The insert has fifteen positional values and names no columns. The Adapter table's
            // columns must appear in exactly this order: Id, text id, name, part number, material
            // number, origin X/Y, socket extension X/Y, description, then five foreign keys.
            SqlCeCommand sqlCeCommandObj = new SqlCeCommand("insert into Adapter values(@id,@adapterId,@name,@partNo,@materialNumber,@originX,@originY,@socketExtensionX,@socketExtensionY,@description,@xyCalibrationPositionId,@instrumentImageId,@categoryId,@manufacturerId,@shapeId)", sqlCeConnectionObj);
            sqlCeCommandObj.Parameters.AddWithValue("@id", adapter.Id);
            // The numeric Id is the row key, while AdapterId is stored as text through AsText, so
            // a null AdapterId is written as "".
            sqlCeCommandObj.Parameters.AddWithValue("@adapterId", AsText(adapter.AdapterId));
            sqlCeCommandObj.Parameters.AddWithValue("@name", AsText(adapter.Name));
            sqlCeCommandObj.Parameters.AddWithValue("@partNo", AsText(adapter.PartNo));
            sqlCeCommandObj.Parameters.AddWithValue("@materialNumber", AsText(adapter.RalsatraMaterialNumber));
            // Origin and socket-extension values are passed as raw values rather than text, so the
            // provider infers their database type from the .NET type.
            sqlCeCommandObj.Parameters.AddWithValue("@originX", adapter.OriginX);
            sqlCeCommandObj.Parameters.AddWithValue("@originY", adapter.OriginY);
            sqlCeCommandObj.Parameters.AddWithValue("@socketExtensionX", adapter.SocketExtensionX);
            sqlCeCommandObj.Parameters.AddWithValue("@socketExtensionY", adapter.SocketExtensionY);
            sqlCeCommandObj.Parameters.AddWithValue("@description", AsText(adapter.Description));
            // Five related objects are dereferenced for their Id: XYCalibrationPositionId,
            // InstrumentImage, Category, Manufacturer and Shape. If any one is null, a
            // NullReferenceException is thrown before ExecuteNonQuery, and no row is written.
            sqlCeCommandObj.Parameters.AddWithValue("@xyCalibrationPositionId", adapter.XYCalibrationPositionId.Id);
            sqlCeCommandObj.Parameters.AddWithValue("@instrumentImageId", adapter.InstrumentImage.Id);
            sqlCeCommandObj.Parameters.AddWithValue("@categoryId", adapter.Category.Id);
            sqlCeCommandObj.Parameters.AddWithValue("@manufacturerId", adapter.Manufacturer.Id);
            sqlCeCommandObj.Parameters.AddWithValue("@shapeId", adapter.Shape.Id);
            sqlCeCommandObj.ExecuteNonQuery();
            sqlCeConnectionObj.Close();
        }
        public void Update(Adapter entity)
        {
            throw new NotImplementedException();
        }
         
        /// <summary>
        /// Despite the unprefixed name, this reads adapters from PLE-LL.sdf. FillLLAdapters runs
        /// the same repository call against LabwareLibrary.sdf.
        /// </summary>
        public IList<Adapter> FillAdapters()
        {
            List<Adapter> adaptersList = new List<Adapter>();
            this.PerformInSingleTransaction("PLE-LL.sdf", (repository) =>
            {
                adaptersList.AddRange(repository.FillAdapters());
            }
            );
            return adaptersList;
        }

        /// <summary>
        /// Accessory-to-adapter mappings from LabwareLibrary.sdf. FillPleAccessoryAdapterMapping
        /// below is the PLE-LL.sdf twin.
        /// </summary>
        public IList<AccessoryAdapterMapping> FillLLAccessoryAdapterMapping()
        {
            List<AccessoryAdapterMapping> accessoryAdapterMapping = new List<AccessoryAdapterMapping>();
            this.PerformInSingleTransaction("LabwareLibrary.sdf", (repository) =>
            {
                accessoryAdapterMapping.AddRange(repository.FillAccessoryAdapterMapping());
            }
            );
            return accessoryAdapterMapping;
        }
        public IList<AccessoryAdapterMapping> FillPleAccessoryAdapterMapping()
        {
            List<AccessoryAdapterMapping> accessoryAdapterMapping = new List<AccessoryAdapterMapping>();
            this.PerformInSingleTransaction("PLE-LL.sdf", (repository) =>
            {
                accessoryAdapterMapping.AddRange(repository.FillAccessoryAdapterMapping());
            }
            );
            return accessoryAdapterMapping;
        }
        /// <summary>
        /// Socket-to-adapter mappings from PLE-LL.sdf. FillLLSocketAdapterMapping is the
        /// LabwareLibrary.sdf twin, and the int overloads further down filter by adapter.
        /// </summary>
        public IList<SocketAdapterMapping> FillPleSocketAdapterMapping()
        {
            List<SocketAdapterMapping> socketAdapterMapping = new List<SocketAdapterMapping>();
            this.PerformInSingleTransaction("PLE-LL.sdf", (repository) =>
            {
                socketAdapterMapping.AddRange(repository.FillSocketAdapterMapping());
            }
            );
            return socketAdapterMapping;
        }
        public IList<SocketAdapterMapping> FillLLSocketAdapterMapping()
        {
            List<SocketAdapterMapping> socketAdapterMapping = new List<SocketAdapterMapping>();
            this.PerformInSingleTransaction("LabwareLibrary.sdf", (repository) =>
            {
                socketAdapterMapping.AddRange(repository.FillSocketAdapterMapping());
            }
            );
            return socketAdapterMapping;
        }
        /// <summary>
        /// Segments from LabwareLibrary.sdf. A result like this is what GetLlSegmentTubeMappingList
        /// and GetLlSegmentPlateMappingList take as input.
        /// </summary>
        public IList<Segment> FillLLSegmentList()
        {
            List<Segment> segment = new List<Segment>();
            this.PerformInSingleTransaction("LabwareLibrary.sdf", (repository) =>
            {
                segment.AddRange(repository.FillSegmentList());
            }
            );
            return segment;
        }
        public IList<Segment> FillPleSegmentList()
        {
            List<Segment> segment = new List<Segment>();
            this.PerformInSingleTransaction("PLE-LL.sdf", (repository) =>
            {
                segment.AddRange(repository.FillSegmentList());
            }
            );
            return segment;
        }
        public IList<AdapterPosition> FillLLAdapterPositionList()
        {
            List<AdapterPosition> adapterPositionList = new List<AdapterPosition>();
            this.PerformInSingleTransaction("LabwareLibrary.sdf", (repository) =>
            {
                adapterPositionList.AddRange(repository.FillAdapterPositionList());
            }
            );
            return adapterPositionList;
        }

        /// <summary>
        /// Uses the repository's FillAdapterPositionCountList rather than FillAdapterPositionList,
        /// so its result can differ from FillLLAdapterPositionList even though both read
        /// LabwareLibrary.sdf.
        /// </summary>
        public IList<AdapterPosition> FillUpdatedLLAdapterPositionList()
        {
            List<AdapterPosition> adapterPositionList = new List<AdapterPosition>();
            this.PerformInSingleTransaction("LabwareLibrary.sdf", (repository) =>
            {
                adapterPositionList.AddRange(repository.FillAdapterPositionCountList());
            }
            );
            return adapterPositionList;
        }


        /// <summary>
        /// Adapter positions from PLE-LL.sdf, using the same repository call as
        /// FillLLAdapterPositionList.
        /// </summary>
        public IList<AdapterPosition> FillPleAdapterPositionList()
        {
            List<AdapterPosition> adapterPositionList = new List<AdapterPosition>();
            this.PerformInSingleTransaction("PLE-LL.sdf", (repository) =>
            {
                adapterPositionList.AddRange(repository.FillAdapterPositionList());
            }
            );
            return adapterPositionList;
        }

        public IList<AdapterPosition> FillAdapterPositionList()
        {
            throw new NotImplementedException();
        }

        public IList<AdapterPosition> FillAdapterPositionCountList()
        {
            throw new NotImplementedException();
        }

        public IList<AccessoryAdapterMapping> FillAccessoryAdapterMapping()
        {
            throw new NotImplementedException();
        }

        public IList<Segment> FillSegmentList()
        {
            throw new NotImplementedException();
        }

        public IList<SegmentTipRackMapping> GetSegmentTipRackMapping()
        {
            throw new NotImplementedException();

        }

        public IList<TipRack> GetTipRackList()
        {
            throw new NotImplementedException();
        }


        public IList<SocketAdapterMapping> FillSocketAdapterMapping()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Reads from LabwareLibrary.sdf, while the unprefixed FillAdapters reads from PLE-LL.sdf.
        /// </summary>
        public IList<Adapter> FillLLAdapters()
        {
            List<Adapter> adaptersList = new List<Adapter>();
            this.PerformInSingleTransaction("LabwareLibrary.sdf", (repository) =>
            {
                adaptersList.AddRange(repository.FillAdapters());
            }
            );
            return adaptersList;
        }

        /// <summary>
        /// Despite the unprefixed name, this reads accessories from PLE-LL.sdf. FillLLAccessories
        /// is the LabwareLibrary.sdf version.
        /// </summary>
        public IList<Accessory> FillAccessories()
        {
            List<Accessory> accessoryList = new List<Accessory>();
            this.PerformInSingleTransaction("PLE-LL.sdf", (repository) =>
            {
                accessoryList.AddRange(repository.FillAccessories());
            }
            );
            return accessoryList;
        }
        public IList<Accessory> FillLLAccessories()
        {
            List<Accessory> accessoryList = new List<Accessory>();
            this.PerformInSingleTransaction("LabwareLibrary.sdf", (repository) =>
            {
                accessoryList.AddRange(repository.FillAccessories());
            }
            );
            return accessoryList;

        }

        /// <summary>
        /// Inserts a Category row directly, by position into three columns: id, name, description.
        /// A null Name or Description is written as an empty string through AsText, and the
        /// caller-supplied Id must not already exist.
        /// </summary>
        public void SaveCategory(Category plCategory)
        {
            string sqlServerCeIdentDatabaseAddress = ConfigurationManager.ConnectionStrings["SqlServerCeIdentDb"].ConnectionString;
            SqlCeConnection sqlCeConnectionObj = new SqlCeConnection(sqlServerCeIdentDatabaseAddress);
            sqlCeConnectionObj.Open();
            SqlCeCommand sqlCeCommandObj = new SqlCeCommand("insert into Category values(@id,@name,@description)", sqlCeConnectionObj);
            sqlCeCommandObj.Parameters.AddWithValue("@id", plCategory.Id);
            sqlCeCommandObj.Parameters.AddWithValue("@name", AsText(plCategory.Name));
            sqlCeCommandObj.Parameters.AddWithValue("@description", AsText(plCategory.Description));
            sqlCeCommandObj.ExecuteNonQuery();
            sqlCeConnectionObj.Close();
        }

        /// <summary>
        /// The result is assigned inside the closure and returned after the transaction. It stays
        /// null unless the repository returns a segment, so callers must handle null, for example
        /// for an adapter that has no segments.
        /// </summary>
        public Segment GetLowestSegment(int adapterId)
        {
            Segment segment = null;
            this.PerformInSingleTransaction("LabwareLibrary.sdf", (repository) =>
            {
                segment = repository.GetLowestSegment(adapterId);

            }
            );
            return segment;
        }
        /// <summary>
        /// Segments of one adapter from LabwareLibrary.sdf. The adapterId is forwarded unchanged to
        /// the repository query.
        /// </summary>
        public IList<Segment> GetSegmentList(int adapterId)
        {
            List<Segment> segmentList = new List<Segment>();
            this.PerformInSingleTransaction("LabwareLibrary.sdf", (repository) =>
            {
                segmentList.AddRange(repository.GetSegmentList(adapterId));

            }
            );
            return segmentList;
        }

        /// <summary>
        /// The PLE-LL.sdf version of GetSegmentList, with the same adapterId filter.
        /// </summary>
        public IList<Segment> GetpLSegmentList(int adapterId)
        {
            List<Segment> segmentList = new List<Segment>();
            this.PerformInSingleTransaction("PLE-LL.sdf", (repository) =>
            {
                segmentList.AddRange(repository.GetSegmentList(adapterId));

            }
            );
            return segmentList;
        }

        /// <summary>
        /// Segment-to-tip-rack mappings from PLE-LL.sdf. GetLLSegmentTipRackMapping runs the same
        /// repository call on LabwareLibrary.sdf.
        /// </summary>
        public IList<SegmentTipRackMapping> GetPleSegmentTipRackMapping()
        {
            List<SegmentTipRackMapping> segmentTipRackMappingList = new List<SegmentTipRackMapping>();
            this.PerformInSingleTransaction("PLE-LL.sdf", (repository) =>
            {
                segmentTipRackMappingList.AddRange(repository.GetSegmentTipRackMapping());

            }
            );
            return segmentTipRackMappingList;
        }
        public IList<SegmentTipRackMapping> GetLLSegmentTipRackMapping()
        {
            List<SegmentTipRackMapping> segmentTipRackMappingList = new List<SegmentTipRackMapping>();
            this.PerformInSingleTransaction("LabwareLibrary.sdf", (repository) =>
            {
                segmentTipRackMappingList.AddRange(repository.GetSegmentTipRackMapping());

            }
            );
            return segmentTipRackMappingList;
        }
        /// <summary>
        /// Tip racks from LabwareLibrary.sdf.
        /// </summary>
        public IList<TipRack> GetLLTipRackList()
        {
            List<TipRack> tipRackList = new List<TipRack>();
            this.PerformInSingleTransaction("LabwareLibrary.sdf", (repository) =>
            {
                tipRackList.AddRange(repository.GetTipRackList());

            }
            );
            return tipRackList;
        }

        /// <summary>
        /// The segment list is passed to the repository as given, and the query always runs on
        /// LabwareLibrary.sdf. The caller decides which database those segments came from.
        /// </summary>
        public IList<SegmentTubeMapping> GetLlSegmentTubeMappingList(IList<Segment> lLSegmentList)
        {
            List<SegmentTubeMapping> segmentTubeMappingList = new List<SegmentTubeMapping>();
            this.PerformInSingleTransaction("LabwareLibrary.sdf", (repository) =>
            {
                segmentTubeMappingList.AddRange(repository.GetSegmentTubeMappingList(lLSegmentList));
            });
            return segmentTubeMappingList;
        }

        /// <summary>
        /// Same as GetLlSegmentTubeMappingList, but the repository queries PLE-LL.sdf.
        /// </summary>
        public IList<SegmentTubeMapping> GetPleSegmentTubeMappingList(IList<Segment> pLSegmentList)
        {
            List<SegmentTubeMapping> segmentTubeMappingList = new List<SegmentTubeMapping>();
            this.PerformInSingleTransaction("PLE-LL.sdf", (repository) =>
            {
                segmentTubeMappingList.AddRange(repository.GetSegmentTubeMappingList(pLSegmentList));
            });
            return segmentTubeMappingList;
        }

        public IList<SegmentPlateMapping> GetLlSegmentPlateMappingList(IList<Segment> lLSegmentList)
        {
            List<SegmentPlateMapping> segmentPlateMappingList = new List<SegmentPlateMapping>();
            this.PerformInSingleTransaction("LabwareLibrary.sdf", (repository) =>
            {
                segmentPlateMappingList.AddRange(repository.GetSegmentPlateMappingList(lLSegmentList));
            });

            return segmentPlateMappingList;
        }

        /// <summary>
        /// Despite the parameter name, the query runs against PLE-LL.sdf. The list is forwarded as
        /// given, just as in the LabwareLibrary.sdf variant above.
        /// </summary>
        public IList<SegmentPlateMapping> GetPleSegmentPlateMappingList(IList<Segment> lLSegmentList)
        {
            List<SegmentPlateMapping> segmentPlateMappingList = new List<SegmentPlateMapping>();
            this.PerformInSingleTransaction("PLE-LL.sdf", (repository) =>
            {
                segmentPlateMappingList.AddRange(repository.GetSegmentPlateMappingList(lLSegmentList));
            });
            return segmentPlateMappingList;
        }

        /// <summary>
        /// NHibernate write into LabwareLibrary.sdf inside one transaction. The direct-SQL
        /// SaveSegmentTubeMappingUpdated writes through the configured connection string instead.
        /// </summary>
        public void SaveSegmentTubeMapping(SegmentTubeMapping tube)
        {
            this.PerformInSingleTransaction("LabwareLibrary.sdf", (repository) =>
            {
                repository.SaveSegmentTubeMapping(tube);
            });
        }

        public void SaveSegmentPlateMapping(SegmentPlateMapping map)
        {
            this.PerformInSingleTransaction("LabwareLibrary.sdf", (repository) =>
            {
                repository.SaveSegmentPlateMapping(map);
            });
        }

        /// <summary>
        /// Tip-rack mappings and tip racks are saved only through NHibernate into
        /// LabwareLibrary.sdf. No direct-SQL counterpart exists here.
        /// </summary>
        public void SaveSegmentTipRackMapping(SegmentTipRackMapping map)
        {
            this.PerformInSingleTransaction("LabwareLibrary.sdf", (repository) =>
            {
                repository.SaveSegmentTipRackMapping(map);
            });
        }

        public void SaveTipRack(TipRack tipRack)
        {
            this.PerformInSingleTransaction("LabwareLibrary.sdf", (repository) =>
            {
                repository.SaveTipRack(tipRack);
            });
        }

        /// <summary>
        /// Despite its name, this saves a single Segment through NHibernate into
        /// LabwareLibrary.sdf. SaveSegment inserts a Segment row by direct SQL instead.
        /// </summary>
        public void SaveSegmentList(Segment segment)
        {
            this.PerformInSingleTransaction("LabwareLibrary.sdf", (repository) =>
            {
                repository.SaveSegmentList(segment);
            });
        }

        /// <summary>
        /// Inserts one socket-to-adapter link by direct SQL. The using block disposes the
        /// connection even when the insert fails, and the catch rethrows the original exception
        /// with its stack trace intact.
        /// </summary>
        public void SaveSocketAdapterMapping(SocketAdapterMapping socketAdapterMapping)
        {
            string sqlServerCeIdentDatabaseAddress = ConfigurationManager.ConnectionStrings["SqlServerCeIdentDb"].ConnectionString;
            using (SqlCeConnection sqlCeConnectionObj = new SqlCeConnection(sqlServerCeIdentDatabaseAddress))
            {
                try
                {
                    // Opening inside the try means a failure to open still passes through the
                    // finally, where Close on an unopened connection is harmless.
                    sqlCeConnectionObj.Open();
                    // The columns are named and Id is omitted, so the table must supply the Id
                    // itself. Unlike the positional inserts, this statement does not depend on
                    // column order.
                    SqlCeCommand sqlCeCommandObj = new SqlCeCommand("insert into SocketAdapterMapping (SocketId,AdapterId)values(@socketId,@adapterId)", sqlCeConnectionObj);
                    sqlCeCommandObj.Parameters.AddWithValue("@socketId", socketAdapterMapping.Socket.Id);
                    sqlCeCommandObj.Parameters.AddWithValue("@adapterId", socketAdapterMapping.Adapter.Id);
                    sqlCeCommandObj.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    sqlCeConnectionObj.Close();
                }
            }
        }

        /// <summary>
        /// Inserts a segment-to-plate link with its position by direct SQL. PosX and PosY go
        /// through AsText, so they are stored as ToString() text: a null becomes "", and a number
        /// follows the current culture. SaveAdapterPosition, by contrast, passes its coordinates as
        /// raw values.
        /// </summary>
        public void SaveSegmentPlateMappingUpdated(SegmentPlateMapping segmentPlateMapping)
        {
            string sqlServerCeIdentDatabaseAddress = ConfigurationManager.ConnectionStrings["SqlServerCeIdentDb"].ConnectionString;
            using (SqlCeConnection sqlCeConnectionObj = new SqlCeConnection(sqlServerCeIdentDatabaseAddress))
            {
                try
                {
                    sqlCeConnectionObj.Open();
                    SqlCeCommand sqlCeCommandObj = new SqlCeCommand("insert into SegmentPlateMapping (PlateId,SegmentId,PosX,PosY)values(@plateId,@segmentId,@posX,@posY)", sqlCeConnectionObj);
                    // Plate and Segment are dereferenced for their Ids, so either being null
                    // throws inside the try, and the connection is still closed by the finally.
                    sqlCeCommandObj.Parameters.AddWithValue("@plateId", segmentPlateMapping.Plate.Id);
                    sqlCeCommandObj.Parameters.AddWithValue("@segmentId", segmentPlateMapping.Segment.Id);
                    sqlCeCommandObj.Parameters.AddWithValue("@posX", AsText(segmentPlateMapping.PosX));
                    sqlCeCommandObj.Parameters.AddWithValue("@posY", AsText(segmentPlateMapping.PosY));
                    sqlCeCommandObj.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    sqlCeConnectionObj.Close();
                }
            }
        }

        /// <summary>
        /// Inserts a segment-to-tube link by direct SQL with named columns. Id is left to the
        /// table, and a null Segment or Tube throws before the insert.
        /// </summary>
        public void SaveSegmentTubeMappingUpdated(SegmentTubeMapping segmentTubeMapping)
        {
            string sqlServerCeIdentDatabaseAddress = ConfigurationManager.ConnectionStrings["SqlServerCeIdentDb"].ConnectionString;
            using (SqlCeConnection sqlCeConnectionObj = new SqlCeConnection(sqlServerCeIdentDatabaseAddress))
            {
                try
                {
                    sqlCeConnectionObj.Open();
                    SqlCeCommand sqlCeCommandObj = new SqlCeCommand("insert into SegmentTubeMapping (SegmentId,TubeId)values(@segmentId,@tubeId)", sqlCeConnectionObj);
                    sqlCeCommandObj.Parameters.AddWithValue("@segmentId", segmentTubeMapping.Segment.Id);
                    sqlCeCommandObj.Parameters.AddWithValue("@tubeId", segmentTubeMapping.Tube.Id);
                    sqlCeCommandObj.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    sqlCeConnectionObj.Close();
                }
            }
        }
        public IList<SegmentTubeMapping> GetSegmentTubeMappingList(IList<Segment> lLSegmentList)
        {
            throw new NotImplementedException();
        }

        public IList<SegmentPlateMapping> GetSegmentPlateMappingList(IList<Segment> lLSegmentList)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Socket-to-adapter mappings for one adapter from LabwareLibrary.sdf. This overload's
        /// adapterId goes to the repository's filtered query.
        /// </summary>
        public IList<SocketAdapterMapping> FillSocketAdapterMapping(int adapterId)
        {
            List<SocketAdapterMapping> socketAdapterMappingList = new List<SocketAdapterMapping>();
            this.PerformInSingleTransaction("LabwareLibrary.sdf", (repository) =>
            {
                socketAdapterMappingList.AddRange(repository.FillSocketAdapterMapping(adapterId));
            }
            );
            return socketAdapterMappingList;
        }

        /// <summary>
        /// PLE-LL.sdf version of the filtered socket-to-adapter query.
        /// </summary>
        public IList<SocketAdapterMapping> FillPleSocketAdapterMapping(int adapterId)
        {
            List<SocketAdapterMapping> socketAdapterMappingList = new List<SocketAdapterMapping>();
            this.PerformInSingleTransaction("PLE-LL.sdf", (repository) =>
            {
                socketAdapterMappingList.AddRange(repository.FillSocketAdapterMapping(adapterId));
            }
            );
            return socketAdapterMappingList;

        }

        /// <summary>
        /// Inserts one accessory-to-adapter link by direct SQL. It has the same open, execute and
        /// close pattern as SaveSocketAdapterMapping, and the table supplies the Id.
        /// </summary>
        public void SaveAccessoryAdapterMapping(AccessoryAdapterMapping accessoryAdapterMapping)
        {
            string sqlServerCeIdentDatabaseAddress = ConfigurationManager.ConnectionStrings["SqlServerCeIdentDb"].ConnectionString;
            using (SqlCeConnection sqlCeConnectionObj = new SqlCeConnection(sqlServerCeIdentDatabaseAddress))
            {
                try
                {
                    sqlCeConnectionObj.Open();
                    SqlCeCommand sqlCeCommand = new SqlCeCommand("insert into AccessoryAdapterMapping (AccessoryId,AdapterId)values(@accessoryId,@adapterId)", sqlCeConnectionObj);
                    sqlCeCommand.Parameters.AddWithValue("@accessoryId", accessoryAdapterMapping.Accessory.Id);
                    sqlCeCommand.Parameters.AddWithValue("@adapterId", accessoryAdapterMapping.Adapter.Id);
                    sqlCeCommand.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    sqlCeConnectionObj.Close();
                }
            }
        }

        /// <summary>
        /// Inserts an adapter position with an explicit Id and named columns. Label and Name are
        /// converted with ToString(CultureInfo.InvariantCulture), so their text does not depend on
        /// the machine's culture, but a null Label or Name throws here.
        /// </summary>
        public void SaveAdapterPosition(AdapterPosition adapterPosition)
        {
            string sqlServerCeIdentDatabaseAddress = ConfigurationManager.ConnectionStrings["SqlServerCeIdentDb"].ConnectionString;
            using (SqlCeConnection sqlCeConnectionObj = new SqlCeConnection(sqlServerCeIdentDatabaseAddress))
            {
                try
                {
                    sqlCeConnectionObj.Open();
                    SqlCeCommand sqlCeCommandObj = new SqlCeCommand("insert into AdapterPosition (Id,Label,PosX,PosY,Name,SegmentId)values(@id,@label,@posX,@posY,@name,@segmentId)", sqlCeConnectionObj);
                    sqlCeCommandObj.Parameters.AddWithValue("@id", adapterPosition.Id);
                    sqlCeCommandObj.Parameters.AddWithValue("@label", adapterPosition.Label.ToString(CultureInfo.InvariantCulture));
                    // Coordinates are passed as raw values, so their database type follows the
                    // .NET type rather than being turned into text as in
                    // SaveSegmentPlateMappingUpdated.
                    sqlCeCommandObj.Parameters.AddWithValue("@posX", adapterPosition.PosX);
                    sqlCeCommandObj.Parameters.AddWithValue("@posY", adapterPosition.PosY);
                    sqlCeCommandObj.Parameters.AddWithValue("@name", adapterPosition.Name.ToString(CultureInfo.InvariantCulture));
                    // A position without a Segment throws here, so segments must be assigned
                    // before their positions are saved.
                    sqlCeCommandObj.Parameters.AddWithValue("@segmentId", adapterPosition.Segment.Id);
                    sqlCeCommandObj.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    sqlCeConnectionObj.Close();
                }
            }
        }

        /// <summary>
        /// Deletes by the mapping's Id alone. If no row has that Id, ExecuteNonQuery affects zero
        /// rows, the count is ignored, and the call completes without error.
        /// </summary>
        public void RemoveSocketAdapterMapping(SocketAdapterMapping socketAdapterMapping)
        {
            string sqlServerCeIdentDatabaseAddress = ConfigurationManager.ConnectionStrings["SqlServerCeIdentDb"].ConnectionString;
            using (SqlCeConnection sqlCeConnectionObj = new SqlCeConnection(sqlServerCeIdentDatabaseAddress))
            {
                try
                {
                    sqlCeConnectionObj.Open();
                    SqlCeCommand sqlCeCommandObj = new SqlCeCommand("DELETE FROM SocketAdapterMapping WHERE Id =@id", sqlCeConnectionObj);
                    sqlCeCommandObj.Parameters.AddWithValue("@id", socketAdapterMapping.Id);
                    sqlCeCommandObj.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    sqlCeConnectionObj.Close();
                }
            }
        }

        /// <summary>
        /// Deletes one accessory-to-adapter row by Id. A missing row is silently ignored, just as
        /// in RemoveSocketAdapterMapping.
        /// </summary>
        public void RemoveAccessoryAdapterMapping(AccessoryAdapterMapping accessoryAdapterMapping)
        {
            string sqlServerCeIdentDatabaseAddress = ConfigurationManager.ConnectionStrings["SqlServerCeIdentDb"].ConnectionString;
            using (SqlCeConnection sqlCeConnectionObj = new SqlCeConnection(sqlServerCeIdentDatabaseAddress))
            {
                try
                {
                    sqlCeConnectionObj.Open();
                    SqlCeCommand sqlCeCommandObj = new SqlCeCommand("DELETE FROM AccessoryAdapterMapping WHERE Id =@id", sqlCeConnectionObj);
                    sqlCeCommandObj.Parameters.AddWithValue("@id", accessoryAdapterMapping.Id);
                    sqlCeCommandObj.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    sqlCeConnectionObj.Close();
                }
            }
        }

        /// <summary>
        /// Deletes one segment-to-plate row by Id. Nothing is checked beforehand, so a mapping
        /// whose Id was never stored, such as one still at its default, removes nothing.
        /// </summary>
        public void RemoveSegmentPlateMapping(SegmentPlateMapping segmentPlateMapping)
        {
            string sqlServerCeIdentDatabaseAddress = ConfigurationManager.ConnectionStrings["SqlServerCeIdentDb"].ConnectionString;
            using (SqlCeConnection sqlCeConnectionObj = new SqlCeConnection(sqlServerCeIdentDatabaseAddress))
            {
                try
                {
                    sqlCeConnectionObj.Open();
                    SqlCeCommand sqlCeCommandObj = new SqlCeCommand("DELETE FROM SegmentPlateMapping WHERE Id =@id", sqlCeConnectionObj);
                    sqlCeCommandObj.Parameters.AddWithValue("@id", segmentPlateMapping.Id);
                    sqlCeCommandObj.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    sqlCeConnectionObj.Close();
                }
            }
        }

        /// <summary>
        /// Deletes one segment-to-tube row by Id through the configured connection string. It has
        /// the same open, execute and close pattern, and a missing row is not reported.
        /// </summary>
        public void RemovSegmentTubeMapping(SegmentTubeMapping segmentTubeMapping)
        {
            string sqlServerCeIdentDatabaseAddress = ConfigurationManager.ConnectionStrings["SqlServerCeIdentDb"].ConnectionString;
            using (SqlCeConnection sqlCeConnectionObj = new SqlCeConnection(sqlServerCeIdentDatabaseAddress))
            {
                try
                {
                    sqlCeConnectionObj.Open();
                    SqlCeCommand sqlCeCommandObj = new SqlCeCommand("DELETE FROM SegmentTubeMapping WHERE Id =@id", sqlCeConnectionObj);
                    sqlCeCommandObj.Parameters.AddWithValue("@id", segmentTubeMapping.Id);
                    sqlCeCommandObj.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    sqlCeConnectionObj.Close();
                }
            }
        }
    }
}
