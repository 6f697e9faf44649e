/*
 * Answers tube, category, manufacturer, socket and instrument queries through the NHibernate
 * Session inherited from RepositoryBase, and saves tube availability. Most queries load entities
 * from the database and then filter them in memory with LINQ, matching instrument names
 * case-insensitively by walking tube to segment mapping, segment, adapter, socket adapter mapping
 * and socket. The labware manager and labware browser methods each build a result by passing one
 * list through successive filters, and each filter narrows what the previous one left.
 * FillAvailableTubeForLabwareManager builds on FillAvailableTube and flattens the results into
 * LabwareAvailability objects with nested adapters and sockets.
 */
namespace DraviTec.CoreEngine.PersistenceAccess.Repositories
{
    using CommonServiceLocator;
    using Unity;
    using NHibernate.Criterion;
    using NHibernate.Linq;
    using NHibernate.Transform;
    using Ralsatra.ApplicationFramework.NH.Persistence;
    using DraviTec.Common.ObjectModel.Labware;
    using DraviTec.CoreEngine.Infrastructure.Interfaces;
    using DraviTec.CoreEngine.ObjectModel.Worktable;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Ralsatra.ApplicationFramework.Foundation.Data;
    using DraviTec.Common.ObjectModel.DataTypes;

    /// <summary>
    /// Class for Tube repository
    /// </summary>
    public class TubeRepository : RepositoryBase<Tube, int>, ITubeRepository
    {
        #region Data Members

        /// <summary>
        /// Container reference to get an instance
        /// </summary>
        private IUnityContainer container;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="TubeRepository"/> class.
        /// </summary>
        /// <param name="sessionFactory">NHibernate session factory</param>
        public TubeRepository(NHibernate.ISessionFactory sessionFactory)
            : base(sessionFactory)
        {
            // The container comes from the global service locator, so the locator must be
            // configured before this repository is constructed; SaveAvailableTube uses it to
            // resolve the unit-of-work factory.
            this.container = ServiceLocator.Current.GetInstance<IUnityContainer>();
        }
        #endregion

        #region ITubeRepository Members

        /// <summary>
        /// Fill Category of Tube
        /// </summary>
        /// <returns>list of categories</returns>
        public IList<Category> FillTubeCategory()
        {
            // The inner join to AdapterList leaves out categories without adapters, and
            // DistinctRootEntity collapses the repeated rows the join produces, so each category
            // appears once.
            return Session.QueryOver<Category>().JoinQueryOver(c => c.AdapterList).TransformUsing(Transformers.DistinctRootEntity).List();
        }

        /// <summary>
        /// Fill Manufacturer of Tube
        /// </summary>
        /// <returns>list of manufacturer</returns>
        public IList<Manufacturer> FillTubeManufacturer()
        {
            // As with categories, the join drops manufacturers without tubes, and the distinct
            // transformer removes a manufacturer repeated once per tube.
            return Session.QueryOver<Manufacturer>().JoinQueryOver(m => m.TubeList).TransformUsing(Transformers.DistinctRootEntity).List();
        }

        /// <summary>
        /// Fill Socket of Tube
        /// </summary>
        /// <returns>list of socket</returns>
        public IList<ObjectModel.Worktable.Socket> FillTubeSocket()
        {
            return Session.QueryOver<ObjectModel.Worktable.Socket>().List();
        }

        /// <summary>
        /// Fill Available Tube for Labware Manager
        /// </summary>
        /// <param name="instrumentName">Selected Instrument</param>
        /// <returns>
        /// list of AvailableTube for LabwareAvailablitiyViewModel
        /// </returns>
        public IList<AvailableTube> FillAvailableTube(string instrumentName)
        {
            // The IsAvailable condition is applied in the database, while the instrument match
            // below runs in memory over every loaded record.
            IList<AvailableTube> availableTubeList = Session.QueryOver<AvailableTube>().Where(m => m.IsAvailable == true).List();

            // A record is kept if any segment holding its tube sits on an adapter that has at
            // least one socket on the named instrument, compared case-insensitively, so "abc"
            // matches an instrument named "ABC".
            availableTubeList = availableTubeList.Where(
                                                        m => m.Tube.SegmentTubeMappingList.Any(
                                                                k => k.Segment.Adapter.SocketAdapterMappingList.Any(
                                                                    s => s.Socket.Instrument.Name.ToUpperInvariant().Equals(instrumentName.ToUpperInvariant())))).ToList();

            return availableTubeList;
        }

