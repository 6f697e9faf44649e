/*
 * Reads and updates adapter-related labware data through the NHibernate session supplied by the
 * base repository, and answers compatibility questions between adapters, sockets, accessories,
 * plates and tubes. Ids and names are mostly matched without regard to case, either by
 * case-insensitive database restrictions or by upper-casing both sides in memory after the rows
 * are loaded. Filtering by instrument happens in memory through each adapter's socket mappings, so
 * whole tables are loaded before they are narrowed. The well position calculation chains the
 * socket, adapter, calibration and segment lookups and adds up their offsets. The file-fetch
 * members all throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonServiceLocator;
using Unity;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Linq;
using NHibernate.Transform;
using Ralsatra.ApplicationFramework.Foundation.Data;
using Ralsatra.ApplicationFramework.NH.Persistence;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using DraviTec.CoreEngine.Infrastructure;
using DraviTec.CoreEngine.ObjectModel.Calibration;
using DraviTec.CoreEngine.ObjectModel.Worktable;
using DraviTec.Common.ObjectModel;
using DraviTec.Common.ObjectModel.Inventory;
using DraviTec.Common.ObjectModel.Labware;

namespace DraviTec.CoreEngine.PersistenceAccess.Repositories
{
    /// <summary>
    /// Repository of the adapters of the labware library, with the accessories, sockets,
    /// segments and tips they are placed with.
    /// </summary>
    public class AdapterRepository : RepositoryBase<Adapter, int>, IAdapterRepository
    {
        #region Fields

        /// <summary>
        /// Unity container taken from the service locator. It is used to resolve the calibration
        /// repository and the unit-of-work factory each time they are needed.
        /// </summary>
        private IUnityContainer iocContainer;

        #endregion

        #region Constructor

        public AdapterRepository(ISessionFactory sessionFactory)
            : base(sessionFactory)
        {
            // The service locator must already be set up when the repository is built, because the
            // container is fetched here once and then kept.
            this.iocContainer = ServiceLocator.Current.GetInstance<IUnityContainer>();
        }

        #endregion

        #region IAdapterRepository Members

        public IList<Category> FillAdapterCategory()
        {
            // The join keeps only categories that have at least one adapter. The distinct-root
            // transformer removes the repeated category rows the join produces when a category has
            // several adapters.
            return this.Session.QueryOver<Category>().JoinQueryOver<Adapter>(c => c.AdapterList).TransformUsing(Transformers.DistinctRootEntity).List<Category>();
        }

        public LabwareManagerFilterValues FillFilterValuesForLabwareManager(string instrumentName)
        {
            LabwareManagerFilterValues labwareManagerFilterValues = new LabwareManagerFilterValues();
            // Loads every adapter, then filters in memory, keeping only adapters mapped to at
            // least one socket on the named instrument.
            IList<Adapter> adapters = this.Session.QueryOver<Adapter>().List().Where(a => IsOnInstrument(a, instrumentName)).ToList();

            foreach (Adapter adapter in adapters)
            {
                // Each category and manufacturer is added only once, checked by id. Adapters
                // without one are skipped for that list.
                if (adapter.Category != null && !labwareManagerFilterValues.Category.Any(c => c.Id == adapter.Category.Id))
                {
                    labwareManagerFilterValues.Category.Add(new Common.ObjectModel.Worktable.Category { Id = adapter.Category.Id, Name = adapter.Category.Name });
                }

                if (adapter.Manufacturer != null && !labwareManagerFilterValues.Manufacturer.Any(m => m.ManufacturerId == adapter.Manufacturer.Id))
                {
                    labwareManagerFilterValues.Manufacturer.Add(new Common.ObjectModel.Worktable.Manufacturer { ManufacturerId = adapter.Manufacturer.Id, Name = adapter.Manufacturer.Name });
                }
            }

            // Every socket of the instrument is listed, matched by name ignoring case, whether or
            // not any adapter uses it.
            foreach (Socket socket in this.Session.QueryOver<Socket>().List().Where(s => s.Instrument.Name.ToUpperInvariant().Equals(instrumentName.ToUpperInvariant())))
            {
                labwareManagerFilterValues.Socket.Add(new Common.ObjectModel.Worktable.Socket { Id = socket.Id, Name = socket.Name, InstrumentId = socket.Instrument.Id });
            }

            return labwareManagerFilterValues;
        }

        public IList<Adapter> FillAdapterForLabwareManager(LabwareManagerFilterOption filterOptions)
        {
            // A value of -1 means no filter. When the option equals -1, the second half of the OR
            // is true, so every row passes. For example, CategoryId -1 keeps all categories, while
            // CategoryId 3 keeps only adapters whose category id is 3.
            int dafaultCategoryId = -1;
            int dafaultManufacturerId = -1;
            // The name is wrapped in Str_PercentageSign on both sides for a LIKE match in the
            // database. The remaining filters run in memory on the loaded list.
            IList<Adapter> query = this.Session.QueryOver<Adapter>().WhereRestrictionOn(m => m.Name)
                                       .IsLike(SdkConstants.Str_PercentageSign + filterOptions.Name + SdkConstants.Str_PercentageSign)
                                       .Where(m => m.Category.Id == filterOptions.CategoryId || dafaultCategoryId == filterOptions.CategoryId)
                                       .Where(m => m.Manufacturer.Id == filterOptions.ManufacturerId || dafaultManufacturerId == filterOptions.ManufacturerId)
                                       .List();

            // Applied only when a part number is given. The match is exact but ignores case, and
            // adapters with no part number drop out once this filter is set.
            if (!string.IsNullOrEmpty(filterOptions.PartNumber))
            {
                query = query.Where(p => p.PartNo != null && p.PartNo.ToUpperInvariant().Equals(filterOptions.PartNumber.ToUpperInvariant())).ToList();
            }

            // Keeps an adapter if it has a mapping to the named socket. When the socket name is
            // empty or equals Str_All (case ignored), any adapter with at least one mapping is
            // kept. IsNullOrEmpty is checked before ToUpperInvariant, so a null name never reaches
            // that call. Adapters with no socket mappings are removed in every case.
            query = query.Where(m => m.SocketAdapterMappingList.Any(k => k.Socket.Name == filterOptions.SocketName || string.IsNullOrEmpty(filterOptions.SocketName) || SdkConstants.Str_All.ToUpperInvariant() == filterOptions.SocketName.ToUpperInvariant())).ToList();
            query = query.Where(m => IsOnInstrument(m, filterOptions.InstrumentName)).ToList();

            // Applied last, after all other narrowing. It reads the adapter's derived IsAvailable.
            if (filterOptions.AvailableLabwareOnly)
            {
                query = query.Where(m => m.IsAvailable).ToList();
            }

            return query;
        }

        public Position2D GetWellPositionFromAdapter(WellIdentifier wellIdentifier, Common.Infrastructure.Instrument instrument)
        {
            // Adds each layer's offset in turn: the socket, the adapter origin, the calibration or
            // default offset, then the well's place in the segment. For example, socket X 100,
            // adapter origin 5, calibration 0.3 and well 9 add 114.3 to the starting X.
            Position2D position2D = new Position2D();
            // The socket, adapter, segment and position lookups are not checked for null, so each
            // one must exist for the given well.
            Socket socket = this.GetSocketFromDB(wellIdentifier.SocketName, (int)instrument.InstrumentType);
            position2D.XPosition += socket.PosX;
            position2D.YPosition += socket.PosY;

            Adapter adapter = this.GetAdapterFromDB(wellIdentifier.AdapterId);
            position2D.XPosition += adapter.OriginX;
            position2D.YPosition += adapter.OriginY;

            // Fetches the current adapter XY calibration for this instrument, socket and adapter,
            // from a calibration repository resolved on each call.
            AdapterXYCalibration adapterXYCalibrationData = this.iocContainer.Resolve<ICalibrationDataRepository>().GetCurrentAdapterXYCalibration(instrument, wellIdentifier.SocketName, wellIdentifier.AdapterId);
            if (adapterXYCalibrationData != null)
            {
                position2D.XPosition += adapterXYCalibrationData.PosX;
                position2D.YPosition += adapterXYCalibrationData.PosY;
            }
            else
            {
                // With no stored calibration, the default offset for the socket is added instead,
                // so an uncalibrated adapter still gets a position.
                Infrastructure.InstrumentConstantTO.Socket calibrationOffset = RobotState.RobotConstants.RetrieveDefaultCalibrationOffset(wellIdentifier.SocketName);
                position2D.XPosition += calibrationOffset.XAxis;
                position2D.YPosition += calibrationOffset.YAxis;
            }

            // The segment is chosen by its Index within the adapter, not by a database id.
            Segment segment = this.GetSegmentFromDB(wellIdentifier.SegmentId, wellIdentifier.AdapterId);
            // The label is matched ignoring case. SingleOrDefault throws if two positions in the
            // segment share a label.
            AdapterPosition adapterPosition = segment.AdapterPositionList.Where(m => m.Label.ToUpperInvariant() == wellIdentifier.PositionLabel.ToUpperInvariant()).SingleOrDefault();
            position2D.XPosition += adapterPosition.PosX;
            position2D.YPosition += adapterPosition.PosY;

            return position2D;
        }

        public LiquidContainerSpec GetLiquidContainerSpec(string tubeId)
        {
            // Matches the tube id exactly, ignoring case, and expects at most one tube.
            Tube tube = this.Session.QueryOver<Tube>().WhereRestrictionOn(m => m.TubeId).IsInsensitiveLike(tubeId, MatchMode.Exact).SingleOrDefault<Tube>();
            // Null both when no tube matches and when the tube has no spec.
            return tube != null ? tube.LiquidContainerSpec : null;
        }

        public IList<VolumeProfileBase> GetVolumeProfileBaseList(int liquidContainerSpecId)
        {
            // Returns every profile point of the spec, with no ordering applied.
            return this.Session.QueryOver<VolumeProfileBase>().Where(m => m.LiquidContainerSpec.Id == liquidContainerSpecId).List();
        }

        public bool IsAdapterSuitableForSocket(string adapterIdArgs, string socketNameArgs, Common.Infrastructure.Instrument instrument)
        {
            Adapter adapter = this.GetAdapterFromDB(adapterIdArgs);
            // False for an unknown adapter. Otherwise it needs a socket mapping whose name matches
            // (case ignored) and whose instrument type equals the given instrument's type.
            return adapter != null
                   && adapter.SocketAdapterMappingList.Any(s => s.Socket.Name.ToUpperInvariant() == socketNameArgs.ToUpperInvariant() && s.Socket.Instrument.InstrumentType == (int)instrument.InstrumentType);
        }

        public bool IsPlateSuitableForAdapter(string adapterIdArgs, string plateIdArgs)
        {
            Adapter adapter = this.GetAdapterFromDB(adapterIdArgs);
            // True if any segment of the adapter lists the plate id, compared ignoring case.
            return adapter != null
                   && adapter.SegmentList.Any(s => s.SegmentPlateMappingList.Any(m => m.Plate.PlateId.ToUpperInvariant() == plateIdArgs.ToUpperInvariant()));
        }

        public bool IsAccessorySuitableForSocket(string accessoryId, string socketName)
        {
            Accessory accessory = this.GetAccessoryFromDB(accessoryId);
            // Unlike the adapter check, only the socket name is compared; the instrument plays no
            // part.
            return accessory != null
                   && accessory.SocketAccessoryMappingList.Any(m => m.Socket.Name.ToUpperInvariant() == socketName.ToUpperInvariant());
        }

        public bool IsAdapterSuitableForAccessory(string adapterId, string accessoryId)
        {
            Accessory accessory = this.GetAccessoryFromDB(accessoryId);
            // Checked from the accessory's side: its adapter mappings must include the adapter id,
            // case ignored.
            return accessory != null
                   && accessory.AccessoryAdapterMappingList.Any(m => m.Adapter.AdapterId.ToUpperInvariant() == adapterId.ToUpperInvariant());
        }

        public bool IsTubeExist(string tubeId)
        {
            // Counts matching rows instead of loading a tube. The id match is exact and ignores
            // case.
            return this.Session.QueryOver<Tube>().WhereRestrictionOn(m => m.TubeId).IsInsensitiveLike(tubeId, MatchMode.Exact).RowCount() > 0;
        }

        public bool IsTubeSuitableForPosition(string tubeId, string adapterId, string positionLabel)
        {
            Adapter adapter = this.GetAdapterFromDB(adapterId);
            // The label and the tube must be found in the same segment. A tube that fits one
            // segment, with the label in another, gives false.
            return adapter != null
                   && adapter.SegmentList.Any(s => s.AdapterPositionList.Any(p => p.Label.ToUpperInvariant() == positionLabel.ToUpperInvariant())
                                                   && s.SegmentTubeMappingList.Any(t => t.Tube.TubeId.ToUpperInvariant() == tubeId.ToUpperInvariant()));
        }

        public IList<LabwareAvailability> FillAvailableAdapterForLabwareManager(string instrumentName)
        {
            IList<LabwareAvailability> list = new List<LabwareAvailability>();
            // Only entries flagged available are loaded, so an adapter whose entries are all
            // unavailable never appears in the result.
            IList<AvailableAdapter> availableAdapters = this.Session.QueryOver<AvailableAdapter>().Where(m => m.IsAvailable == true).List();

            foreach (AvailableAdapter availableAdapter in availableAdapters.Where(m => IsOnInstrument(m.Adapter, instrumentName)))
            {
                LabwareAvailability labwareAvailability = new LabwareAvailability
                {
                    Id = availableAdapter.Id,
                    LabwareId = availableAdapter.Adapter.AdapterId,
                    LabwareName = availableAdapter.Adapter.Name,
                    IsAvailable = availableAdapter.IsAvailable,
                    IsCurrentlyAvailable = availableAdapter.IsCurrentlyAvailable
                };

                // Lists every socket the adapter maps to, on any instrument.
                foreach (SocketAdapterMapping socketAdapterMapping in availableAdapter.Adapter.SocketAdapterMappingList)
                {
                    labwareAvailability.CompatibleSockets.Add(new Common.ObjectModel.Worktable.Socket { Id = socketAdapterMapping.Socket.Id, Name = socketAdapterMapping.Socket.Name });
                }

                list.Add(labwareAvailability);
            }

            return list;
        }

        public bool SaveAvailableAdapter(IList<LabwareAvailability> labwareList)
        {
            // One unit of work and one transaction cover all entries. Commit is reached only after
            // every entry has been handled.
            using (IUnitOfWork unitOfWork = this.iocContainer.Resolve<IUnitOfWorkFactory>().Create())
            using (IGenericTransaction transaction = unitOfWork.StartTransaction())
            {
                foreach (LabwareAvailability obj in labwareList)
                {
                    // Matches the id exactly, unlike the case-insensitive GetAdapterFromDB. Each
                    // LabwareId must name an existing adapter.
                    Adapter adapter = this.Session.QueryOver<Adapter>().Where(m => m.AdapterId == obj.LabwareId).SingleOrDefault();
                    // Unless the adapter has exactly one availability entry, a new entry is added.
                    // With none this creates the first; with two or more it adds one more. The
                    // loop below then sets the flags on every entry, including the new one.
                    if (adapter.AvailableAdapterList.Count != 1)
                    {
                        AvailableAdapter availableAdapter = new AvailableAdapter();
                        availableAdapter.Adapter = adapter;
                        availableAdapter.IsAvailable = obj.IsAvailable;
                        availableAdapter.IsCurrentlyAvailable = obj.IsCurrentlyAvailable;
                        adapter.AvailableAdapterList.Add(availableAdapter);
                        this.Session.SaveOrUpdate(availableAdapter);
                    }

                    foreach (AvailableAdapter availableAdapter in adapter.AvailableAdapterList)
                    {
                        availableAdapter.IsAvailable = obj.IsAvailable;
                        availableAdapter.IsCurrentlyAvailable = obj.IsCurrentlyAvailable;
                    }

                    this.Session.SaveOrUpdate(adapter);
                }

                transaction.Commit();
            }

            // Returns true whenever no exception was thrown.
            return true;
        }

        public Adapter GetAdapterFromDB(string adapterId)
        {
            // Matches the id exactly, ignoring case. Returns the first result if several match and
            // null if none does.
            return this.Session.QueryOver<Adapter>().WhereRestrictionOn(m => m.AdapterId).IsInsensitiveLike(adapterId, MatchMode.Exact).List().FirstOrDefault();
        }

        public Accessory GetAccessoryFromDB(string accessoryId)
        {
            return this.Session.QueryOver<Accessory>().WhereRestrictionOn(m => m.AccessoryId).IsInsensitiveLike(accessoryId, MatchMode.Exact).List().FirstOrDefault();
        }

        public Accessory GetAccessoryFromDB()
        {
            // Without an id, returns the first accessory the query yields, or null when there are
            // none.
            return this.Session.QueryOver<Accessory>().List().FirstOrDefault();
        }

        public Socket GetSocketFromDB(string socketName, int instrumentType)
        {
            // The name is matched ignoring case in the database, and the instrument type is
            // matched in memory. SingleOrDefault throws if two sockets share both name and type.
            return this.Session.QueryOver<Socket>().WhereRestrictionOn(m => m.Name).IsInsensitiveLike(socketName, MatchMode.Exact).List()
                       .Where(m => m.Instrument.InstrumentType == instrumentType).SingleOrDefault();
        }

        public Segment GetSegmentFromDB(int segmentId, string adapterId)
        {
            Adapter adapter = this.GetAdapterFromDB(adapterId);
            // Null when the adapter is unknown. Otherwise it returns the segment whose Index
            // equals segmentId; for example, 2 picks the segment with Index 2.
            return adapter == null ? null : adapter.SegmentList.Where(s => s.Index == segmentId).SingleOrDefault();
        }

        public Tip GetTipFromDB(string tipId)
        {
            return this.Session.QueryOver<Tip>().WhereRestrictionOn(m => m.TipId).IsInsensitiveLike(tipId, MatchMode.Exact).List().FirstOrDefault();
        }

        /// <summary>
        /// This and the other Fetch members all throw NotSupportedException.
        /// </summary>
        public CoreEngineSupportFile FetchLabwareLibraryFile()
        {
            throw new NotSupportedException();
        }

        public CoreEngineSupportFile FetchRunscriptFile()
        {
            throw new NotSupportedException();
        }

        public CoreEngineSupportFile FetchWorktableFile()
        {
            throw new NotSupportedException();
        }

        public CoreEngineSupportFile FetchCoreEngineConfigurationFile()
        {
            throw new NotSupportedException();
        }

        public CoreEngineSupportFile FetchInstrumentConstantFile(string instrument)
        {
            throw new NotSupportedException();
        }

        public List<CoreEngineSupportFile> FetchLogFile()
        {
            throw new NotSupportedException();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Tells whether the adapter fits a socket of the named instrument (ignoring case).
        /// </summary>
        private static bool IsOnInstrument(Adapter adapter, string instrumentName)
        {
            // An adapter with no socket mappings counts as being on no instrument.
            return adapter.SocketAdapterMappingList.Any(s => s.Socket.Instrument.Name.ToUpperInvariant().Equals(instrumentName.ToUpperInvariant()));
        }

        #endregion
    }
}