        /// <summary>
        /// Fill Tube Instrument
        /// </summary>
        /// <returns>
        /// list of all the instrument
        /// </returns>
        public IList<Instrument> FillTubeInstrument()
        {
            return Session.QueryOver<Instrument>().List();
        }

        /// <summary>
        /// Fill Filter Values For LabwareManager
        /// </summary>
        /// <param name="instrumentName">Select Instrument</param>
        /// <returns>
        /// LabwareManagerFilterValues
        /// </returns>
        public LabwareManagerFilterValues FillFilterValuesForLabwareManager(string instrumentName)
        {
            // Collects the category, manufacturer and socket lookup lists for the filter controls.
            var llookups = new LabwareManagerFilterValues();

            // Fill category
            foreach (Category singleCategory in this.FillTubeCategory())
            {
                // Both conditions must hold for the same adapter: that adapter needs a segment
                // with at least one tube mapping and also a socket on the instrument. A category
                // whose only instrument-bound adapter has empty segments is left out.
                if (singleCategory.AdapterList.Any(u => u.SegmentList.Any(v => v.SegmentTubeMappingList.Count > 0) && u.SocketAdapterMappingList.Any(s => s.Socket.Instrument.Name.ToUpperInvariant().Equals(instrumentName.ToUpperInvariant()))))
                {
                    // Only Id and Name are copied into the lightweight category object.
                    llookups.Category.Add(new Common.ObjectModel.Worktable.Category { Id = singleCategory.Id, Name = singleCategory.Name });
                }
            }

            // Fill Manufacturer
            IList<Tube> tubeList = Session.QueryOver<Tube>().List();
            // Like the category and FillAvailableTube checks, a tube counts if any socket of any
            // of its adapters belongs to the instrument.
            tubeList = tubeList.Where(m => m.SegmentTubeMappingList.Any(s => s.Segment.Adapter.SocketAdapterMappingList.Any(sam => sam.Socket.Instrument.Name.ToUpperInvariant().Equals(instrumentName.ToUpperInvariant())))).ToList();
            // Several tubes can share a manufacturer, so the check below adds each manufacturer Id
            // only once, in the order its first tube is met.
            foreach (var item in tubeList)
            {
                if (!llookups.Manufacturer.Any(ma => ma.ManufacturerId == item.Manufacturer.Id))
                {
                    llookups.Manufacturer.Add(new Common.ObjectModel.Worktable.Manufacturer { ManufacturerId = item.Manufacturer.Id, Name = item.Manufacturer.Name });
                }
            }

            // Fill Socket
            foreach (var item in this.FillTubeSocket())
            {
                // Sockets are not narrowed to the instrument here; each one carries its
                // InstrumentId instead.
                llookups.Socket.Add(new Common.ObjectModel.Worktable.Socket { Id = item.Id, Name = item.Name, InstrumentId = item.Instrument.Id });
            }

            return llookups;
        }

        /// <summary>
        /// Filter tube according to filter values for Labware Manager
        /// </summary>
        /// <param name="filterOptions">filter Options</param>
        /// <returns>
        /// list of tube
        /// </returns>
        public IList<Tube> FillTubeForLabwareManager(LabwareManagerFilterOption filterOptions)
        {
            IList<Tube> query = null;
            // A value of -1 in ManufacturerId or CategoryId, or the "all" constant or nothing in
            // SocketName, turns that condition off.
            int dafaultManufacturerId = -1;
            string dafaultSocketName = SdkConstants.Str_All;
            int dafaultCategoryId = -1;

            // Both branches match the name with SQL LIKE wrapped in percent signs, so an empty
            // Name matches every tube; the part number branch then adds an exact, case-insensitive
            // part number check.
            if (!string.IsNullOrEmpty(filterOptions.PartNumber))
            {
                query = Session.QueryOver<Tube>()
                           .WhereRestrictionOn(m => m.Name)
                           .IsLike(SdkConstants.Str_PercentageSign + filterOptions.Name + SdkConstants.Str_PercentageSign)
                           .Where(m => m.Manufacturer.Id == filterOptions.ManufacturerId || dafaultManufacturerId == filterOptions.ManufacturerId)
                           .List();
                // Tubes without a part number are dropped first, so the ToUpperInvariant call on
                // the next line never runs on a null.
                query = query.Where(p => p.PartNo != null).ToList();
                query = query.Where(p => p.PartNo.ToUpperInvariant().Equals(filterOptions.PartNumber.ToUpperInvariant())).ToList();
            }
            else
            {
                query = Session.QueryOver<Tube>()
                           .WhereRestrictionOn(m => m.Name)
                           .IsLike(SdkConstants.Str_PercentageSign + filterOptions.Name + SdkConstants.Str_PercentageSign)
                           .Where(m => m.Manufacturer.Id == filterOptions.ManufacturerId || dafaultManufacturerId == filterOptions.ManufacturerId)
                           .List().ToList();
            }

            // A tube passes if one of its segment mappings meets all three conditions at once. Its
            // adapter has a socket with the requested name, or no socket filter is set. The same
            // adapter has a socket, possibly a different one, on the instrument. Its category
            // matches, or the category filter is -1. The socket name is compared case-sensitively,
            // while the "all" check ignores case. IsNullOrEmpty comes before the ToUpperInvariant
            // call, so a null SocketName stops the check there and never reaches it.
            query = query.Where(
                                m => m.SegmentTubeMappingList.Any(
                                n => n.Segment.Adapter.SocketAdapterMappingList.Any(
                                    k => k.Socket.Name == filterOptions.SocketName || string.IsNullOrEmpty(filterOptions.SocketName) || dafaultSocketName.ToUpperInvariant() == filterOptions.SocketName.ToUpperInvariant())
                                    && n.Segment.Adapter.SocketAdapterMappingList.Any(
                                        k => k.Socket.Instrument.Name.ToUpperInvariant().Equals(filterOptions.InstrumentName.ToUpperInvariant()))
                                    && (n.Segment.Adapter.Category.Id == filterOptions.CategoryId || dafaultCategoryId == filterOptions.CategoryId))).ToList();

            // The size filter runs after the relation filters, on the reduced list.
            query = TubeRepository.FilterTubeAccordingToSize(filterOptions, query);

            // filter according to advanced filter options
            if (filterOptions.AvailableLabwareOnly)
            {
                // This tests the availability of the adapters the tube maps to, not the tube's own
                // AvailableTube records.
                query = query.Where(s => s.SegmentTubeMappingList.Any(t => t.Segment.Adapter.IsAvailable)).ToList();
            }

            return query;
        }

        /// <summary>
        /// FilterTubeAccordingToVolume
        /// </summary>
        /// <param name="filterOptions">filter Options</param>
        /// <param name="query">LINQ OR criteria object</param>
        /// <returns>
        /// list of tube
        /// </returns>
        private static IList<Tube> FilterTubeAccordingToSize(LabwareManagerFilterOption filterOptions, IList<Tube> query)
        {
            // Capacity bands: Small is below 500, Regular is 500 to 1000, Large is 1000 to 2000,
            // ExtraLarge is above 2000, all bounds inclusive as written. For example, 499 is Small
            // and 2000 is Large, while exactly 1000 passes both the Regular and the Large test.
            switch (filterOptions.TubeSize)
            {
                // All, and any value not listed, returns the list unchanged.
                case TubeSize.All:

                    break;
                case TubeSize.Small:
                    query = query.Where(
                                        m => m.LiquidContainerSpec.Capacity < 500).ToList();
                    break;
                case TubeSize.Regular:
                    query = query.Where(
                                        m => m.LiquidContainerSpec.Capacity >= 500
                                      && m.LiquidContainerSpec.Capacity <= 1000).ToList();
                    break;
                case TubeSize.Large:
                    query = query.Where(
                                        m => m.LiquidContainerSpec.Capacity >= 1000
                                      && m.LiquidContainerSpec.Capacity <= 2000).ToList();
                    break;
                case TubeSize.ExtraLarge:
                    query = query.Where(
                                        m => m.LiquidContainerSpec.Capacity > 2000).ToList();
                    break;
            }

            return query;
        }
        #endregion

        #region ILabwarebrowserService Methods

        /// <summary>
        /// Fill All Tube
        /// </summary>
        /// <param name="filterOptions">Labware Browser Search Option</param>
        /// <returns>
        /// list of tube
        /// </returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "dev : Needed.")]
        public IList<Tube> FillTubeForLabwareBrowser(LabwareBrowserFilterOption filterOptions)
        {
            IList<Tube> query = null;
            // Every tube is loaded up front, and all later conditions are in-memory LINQ filters
            // that each narrow the previous result.
            query = Session.QueryOver<Tube>().List();

            int dafaultManufacturerId = -1;
            // Troughs are removed only when the "all" constant is chosen as the instrument.
            if (filterOptions.InstrumentName == SdkConstants.Str_All)
            {
                query = query.Where(t => !t.IsTrough).ToList();
            }

            // Basic mode, with neither currently-available nor advanced options set, keeps only
            // the instrument filter and returns early.
            if (!filterOptions.CurrentlyAvailableLabwareOnly && !filterOptions.IsAdvanceOption)
            {
                query = query.Where(
                                    m => m.SegmentTubeMappingList.Any(
                                        i => i.Segment.Adapter.SocketAdapterMappingList.Any(
                                            k => k.Socket.Instrument.Name.ToUpperInvariant().Equals(filterOptions.InstrumentName.ToUpperInvariant())))).ToList();
                return query;
            }

            if (filterOptions.CurrentlyAvailableLabwareOnly)
            {
                // A tube is kept if one of its availability records is currently available and its
                // tube maps to at least one currently available adapter. This and the next check
                // can both apply, and then a tube must pass both.
                query = query.Where(
                                    m => m.AvailableTubeList.Any(
                                        p => p.IsCurrentlyAvailable && p.Tube.SegmentTubeMappingList.Any(
                                            k => k.Segment.Adapter.IsCurrentlyAvailable))).ToList();
            }

            // The same pattern as above, using the IsAvailable flags instead of the
            // currently-available ones.
            if (filterOptions.AvailableLabwareOnly)
            {
                query = query.Where(
                                    m => m.AvailableTubeList.Any(
                                        p => p.IsAvailable && p.Tube.SegmentTubeMappingList.Any(
                                            t => t.Segment.Adapter.IsAvailable))).ToList();
            }

            if (filterOptions.IsAdvanceOption)
            {
                // A ManufacturerId of -1 disables the manufacturer condition.
                query = query.Where(
                                    w => w.Manufacturer.Id == filterOptions.ManufacturerId || dafaultManufacturerId == filterOptions.ManufacturerId).ToList();
                // Despite its name, this call also applies the name and part number filters.
                query = CheckTubeSize(filterOptions, query);
            }

            // The instrument filter is applied last on every path past the early return.
            query = query.Where(
                                m => m.SegmentTubeMappingList.Any(
                                    i => i.Segment.Adapter.SocketAdapterMappingList.Any(
                                        k => k.Socket.Instrument.Name.ToUpperInvariant().Equals(filterOptions.InstrumentName.ToUpperInvariant())))).ToList();
            return query;
        }

        /// <summary>
        /// Check Tube Size for Advance Filter Of Labware Browser
        /// </summary>
        /// <param name="filterOptions">Advance Filter Option</param>
        /// <param name="query">LINQ OR criteria object</param>
        /// <returns>
        /// list of tube
        /// </returns>
        private static IList<Tube> CheckTubeSize(LabwareBrowserFilterOption filterOptions, IList<Tube> query)
        {
            // The name match is case-insensitive and uses Contains, so an empty Name keeps every
            // tube, because every string contains the empty string.
            query = query.Where(
                                w => w.Name.ToUpperInvariant().Contains(filterOptions.Name.ToUpperInvariant())).ToList();

            // A part number is applied only when one is given; tubes without a part number are
            // removed before the upper-case comparison so it never runs on a null.
            if (!string.IsNullOrEmpty(filterOptions.PartNumber))
            {
                query = query.Where(p => p.PartNo != null).ToList();
                query = query.Where(p => p.PartNo.ToUpperInvariant().Equals(filterOptions.PartNumber.ToUpperInvariant())).ToList();
            }

            // Uses the same capacity bands as FilterTubeAccordingToSize; TubeSize.All leaves the
            // list unchanged.
            switch (filterOptions.TubeSize)
            {
                case TubeSize.Small:
                    query = query.Where(
                                         m => m.LiquidContainerSpec.Capacity < 500).ToList();
                    break;
                case TubeSize.Regular:
                    query = query.Where(
                                        m => m.LiquidContainerSpec.Capacity >= 500
                                      && m.LiquidContainerSpec.Capacity <= 1000).ToList();
                    break;
                case TubeSize.Large:
                    query = query.Where(
                                        m => m.LiquidContainerSpec.Capacity >= 1000
                                      && m.LiquidContainerSpec.Capacity <= 2000).ToList();
                    break;
                case TubeSize.ExtraLarge:
                    query = query.Where(
                                        m => m.LiquidContainerSpec.Capacity > 2000).ToList();
                    break;
                case TubeSize.All:
                    break;
            }

            return query;
        }
        #endregion ILabwarebrowserService Methods

        #region Labware Pipetting Mode
        #region Volume Range Capacity
        /// <summary>
        /// Get Tube Capacity
        /// </summary>
        /// <param name="tubeId">Tube ID</param>
        /// <returns>Tube Capacity Volume</returns>
        public QGVolume GetTubeCapacity(string tubeId)
        {
            // SingleOrDefault gives null when no tube matches and throws when more than one tube
            // matches the id case-insensitively.
            Tube singleTube = Session.Query<Tube>().Where(a => a.TubeId.ToUpperInvariant() == tubeId.ToUpperInvariant()).SingleOrDefault();
            if (singleTube == null)
            {
                // An unknown tube id yields a zero volume instead of null.
                return (QGVolume)0d;
            }
            else
            {
                // The capacity is cast to double first so it can be converted to QGVolume.
                return (QGVolume)(double)singleTube.LiquidContainerSpec.Capacity;
            }
        }
        #endregion Volume Range Capacity
        #endregion

        #region Labware Availability
        /// <summary>
        /// Fill Available Tube
        /// </summary>
        /// <param name="instrumentName">Selected Instrument</param>
        /// <returns>
        /// list of Labware Availability
        /// </returns>
        public IList<LabwareAvailability> FillAvailableTubeForLabwareManager(string instrumentName)
        {
            IList<LabwareAvailability> labwareAvailabilityList = new List<LabwareAvailability>();
            LabwareAvailability labwareAvailability = null;

            // One LabwareAvailability is built for each available tube on the instrument, in the
            // order FillAvailableTube returns them.
            foreach (AvailableTube availableTube in this.FillAvailableTube(instrumentName))
            {
                labwareAvailability = new LabwareAvailability
                {
                    Id = availableTube.Id,
                    LabwareId = availableTube.Tube.TubeId,
                    LabwareName = availableTube.Tube.Name,
                    IsAvailable = availableTube.IsAvailable,
                    IsCurrentlyAvailable = availableTube.IsCurrentlyAvailable,
                    Capacity = availableTube.Tube.LiquidContainerSpec.Capacity
                };

                // Adapters are added once per segment mapping, so an adapter with two segments
                // holding this tube shows up twice.
                labwareAvailability.CompatibleAdapter.AddRange(this.FillCompatibleAdapter(availableTube.Tube.SegmentTubeMappingList));
                labwareAvailabilityList.Add(labwareAvailability);
            }

            return labwareAvailabilityList;
        }

        /// <summary>
        /// Fill Compatible Adapter
        /// </summary>
        /// <param name="segmentTubeMappingList">List of Segment Tube Mapping</param>
        /// <returns>list of adapter</returns>
        private IList<Common.ObjectModel.Worktable.Adapter> FillCompatibleAdapter(Ralsatra.ApplicationFramework.Foundation.Utility.Collections.IRalsatraObservableList<SegmentTubeMapping> segmentTubeMappingList)
        {
            IList<Common.ObjectModel.Worktable.Adapter> adapterList = new List<Common.ObjectModel.Worktable.Adapter>();
            Common.ObjectModel.Worktable.Adapter adapter = null;
            foreach (SegmentTubeMapping segmentTubeMapping in segmentTubeMappingList)
            {
                // Mappings whose segment has no adapter are skipped and contribute nothing.
                if (segmentTubeMapping.Segment.Adapter != null)
                {
                    adapter = new Common.ObjectModel.Worktable.Adapter
                    {
                        IsAvailable = segmentTubeMapping.Segment.Adapter.IsAvailable,
                        IsCurrentlyAvailable = segmentTubeMapping.Segment.Adapter.IsCurrentlyAvailable,
                        Id = segmentTubeMapping.Segment.Adapter.Id,
                        Name = segmentTubeMapping.Segment.Adapter.Name,
                        AdapterId = segmentTubeMapping.Segment.Adapter.AdapterId,
                        PartNo = segmentTubeMapping.Segment.Adapter.PartNo
                    };

                    // Each adapter lists every socket it maps to, on any instrument, not only the
                    // selected one.
                    adapter.CompatibleSockets.AddRange(this.FillCompatibleSocket(segmentTubeMapping.Segment.Adapter.SocketAdapterMappingList));
                    adapterList.Add(adapter);
                }
            }

            return adapterList;
        }

        /// <summary>
        /// Fill Compatible Socket
        /// </summary>
        /// <param name="socketAdapterMappingList">List of socket adapter mapping</param>
        /// <returns>list of socket</returns>
        private IEnumerable<Common.ObjectModel.Worktable.Socket> FillCompatibleSocket(Ralsatra.ApplicationFramework.Foundation.Utility.Collections.IRalsatraObservableList<SocketAdapterMapping> socketAdapterMappingList)
        {
            IList<Common.ObjectModel.Worktable.Socket> socketList = new List<Common.ObjectModel.Worktable.Socket>();
            Common.ObjectModel.Worktable.Socket socket = null;
            foreach (SocketAdapterMapping socketAdapterMapping in socketAdapterMappingList)
            {
                // Only Id and Name are copied; instrument data is not carried into the socket
                // objects.
                socket = new Common.ObjectModel.Worktable.Socket
                {
                    Id = socketAdapterMapping.Socket.Id,
                    Name = socketAdapterMapping.Socket.Name
                };
                socketList.Add(socket);
            }

            return socketList;
        }

        /// <summary>
        /// Save Available Tube in DB
        /// </summary>
        /// <param name="labwareList">List of tube</param>
        /// <returns>
        /// true if saved successfully or else false
        /// </returns>
        public bool SaveAvailableTube(IList<LabwareAvailability> labwareList)
        {
            // All changes below go through one unit of work and one transaction, committed only
            // after every entry has been processed.
            using (IUnitOfWork unitOfWork = this.container.Resolve<IUnitOfWorkFactory>().Create())
            {
                using (var transaction = unitOfWork.StartTransaction())
                {
                    //// if a tube is not selected to be available but is available in DB update it, 
                    //// if a tube is not available in DB just save it with availablity
                    foreach (LabwareAvailability obj in labwareList)
                    {
                        // Looks up the tube by exact TubeId; SingleOrDefault throws if two tubes
                        // share that id.
                        Tube tube = Session.QueryOver<Tube>().Where(t => t.TubeId == obj.LabwareId).SingleOrDefault();
                        // A new availability record is created whenever the tube does not have
                        // exactly one. With none, the tube gets its first record; with two or
                        // more, another one is added.
                        if (tube.AvailableTubeList.Count != 1)
                        {
                            AvailableTube availableTube = new AvailableTube();
                            availableTube.Tube = tube;
                            availableTube.Tube.Id = tube.Id;
                            availableTube.IsAvailable = obj.IsAvailable;
                            availableTube.IsCurrentlyAvailable = obj.IsCurrentlyAvailable;
                            tube.AvailableTubeList.Add(availableTube);
                            Session.SaveOrUpdate(availableTube);
                        }

                        // Every availability record of the tube, including one just added,
                        // receives the entry's flags, so they all end with the same values.
                        foreach (AvailableTube availableTube in tube.AvailableTubeList)
                        {
                            availableTube.IsAvailable = obj.IsAvailable;
                            availableTube.IsCurrentlyAvailable = obj.IsCurrentlyAvailable;
                        }

                        Session.SaveOrUpdate(tube);
                    }

                    transaction.Commit();
                }
            }

            // True is returned whenever the loop and commit finish; the method never returns
            // false, and errors surface as exceptions.
            return true;
        }

        /// <summary>
        /// Get Tube from DB
        /// </summary>
        /// <param name="tubeId">Tube ID</param>
        /// <param name="ralsatraMaterialNumber">Ralsatra Material Number</param>
        /// <returns>
        /// Tube object
        /// </returns>
        public Tube GetTubeFromDB(string tubeId, string ralsatraMaterialNumber)
        {
            // Only a material number is given: tubes with a null material number are dropped in
            // the query, and the rest are loaded and compared case-insensitively in memory, so the
            // null check protects the ToUpperInvariant call.
            if (string.IsNullOrEmpty(tubeId) && !string.IsNullOrEmpty(ralsatraMaterialNumber))
            {
                return (from m in Session.Query<Tube>()
                        where m.RalsatraMaterialNumber != null
                        select m).ToList().Where(m => m.RalsatraMaterialNumber.ToUpperInvariant().Equals(ralsatraMaterialNumber.ToUpperInvariant())).SingleOrDefault();
            }
            else if (!string.IsNullOrEmpty(tubeId) && string.IsNullOrEmpty(ralsatraMaterialNumber))
            {
                // Only a tube id is given: the case-insensitive match is part of the query itself.
                return (from m in Session.Query<Tube>()
                        where m.TubeId.ToUpperInvariant().Equals(tubeId.ToUpperInvariant())
                        select m).SingleOrDefault();
            }
            else if (!string.IsNullOrEmpty(ralsatraMaterialNumber) && !string.IsNullOrEmpty(tubeId))
            {
                // Both values are given: a tube must match both, case-insensitively, and tubes
                // without a material number are never returned.
                return (from m in Session.Query<Tube>()
                        where m.RalsatraMaterialNumber != null
                        select m).ToList().Where(m => m.TubeId.ToUpperInvariant().Equals(tubeId.ToUpperInvariant())
                        && m.RalsatraMaterialNumber.ToUpperInvariant().Equals(ralsatraMaterialNumber.ToUpperInvariant())).SingleOrDefault();
            }

            // With neither value given, no query runs and null is returned.
            return null;
        }
        #endregion
    }
}
