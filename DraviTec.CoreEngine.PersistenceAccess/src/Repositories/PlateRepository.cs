/*
 * Reads and updates labware data through the NHibernate session that RepositoryBase supplies:
 * plates, categories, manufacturers, sockets, instruments, tip racks, tips, tubes and adapters.
 * The filter methods first load rows with QueryOver, often with -1 meaning any category or
 * manufacturer. They then narrow the loaded list in memory with LINQ, mostly by an instrument name
 * reached through each plate's socket mappings and compared ignoring case. The well position
 * methods add socket, labware origin, calibration and well offsets into one Position2D, using a
 * calibration repository resolved from the Unity container. SaveAvailablePlate writes availability
 * flags inside a unit of work and transaction from the same container, which the constructor
 * fetches once from the global service locator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonServiceLocator;
using Unity;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Criterion.Lambda;
using NHibernate.Linq;
using NHibernate.Transform;
using Ralsatra.ApplicationFramework.Foundation.Data;
using Ralsatra.ApplicationFramework.NH.Persistence;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using static DraviTec.CoreEngine.Infrastructure.RobotState;
using DraviTec.CoreEngine.ObjectModel.Calibration;
using DraviTec.CoreEngine.ObjectModel.Worktable;
using DraviTec.Common.ObjectModel.Inventory;
using DraviTec.Common.ObjectModel.Labware;

namespace DraviTec.CoreEngine.PersistenceAccess.Repositories
{
    /// <summary>
    /// Represents an object which can retrieve and manipulate Plate entity objects.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Need to update.")]
    public class PlateRepository : RepositoryBase<Plate, int>, IPlateRepository
    {
        #region Fields
        /// <summary>
        /// ioc
        /// </summary>
        private IUnityContainer iocContainer;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="PlateRepository"/> class.
        /// </summary>
        /// <param name="sessionFactory">The session factory.</param>
        public PlateRepository(ISessionFactory sessionFactory)
            : base(sessionFactory)
        {
            // The container comes from the global CommonServiceLocator, so the locator must be set
            // up before any PlateRepository is built. The calibration repository and the
            // unit-of-work factory are resolved from this container later, on each call that needs
            // them, not here.
            this.iocContainer = ServiceLocator.Current.GetInstance<IUnityContainer>();
        }

        #endregion

        #region Methods

        #region IPlateRepository Members

        /// <summary>
        /// Fills the plates.
        /// </summary>
        /// <returns>The Plates.</returns>
        public IList<Plate> FillPlates()
        {
            // Loads every Plate row with no restriction.
            return this.Session.QueryOver<Plate>().List<Plate>();
        }

        /// <summary>
        /// Fills the available plate.
        /// </summary>
        /// <param name="instrumentName">Name of the instrument.</param>
        /// <returns>
        /// AvailablePlate list.
        /// </returns>
        public IList<AvailablePlate> FillAvailablePlate(string instrumentName)
        {
            // Only the IsAvailable condition runs in the database. The instrument match on the
            // next line runs in memory over the loaded rows, walking plate, socket mappings,
            // socket and instrument for each row.
            IList<AvailablePlate> availablePlateList = this.Session.QueryOver<AvailablePlate>().Where(m => m.IsAvailable == true).List();

            // Instrument names are compared ignoring case, so "robot1" matches "ROBOT1". A row
            // stays when any one socket its plate is mapped to belongs to that instrument. Plates
            // with no socket mappings are dropped.
            availablePlateList = availablePlateList.Where(m => m.Plate.SocketPlateMappingList.Any(k => k.Socket.Instrument.Name.ToUpperInvariant().Equals(instrumentName.ToUpperInvariant()))).ToList();

            return availablePlateList;
        }

        /// <summary>
        /// Fills the plate type.
        /// </summary>
        /// <returns> Category List.</returns>
        public IList<Category> FillPlateCategory()
        {
            // The inner join to PlateList keeps only categories that have at least one plate. The
            // join returns one row per plate, and DistinctRootEntity reduces those rows to one
            // Category each.
            return this.Session.QueryOver<Category>().JoinQueryOver<Plate>(c => c.PlateList).TransformUsing(Transformers.DistinctRootEntity).List<Category>();
        }

        /// <summary>
        /// Fills the manufacturer from plate.
        /// </summary>
        /// <returns>Manufacturer list.</returns>
        public IList<Manufacturer> FillPlateManufacturer()
        {
            // Uses the same join pattern as the category query: only manufacturers with at least
            // one plate, each returned once.
            return this.Session.QueryOver<Manufacturer>().JoinQueryOver<Plate>(c => c.PlateList).TransformUsing(Transformers.DistinctRootEntity).List<Manufacturer>();
        }

        /// <summary>
        /// Fills the manufacturer from tube.
        /// </summary>
        /// <returns>Manufacturer list.</returns>
        public IList<Manufacturer> FillTubeManufacturer()
        {
            // Joins through TubeList instead, so the result is the manufacturers that make at
            // least one tube, each returned once.
            return this.Session.QueryOver<Manufacturer>().JoinQueryOver<Tube>(c => c.TubeList).TransformUsing(Transformers.DistinctRootEntity).List<Manufacturer>();
        }

        /// <summary>
        /// Fills the socket.
        /// </summary>
        /// <returns>Socket List.</returns>
        public IList<Socket> FillPlateSocket()
        {
            // Returns every socket of every instrument. Callers filter by instrument themselves.
            return this.Session.QueryOver<Socket>().List<Socket>();
        }

        /// <summary>
        /// Fills the instrument associated with the plates .
        /// </summary>
        /// <returns> List of Instruments associated with the plates .</returns>
        public IList<Instrument> FillPlateInstrument()
        {
            // Returns every instrument with no filter.
            return this.Session.QueryOver<Instrument>().List<Instrument>();
        }

        /// <summary>
        /// Fills the filter values for Labware manager.
        /// </summary>
        /// <param name="instrumentName">Name of the instrument.</param>
        /// <returns>
        /// LabwareManagerFilterValues value.
        /// </returns>
        public LabwareManagerFilterValues FillFilterValuesForLabwareManager(string instrumentName)
        {
            // The result's three lists are filled in this order: categories, manufacturers, then
            // sockets. Each entity is copied into a Worktable transfer type that carries only its
            // id and name.
            LabwareManagerFilterValues labwareManagerFilterValues = new LabwareManagerFilterValues();

            foreach (Category platCat in this.FillPlateCategory())
            {
                // A category is offered only if at least one of its plates is mapped to a socket
                // on the named instrument, compared ignoring case. Categories without plates were
                // already removed by the join in FillPlateCategory.
                if (platCat.PlateList.Any(p => p.SocketPlateMappingList.Any(s => s.Socket.Instrument.Name.ToUpperInvariant().Equals(instrumentName.ToUpperInvariant()))))
                {
                    labwareManagerFilterValues.Category.Add(
                                    new Common.ObjectModel.Worktable.Category
                                     {
                                         Id = platCat.Id,
                                         Name = platCat.Name
                                     });
                }
            }

            foreach (Manufacturer manufacturer in this.FillPlateManufacturer())
            {
                // Manufacturers pass by the same rule: at least one plate they make must be mapped
                // to a socket on this instrument.
                if (manufacturer.PlateList.Any(a => a.SocketPlateMappingList.Any(s => s.Socket.Instrument.Name.ToUpperInvariant().Equals(instrumentName.ToUpperInvariant()))))
                {
                    labwareManagerFilterValues.Manufacturer.Add(
                                    new Common.ObjectModel.Worktable.Manufacturer
                                     {
                                         ManufacturerId = manufacturer.Id,
                                         Name = manufacturer.Name
                                     });
                }
            }

            // Sockets are filtered in memory by instrument name. The instrument id is copied as
            // well, so callers can tell which instrument each socket belongs to.
            foreach (Socket socket in this.FillPlateSocket().Where(m => m.Instrument.Name.ToUpperInvariant().Equals(instrumentName.ToUpperInvariant())).ToList())
            {
                labwareManagerFilterValues.Socket.Add(
                                new Common.ObjectModel.Worktable.Socket
                                {
                                    Id = socket.Id,
                                    Name = socket.Name,
                                    InstrumentId = socket.Instrument.Id
                                });
            }

            return labwareManagerFilterValues;
        }

        /// <summary>
        /// Fill filter values for labware browser.
        /// </summary>
        /// <param name="instrumentName">Name of the instrument.</param>
        /// <returns>
        /// LabwareBrowserFilterValues values.
        /// </returns>
        public LabwareBrowserFilterValues FillFilterValuesForLabwareBrowser(string instrumentName)
        {
            // Follows the manager filter values, but categories go under LabwareType, tube makers
            // are added to the manufacturers and instruments are listed without any filter.
            LabwareBrowserFilterValues labwareBrowserFilterValues = new LabwareBrowserFilterValues();

            foreach (Category platCat in this.FillPlateCategory())
            {
                if (platCat.PlateList.Any(p => p.SocketPlateMappingList.Any(s => s.Socket.Instrument.Name.ToUpperInvariant().Equals(instrumentName.ToUpperInvariant()))))
                {
                    labwareBrowserFilterValues.LabwareType.Add(
                                    new Common.ObjectModel.Worktable.Category
                                     {
                                         Id = platCat.Id,
                                         Name = platCat.Name
                                     });
                }
            }

            foreach (Manufacturer manufacturer in this.FillPlateManufacturer())
            {
                // The same instrument test as for categories: some plate by this manufacturer must
                // be mapped to a socket on the instrument.
                if (manufacturer.PlateList.Any(a => a.SocketPlateMappingList.Any(s => s.Socket.Instrument.Name.ToUpperInvariant().Equals(instrumentName.ToUpperInvariant()))))
                {
                    labwareBrowserFilterValues.Manufacturer.Add(
                                    new Common.ObjectModel.Worktable.Manufacturer
                                     {
                                         ManufacturerId = manufacturer.Id,
                                         Name = manufacturer.Name
                                     });
                }
            }

            foreach (Manufacturer manufacturer in this.FillTubeManufacturer())
            {
                // A tube manufacturer is added only if no entry with the same ManufacturerId
                // exists yet, so a maker of both plates and tubes appears once. It must also have
                // an adapter, not a tube, mapped to a socket on the instrument. The duplicate
                // check comes first, so makers already in the list skip the walk through the
                // mappings.
                if (!labwareBrowserFilterValues.Manufacturer.Any(m => m.ManufacturerId == manufacturer.Id) && manufacturer.AdapterList.Any(p => p.SocketAdapterMappingList.Any(s => s.Socket.Instrument.Name.ToUpperInvariant().Equals(instrumentName.ToUpperInvariant()))))
                {
                    labwareBrowserFilterValues.Manufacturer.Add(
                                    new Common.ObjectModel.Worktable.Manufacturer
                                     {
                                         ManufacturerId = manufacturer.Id,
                                         Name = manufacturer.Name
                                     });
                }
            }

            // Every instrument is listed whatever instrumentName is, so this list is the same for
            // every caller.
            foreach (Instrument instrument in this.FillPlateInstrument())
            {
                labwareBrowserFilterValues.AssociatedInstrument.Add(
                                    new Common.ObjectModel.Worktable.Instrument
                                    {
                                        Id = instrument.Id,
                                        Name = instrument.Name
                                    });
            }

            return labwareBrowserFilterValues;
        }

        /// <summary>
        /// Fills the plate for Labware Manager based on filter option.
        /// </summary>
        /// <param name="filterOptions">The filter options.</param>
        /// <returns>List of Plates.</returns>
        public IList<Plate> FillPlateForLabwareManager(LabwareManagerFilterOption filterOptions)
        {
            // A CategoryId or ManufacturerId of -1 means no filter on that field. Each database
            // condition is ORed with "-1 equals the option", which holds for every row when the
            // option is -1.
            int dafaultCategoryId = -1;
            int dafaultManufacturerId = -1;
            // Compared with SocketName, ignoring case, in the socket pass below. Its value comes
            // from SdkConstants.
            string dafaultSocketName = SdkConstants.Str_All;

            IList<Plate> query = null;
            // The name is wrapped in % wildcards for a SQL LIKE, so it can match anywhere in the
            // plate name. A null or empty Name gives the pattern "%%", which does not restrict the
            // name at all. The category and manufacturer conditions run in the same database
            // query. Every later step works on the loaded list.
            query = this.Session.QueryOver<Plate>().WhereRestrictionOn(m => m.Name)
                                             .IsLike('%' + filterOptions.Name + '%')
                                             .Where(m => m.Category.Id == filterOptions.CategoryId ||
                                                    dafaultCategoryId == filterOptions.CategoryId)
                                             .Where(m => m.Manufacturer.Id == filterOptions.ManufacturerId ||
                                                    dafaultManufacturerId == filterOptions.ManufacturerId).List();

            // Part number filtering applies only when a part number is given. Plates with a null
            // PartNo are removed first, so the comparison on the next line, which ignores case,
            // never calls ToUpperInvariant on null.
            if (!string.IsNullOrEmpty(filterOptions.PartNumber))
            {
                query = query.Where(p => p.PartNo != null).ToList();
                query = query.Where(p => p.PartNo.ToUpperInvariant().Equals(filterOptions.PartNumber.ToUpperInvariant())).ToList();
            }

            // If SocketName is empty or equals "All" in any case (the tubes' and adapters' value),
            // every socket mapping passes and no socket filtering happens. Otherwise the socket
            // name must match exactly, including case. For example, "all" keeps every plate that
            // has any mapping, while "B2" keeps only plates mapped to a socket named "B2". Plates
            // with no socket mapping are always dropped.
            query = query.Where(m => m.SocketPlateMappingList.Any(k => k.Socket.Name == filterOptions.SocketName || string.IsNullOrEmpty(filterOptions.SocketName) || dafaultSocketName.ToUpperInvariant() == filterOptions.SocketName.ToUpperInvariant())).ToList();
            // Keeps plates mapped to a socket of the requested instrument, compared ignoring case.
            // This pass is separate from the socket-name pass. A plate can therefore pass both
            // through different mappings: one to a socket with the requested name on another
            // instrument, and one to any socket on this instrument.
            query = query.Where(m => m.SocketPlateMappingList.Any(k => k.Socket.Instrument.Name.ToUpperInvariant().Equals(filterOptions.InstrumentName.ToUpperInvariant()))).ToList();
            // The capacity band chosen by TubeSize is applied after the name, part number, socket
            // and instrument filters.
            query = CompatibleTubeForPlate(filterOptions, query);

            if (filterOptions.AvailableLabwareOnly)
            {
                // With AvailableLabwareOnly, a plate that needs an adapter stays only if one of
                // its segment mappings leads to an adapter marked IsAvailable. Plates that need no
                // adapter always stay, because this pass does not read any availability flag on
                // the plate itself.
                query = query.Where(s => s.NeedsAdapter ? s.SegmentPlateMappingList.Any(t => t.Segment.Adapter.IsAvailable) : true).ToList();
            }

            return query;
        }

        /// <summary>
        /// Filter data for compatible tube.
        /// </summary>
        /// <param name="filterOptions">LabwareManagerFilterOption.</param>
        /// <param name="query">query.</param>
        /// <returns>plate.</returns>
        private static IList<Plate> CompatibleTubeForPlate(LabwareManagerFilterOption filterOptions, IList<Plate> query)
        {
            // Capacity bands: Mlt250 keeps capacities below 500 and Mlt500 keeps 500 to 1000.
            // Mlt1000 keeps 1000 to 2000 and Mlt2000 keeps capacities above 2000. Both ends count
            // in the two middle bands. A capacity of exactly 1000 passes both Mlt500 and Mlt1000,
            // and 2000 passes Mlt1000 but not Mlt2000. Any other TubeSize value, AllMlt included,
            // leaves the list unchanged.
            switch (filterOptions.TubeSize)
            {
                case TubeSize.Mlt250:
                    query = query.Where(m => m.LiquidContainerSpec.Capacity < 500).ToList();
                    break;
                case TubeSize.Mlt500:
                    query = query.Where(m => m.LiquidContainerSpec.Capacity >= 500 && m.LiquidContainerSpec.Capacity <= 1000).ToList();
                    break;
                case TubeSize.Mlt1000:
                    query = query.Where(m => m.LiquidContainerSpec.Capacity >= 1000 && m.LiquidContainerSpec.Capacity <= 2000).ToList();
                    break;
                case TubeSize.Mlt2000:
                    query = query.Where(m => m.LiquidContainerSpec.Capacity > 2000).ToList();
                    break;
            }

            return query;
        }

        /// <summary>
        /// Fills the plate for Labware Browser based on filter option.
        /// </summary>
        /// <param name="filterOptions">The filter options.</param>
        /// <returns>Plate List.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "CD : Needed.")]
        public IList<Plate> FillPlateForLabwareBrowser(LabwareBrowserFilterOption filterOptions)
        {
            // A LabwareTypeId of -1 means any category and a ManufacturerId of -1 means any
            // manufacturer, using the same OR form as the manager query.
            int dafaultCategoryId = -1;
            int dafaultManufacturerId = -1;

            // Only the category condition runs in the database. Each later step narrows this list
            // in memory and loads nothing new except related entities reached through the
            // mappings.
            IList<Plate> query = this.Session.QueryOver<Plate>().Where(m => m.Category.Id == filterOptions.LabwareTypeId ||
                                                dafaultCategoryId == filterOptions.LabwareTypeId).List();

            // If neither CurrentlyAvailableLabwareOnly nor IsAdvanceOption is set, the result is
            // filtered only by category and instrument. AvailableLabwareOnly is not read on this
            // path.
            if (!filterOptions.CurrentlyAvailableLabwareOnly && !filterOptions.IsAdvanceOption)
            {
                query = query.Where(m => m.SocketPlateMappingList.Any(i => i.Socket.Instrument.Name.ToUpperInvariant().Equals(filterOptions.InstrumentName.ToUpperInvariant()))).ToList();

                return query;
            }

            if (filterOptions.AvailableLabwareOnly)
            {
                // This checks the plate's own AvailablePlate rows: at least one row must be
                // IsAvailable. If the plate needs an adapter, one of its segments must also lead
                // to an available adapter.
                query = query.Where(m => m.AvailablePlateList.Any(p => p.IsAvailable && (p.Plate.NeedsAdapter ? p.Plate.SegmentPlateMappingList.Any(i => i.Segment.Adapter.IsAvailable) : true))).ToList();
            }

            if (filterOptions.CurrentlyAvailableLabwareOnly)
            {
                // Runs the same test with the IsCurrentlyAvailable flags on the plate rows and on
                // the adapters. When both availability options are set, a plate has to pass both
                // passes.
                query = query.Where(m => m.AvailablePlateList.Any(p => p.IsCurrentlyAvailable && (p.Plate.NeedsAdapter ? p.Plate.SegmentPlateMappingList.Any(i => i.Segment.Adapter.IsCurrentlyAvailable) : true))).ToList();
            }

            if (filterOptions.IsAdvanceOption)
            {
                // Advanced options add a manufacturer filter, where -1 means any, and then the
                // name, part number and capacity filters in FillPlateForTubeSize.
                query = query.Where(w => w.Manufacturer.Id == filterOptions.ManufacturerId ||
                                                  dafaultManufacturerId == filterOptions.ManufacturerId).ToList();

                query = FillPlateForTubeSize(filterOptions, query);
            }

            // Every path that reaches this line applies the instrument filter last, through the
            // plate's socket mappings, ignoring case.
            query = query.Where(m => m.SocketPlateMappingList.Any(i => i.Socket.Instrument.Name.ToUpperInvariant().Equals(filterOptions.InstrumentName.ToUpperInvariant()))).ToList();

            return query;
        }

        /// <summary>
        /// Fill plate data on tube size if 0 then show all.
        /// </summary>
        /// <param name="filterOptions">filter option.</param>
        /// <param name="query">plate data collection.</param>
        /// <returns>plate data collection.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1304:SpecifyCultureInfo", MessageId = "System.String.ToUpper", Justification = "CD : Database specific.")]
        private static IList<Plate> FillPlateForTubeSize(LabwareBrowserFilterOption filterOptions, IList<Plate> query)
        {
            // The name test ignores case and looks for the text anywhere in the plate name, in
            // memory. An empty Name keeps every plate.
            query = query.Where(w => w.Name.ToUpperInvariant().Contains(filterOptions.Name.ToUpperInvariant())).ToList();

            if (!string.IsNullOrEmpty(filterOptions.PartNumber))
            {
                // Exact part number, ignoring case. Plates without a part number are dropped.
                query = query.Where(p => p.PartNo != null && p.PartNo.ToUpperInvariant() == filterOptions.PartNumber.ToUpperInvariant()).ToList();
            }

            // Uses the same capacity bands as the manager filter, with both middle bands including
            // 1000. AllMlt has its own case but, like any value not listed, leaves the list
            // unchanged.
            switch (filterOptions.TubeSize)
            {
                case TubeSize.Mlt250:
                    query = query.Where(m => m.LiquidContainerSpec.Capacity < 500).ToList();
                    break;
                case TubeSize.Mlt500:
                    query = query.Where(m => m.LiquidContainerSpec.Capacity >= 500 && m.LiquidContainerSpec.Capacity <= 1000).ToList();
                    break;
                case TubeSize.Mlt1000:
                    query = query.Where(m => m.LiquidContainerSpec.Capacity >= 1000 && m.LiquidContainerSpec.Capacity <= 2000).ToList();
                    break;
                case TubeSize.Mlt2000:
                    query = query.Where(m => m.LiquidContainerSpec.Capacity > 2000).ToList();
                    break;
                case TubeSize.AllMlt:
                    break;
            }

            return query;
        }

        /// <summary>
        /// Gets the well position from plate.
        /// </summary>
        /// <param name="wellIdentifier">The well identifier.</param>
        /// <param name="instrument">The instrument.</param>
        /// <returns>Position2D.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "AB : Required")]
        public Position2D GetWellPositionFromPlate(WellIdentifier wellIdentifier, Common.Infrastructure.Instrument instrument)
        {
            // The result is the sum of four offsets added in turn: socket position, labware
            // origin, calibration offset, then the well's position in the layout. For example,
            // socket (100, 50), plate origin (5, 3), calibration (1, -2) and well (9, 9) give
            // (115, 60).
            Position2D position2D = new Position2D();

            ////Socket Offset
            Socket socket = this.Session.QueryOver<Socket>().Where(m => m.Name.IsInsensitiveLike(wellIdentifier.SocketName, MatchMode.Exact)).List().Where(m => m.Instrument.InstrumentType == (int)instrument.InstrumentType).SingleOrDefault<Socket>();

            // The socket was matched by name in the database, ignoring case, and then by
            // instrument type in memory. Sockets with the same name on other instrument types are
            // skipped, and SingleOrDefault throws if more than one socket is left.
            position2D.XPosition += socket.PosX;
            position2D.YPosition += socket.PosY;
            // The plate is loaded even when an adapter is involved, because the well layout read
            // at the end always comes from the plate.
            Plate plate = this.Session.QueryOver<Plate>().Where(m => m.PlateId.IsInsensitiveLike(wellIdentifier.PlateId, MatchMode.Exact)).SingleOrDefault<Plate>();

            if (!string.IsNullOrEmpty(wellIdentifier.AdapterId))
            {
                // When an adapter id is given, the adapter's origin is added in place of the
                // plate's origin. The plate origin is not added on this path.
                Adapter eadapter = this.Session.QueryOver<Adapter>().Where(m => m.AdapterId.IsInsensitiveLike(wellIdentifier.AdapterId, MatchMode.Exact)).SingleOrDefault<Adapter>();
                position2D.XPosition += eadapter.OriginX;
                position2D.YPosition += eadapter.OriginY;
            }
            else
            {
                plate = this.Session.QueryOver<Plate>().Where(m => m.PlateId.IsInsensitiveLike(wellIdentifier.PlateId, MatchMode.Exact)).SingleOrDefault<Plate>();
                position2D.XPosition += plate.OriginX;
                position2D.YPosition += plate.OriginY;
            }

            ////for plates and adapters,
            ////we retrieve the position stored in our persistence,
            ////this position can be null if the cal has not been done,
            if (!string.IsNullOrEmpty(wellIdentifier.AdapterId))
            {
                // Gets the stored adapter calibration for this instrument, socket and adapter. The
                // calibration repository is resolved from the container on each call.
                AdapterXYCalibration adapterXYCalibrationData = this.iocContainer.Resolve<ICalibrationDataRepository>().GetCurrentAdapterXYCalibration(instrument, wellIdentifier.SocketName, wellIdentifier.AdapterId);

                if (adapterXYCalibrationData != null)
                {
                    position2D.XPosition += adapterXYCalibrationData.PosX;
                    position2D.YPosition += adapterXYCalibrationData.PosY;
                }
                else
                {
                    // When no calibration is stored, RobotConstants supplies a default offset for
                    // the socket name. An uncalibrated position therefore still gets a correction
                    // for that socket.
                    Infrastructure.InstrumentConstantTO.Socket calibrationOffset = RobotConstants.RetrieveDefaultCalibrationOffset(wellIdentifier.SocketName);
                    position2D.XPosition += calibrationOffset.XAxis;
                    position2D.YPosition += calibrationOffset.YAxis;
                }
            }
            else
            {
                // The plate path reads the plate calibration by instrument, socket and plate id,
                // and falls back to the same socket default.
                PlateXYCalibration plateXYCalibrationData = this.iocContainer.Resolve<ICalibrationDataRepository>().GetCurrentPlateXYCalibration(instrument, wellIdentifier.SocketName, wellIdentifier.PlateId);

                if (plateXYCalibrationData != null)
                {
                    position2D.XPosition += plateXYCalibrationData.PosX;
                    position2D.YPosition += plateXYCalibrationData.PosY;
                }
                else
                {
                    Infrastructure.InstrumentConstantTO.Socket calibrationOffset = RobotConstants.RetrieveDefaultCalibrationOffset(wellIdentifier.SocketName);
                    position2D.XPosition += calibrationOffset.XAxis;
                    position2D.YPosition += calibrationOffset.YAxis;
                }
            }

            // The well is found by label, ignoring case, so "a1" matches "A1". SingleOrDefault
            // throws if the layout holds two positions with the same label.
            PlatePosition platePosition = plate.PlateLayout.PlatePositionList.Where(m => m.Label.ToUpperInvariant() == wellIdentifier.PositionLabel.ToUpperInvariant()).SingleOrDefault<PlatePosition>();
            position2D.XPosition += platePosition.PosX;
            position2D.YPosition += platePosition.PosY;

            return position2D;
        }

        /// <summary>
        /// Gets the well position from tip rack.
        /// </summary>
        /// <param name="wellIdentifier">The well identifier.</param>
        /// <param name="instrument">The instrument.</param>
        /// <returns>Position2D.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "AB : Required")]
        public Position2D GetWellPositionFromTipRack(WellIdentifier wellIdentifier, Common.Infrastructure.Instrument instrument)
        {
            // Adds the same sum as the plate version but has no adapter branch: socket position,
            // tip rack origin, tip rack calibration or socket default, then the labelled position
            // in the rack's layout.
            Position2D position2D = new Position2D();

            ////Socket Offset
            Socket socket = this.Session.QueryOver<Socket>().Where(m => m.Name.IsInsensitiveLike(wellIdentifier.SocketName, MatchMode.Exact)).List().Where(m => m.Instrument.InstrumentType == (int)instrument.InstrumentType).SingleOrDefault<Socket>();

            position2D.XPosition += socket.PosX;
            position2D.YPosition += socket.PosY;

            // The tip rack is matched by id, ignoring case, in the database. A second match makes
            // SingleOrDefault throw.
            TipRack tipRack = this.Session.QueryOver<TipRack>().Where(m => m.TipRackId.IsInsensitiveLike(wellIdentifier.TipRackId, MatchMode.Exact)).SingleOrDefault<TipRack>();
            position2D.XPosition += tipRack.OriginX;
            position2D.YPosition += tipRack.OriginY;

            // Reads the calibration stored for this instrument, socket and tip rack, resolving the
            // repository from the container on each call.
            TipRackXYCalibration tipRackXYCalibrationData = this.iocContainer.Resolve<ICalibrationDataRepository>().GetCurrentTipRackXYCalibration(instrument, wellIdentifier.SocketName, wellIdentifier.TipRackId);

            if (tipRackXYCalibrationData != null)
            {
                position2D.XPosition += tipRackXYCalibrationData.PosX;
                position2D.YPosition += tipRackXYCalibrationData.PosY;
            }
            else
            {
                Infrastructure.InstrumentConstantTO.Socket calibrationOffset = RobotConstants.RetrieveDefaultCalibrationOffset(wellIdentifier.SocketName);
                position2D.XPosition += calibrationOffset.XAxis;
                position2D.YPosition += calibrationOffset.YAxis;
            }

            // The position label is matched ignoring case within the tip rack's own layout, not a
            // plate's layout.
            PlatePosition platePosition = tipRack.PlateLayout.PlatePositionList.Where(m => m.Label.ToUpperInvariant() == wellIdentifier.PositionLabel.ToUpperInvariant()).SingleOrDefault<PlatePosition>();
            position2D.XPosition += platePosition.PosX;
            position2D.YPosition += platePosition.PosY;

            return position2D;
        }

        /// <summary>
        /// Gets the liquid container specification.
        /// </summary>
        /// <param name="plateId">The plate identifier.</param>
        /// <returns>LiquidContainerSpec.</returns>
        public LiquidContainerSpec GetLiquidContainerSpec(string plateId)
        {
            // Returns null when no plate has this id, compared ignoring case. Otherwise returns
            // the spec attached to the plate entity.
            Plate plates = this.Session.QueryOver<Plate>().WhereRestrictionOn(m => m.PlateId).IsInsensitiveLike(plateId, MatchMode.Exact).SingleOrDefault<Plate>();
            if (plates != null)
            {
                return plates.LiquidContainerSpec;
            }

            return null;
        }

        /// <summary>
        /// Gets the volume profile base list from liquid container specification.
        /// </summary>
        /// <param name="liquidContainerSpecId">The liquid container specification identifier.</param>
        /// <returns>VolumeProfileBase List.</returns>
        public IList<VolumeProfileBase> GetVolumeProfileBaseList(int liquidContainerSpecId)
        {
            // Filters on the spec id in the database, so an unknown id returns an empty list.
            return this.Session.QueryOver<VolumeProfileBase>().Where(m => m.LiquidContainerSpec.Id == liquidContainerSpecId).List();
        }

        /// <summary>
        /// Determines whether the specified PLATE ID is suitable for socket.
        /// </summary>
        /// <param name="plateId">The PLATE ID.</param>
        /// <param name="socketName">Name of the Socket.</param>
        /// <param name="instrument">The instrument.</param>
        /// <returns>
        ///   <c>true</c> if the specified Plate ID is suitable for socket; otherwise, <c>false</c>.
        /// </returns>
        public bool IsPlateSuitableForSocket(string plateId, string socketName, Common.Infrastructure.Instrument instrument)
        {
            // Uses the LINQ provider instead of QueryOver to match the id ignoring case. If no
            // plate matches the method returns false, and if more than one matches SingleOrDefault
            // throws.
            Plate plates = this.Session.Query<Plate>().Where(m => m.PlateId.ToUpperInvariant() == plateId.ToUpperInvariant()).SingleOrDefault();
            if (plates != null)
            {
                // A plate is suitable when it has a socket mapping whose socket name matches,
                // ignoring case, and whose instrument has the caller's instrument type. The same
                // socket name on another instrument type does not count.
                return plates.SocketPlateMappingList.Where(s => s.Socket.Name.ToUpperInvariant() == socketName.ToUpperInvariant() && s.Socket.Instrument.InstrumentType == (int)instrument.InstrumentType).Any();
            }

            return false;
        }

        /// <summary>
        /// Fills all tip types.
        /// </summary>
        /// <returns>all available tips .</returns>
        public IList<Tip> FillAllAvailableTipTypes()
        {
            // Returns every tip with no filter.
            return this.Session.QueryOver<Tip>().List<Tip>();
        }

        /// <summary>
        /// Determines whether the specified plateId is suitable for accessory.
        /// </summary>
        /// <param name="plateId">The plateId.</param>
        /// <param name="accessoryId">The accessory identifier.</param>
        /// <returns>
        ///   <c>true</c> if the specified plate is suitable for accessory; otherwise, <c>false</c>.
        /// </returns>
        public bool IsPlateSuitableForAccessory(string plateId, string accessoryId)
        {
            Plate plates = this.Session.Query<Plate>().Where(m => m.PlateId.ToUpperInvariant() == plateId.ToUpperInvariant()).SingleOrDefault();
            if (plates != null)
            {
                // An accessory counts when one of the plate's accessory mappings names it,
                // ignoring case. The plate id test inside repeats the lookup condition for each
                // mapping.
                return plates.AccessoryPlateMappingList.Where(m => m.Accessory.AccessoryId.ToUpperInvariant() == accessoryId.ToUpperInvariant() && m.Plate.PlateId.ToUpperInvariant() == plateId.ToUpperInvariant()).Any();
            }

            return false;
        }

        /// <summary>
        /// Determines whether the specified tipRackId is suitable for socket.
        /// </summary>
        /// <param name="tipRackId">The tipRackId .</param>
        /// <param name="socketName">Name of the Socket.</param>
        /// <returns>
        ///   <c>true</c> if the specified tipRack is suitable for socket; otherwise, <c>false</c>.
        /// </returns>
        public bool IsTipRackSuitableForSocket(string tipRackId, string socketName)
        {
            TipRack tipRacks = this.Session.Query<TipRack>().Where(m => m.TipRackId.ToUpperInvariant() == tipRackId.ToUpperInvariant()).SingleOrDefault();
            if (tipRacks != null)
            {
                // No instrument is checked here, unlike the plate socket check. Any mapping to a
                // socket with this name, ignoring case, makes the tip rack suitable.
                return tipRacks.SocketTipRackMappingList.Where(m => m.TipRack.TipRackId.ToUpperInvariant() == tipRackId.ToUpperInvariant() && m.Socket.Name.ToUpperInvariant() == socketName.ToUpperInvariant()).Any();
            }

            return false;
        }

        /// <summary>
        /// Fills the available plate for labware manager.
        /// </summary>
        /// <param name="instrumentName">Name of the instrument.</param>
        /// <returns>Labware List.</returns>
        public IList<LabwareAvailability> FillAvailablePlateForLabwareManager(string instrumentName)
        {
            // Builds one LabwareAvailability for each available plate on the instrument, as chosen
            // by FillAvailablePlate, with nested adapters and their sockets.
            IList<LabwareAvailability> list = new List<LabwareAvailability>();
            LabwareAvailability labwareAvailability = null;

            foreach (AvailablePlate availablePlate in this.FillAvailablePlate(instrumentName))
            {
                labwareAvailability = new LabwareAvailability()
                {
                    LabwareId = availablePlate.Plate.PlateId,
                    LabwareName = availablePlate.Plate.Name,
                    IsAvailable = availablePlate.IsAvailable,
                    IsCurrentlyAvailable = availablePlate.IsCurrentlyAvailable,
                    NeedsAdapter = availablePlate.Plate.NeedsAdapter
                };

                // Compatible adapters come from the plate's segment mappings, so a plate with no
                // segment mappings gets an empty adapter list.
                labwareAvailability.CompatibleAdapter.AddRange(this.FillCompatibleAdapter(availablePlate.Plate.SegmentPlateMappingList));

                list.Add(labwareAvailability);
            }

            return list;
        }

        /// <summary>
        /// Fills the compatible adapter.
        /// </summary>
        /// <param name="segmentPlateMappingList">The segment plate mapping list.</param>
        /// <returns>Adapter List.</returns>
        private IList<Common.ObjectModel.Worktable.Adapter> FillCompatibleAdapter(IList<SegmentPlateMapping> segmentPlateMappingList)
        {
            IList<Common.ObjectModel.Worktable.Adapter> list = new List<Common.ObjectModel.Worktable.Adapter>();
            Common.ObjectModel.Worktable.Adapter worktableAdapter = null;

            foreach (SegmentPlateMapping segmentPlateMapping in segmentPlateMappingList)
            {
                // Segments without an adapter are skipped. One entry is made per mapping, so an
                // adapter reached through two segments appears twice.
                if (segmentPlateMapping.Segment.Adapter != null)
                {
                    worktableAdapter = new Common.ObjectModel.Worktable.Adapter();
                    worktableAdapter.IsAvailable = segmentPlateMapping.Segment.Adapter.IsAvailable;
                    worktableAdapter.IsCurrentlyAvailable = segmentPlateMapping.Segment.Adapter.IsCurrentlyAvailable;
                    worktableAdapter.Id = segmentPlateMapping.Segment.Adapter.Id;
                    worktableAdapter.Name = segmentPlateMapping.Segment.Adapter.Name;
                    worktableAdapter.AdapterId = segmentPlateMapping.Segment.Adapter.AdapterId;
                    worktableAdapter.PartNo = segmentPlateMapping.Segment.Adapter.PartNo;
                    // Each adapter carries the sockets it can sit on, read from its own socket
                    // mappings.
                    worktableAdapter.CompatibleSockets.AddRange(this.FillCompatibleSocket(segmentPlateMapping.Segment.Adapter.SocketAdapterMappingList));
                    list.Add(worktableAdapter);
                }
            }

            return list;
        }

        /// <summary>
        /// Fills the compatible Socket.
        /// </summary>
        /// <param name="socketAdapterMappingList">The socket adapter mapping list.</param>
        /// <returns>Socket List.</returns>
        private IEnumerable<Common.ObjectModel.Worktable.Socket> FillCompatibleSocket(IList<SocketAdapterMapping> socketAdapterMappingList)
        {
            IList<Common.ObjectModel.Worktable.Socket> list = new List<Common.ObjectModel.Worktable.Socket>();
            Common.ObjectModel.Worktable.Socket woktableSocket = null;

            foreach (SocketAdapterMapping socketAdapterMapping in socketAdapterMappingList)
            {
                // Copies only the id and name of each mapped socket. An empty mapping list gives
                // an empty result.
                woktableSocket = new Common.ObjectModel.Worktable.Socket();
                woktableSocket.Id = socketAdapterMapping.Socket.Id;
                woktableSocket.Name = socketAdapterMapping.Socket.Name;
                list.Add(woktableSocket);
            }

            return list;
        }

        /// <summary>
        /// Saves the available plate for labware manager.
        /// </summary>
        /// <param name="labwareList">The labware list.</param>
        /// <returns> return saved labware list or not.</returns>
        public bool SaveAvailablePlate(IList<LabwareAvailability> labwareList)
        {
            // All changes are committed together in one transaction from a unit of work created
            // through the container. The using blocks dispose the transaction and the unit of work
            // whether or not Commit is reached.
            using (IUnitOfWork unitOfWork = this.iocContainer.Resolve<IUnitOfWorkFactory>().Create())
            {
                using (IGenericTransaction transaction = unitOfWork.StartTransaction())
                {
                    foreach (LabwareAvailability obj in labwareList)
                    {
                        // Plates are matched by exact PlateId with plain equality. Each LabwareId
                        // must name an existing plate, because the result is used without a null
                        // check.
                        Plate plate = this.Session.QueryOver<Plate>().Where(m => m.PlateId == obj.LabwareId).SingleOrDefault();

                        // A plate with zero availability rows, or with more than one, gets a new
                        // AvailablePlate row, which is saved. A plate with exactly one row keeps
                        // that row.
                        if (plate.AvailablePlateList.Count != 1)
                        {
                            AvailablePlate availablePlate = new AvailablePlate();
                            availablePlate.Plate = plate;
                            availablePlate.Plate.Id = plate.Id;
                            availablePlate.IsAvailable = obj.IsAvailable;
                            availablePlate.IsCurrentlyAvailable = obj.IsCurrentlyAvailable;
                            plate.AvailablePlateList.Add(availablePlate);
                            this.Session.SaveOrUpdate(availablePlate);
                        }

                        // Every availability row on the plate then gets the incoming flags,
                        // including any row just added.
                        foreach (AvailablePlate availablePlate in plate.AvailablePlateList)
                        {
                            availablePlate.IsAvailable = obj.IsAvailable;
                            availablePlate.IsCurrentlyAvailable = obj.IsCurrentlyAvailable;
                        }

                        this.Session.SaveOrUpdate(plate);
                    }

                    // Commits once, after all plates in the list have been processed.
                    transaction.Commit();
                }
            }

            // Returns true whenever no exception escapes. No code path returns false.
            return true;
        }

        /// <summary>
        /// Gets the suitable tiprack for tip id.
        /// </summary>
        /// <param name="tipId"> The tip id.</param>
        /// <returns>  return tip rack.</returns>
        public TipRack GetSuitableTipRackForTip(string tipId)
        {
            TipRack tipRack = null;
            // The unit of work is created only to bracket the lookup. It is not stored in a
            // variable.
            using (this.iocContainer.Resolve<IUnitOfWorkFactory>().Create())
            {
                // Takes the first tip whose id matches, ignoring case. The method then returns the
                // first tip rack linked to that tip, or null if the tip has none.
                Tip tip = this.Session.QueryOver<Tip>().WhereRestrictionOn(m => m.TipId).IsInsensitiveLike(tipId, MatchMode.Exact).List().FirstOrDefault();
                tipRack = tip.TipRackList.FirstOrDefault();
            }

            return tipRack;
        }

        /// <summary>
        /// Get Plate From DataBase.
        /// </summary>
        /// <param name="plateId"> The plate id.</param>
        /// <returns>  return Plate.</returns>
        public Plate GetPlateFromDB(string plateId)
        {
            // List().FirstOrDefault returns the first of several matches instead of throwing, and
            // null when none match.
            return this.Session.QueryOver<Plate>().WhereRestrictionOn(m => m.PlateId).IsInsensitiveLike(plateId, MatchMode.Exact).List().FirstOrDefault();
        }

        /// <summary>
        /// Get TipRack From DataBase.
        /// </summary>
        /// <param name="tipRackId">The tip rack id.</param>
        /// <returns> return TipRack.</returns>
        public TipRack GetTipRackFromDB(string tipRackId)
        {
            // Matches the tip rack id ignoring case. The first match is returned, or null when
            // there is none.
            return this.Session.QueryOver<TipRack>().WhereRestrictionOn(m => m.TipRackId).IsInsensitiveLike(tipRackId, MatchMode.Exact).List().FirstOrDefault();
        }

        /// <summary>
        /// Get _socketTipRackMappingList.
        /// </summary>
        /// <returns>socket Tip Rack Mapping List.</returns>
        public IList<SocketTipRackMapping> GetSocketTipRackMappingList()
        {
            // Returns every socket-to-tip-rack mapping with no filter.
            return this.Session.QueryOver<SocketTipRackMapping>().List();
        }

        /// <summary>
        /// Fills the Labware image.
        /// </summary>
        /// <param name="filterOption">The filter option.</param>
        /// <param name="labwareId">The labware id.</param>
        /// <returns>byte array.</returns>
        public byte[] FillLabwareImage(FilterOption filterOption, string labwareId)
        {
            // Ids are compared with plain equality. The labware and its InstrumentImage must
            // exist, because the image is read straight from the SingleOrDefault result. Any
            // FilterOption other than the three listed returns null.
            switch (filterOption)
            {
                case FilterOption.Adapter:
                    return this.Session.QueryOver<Adapter>().Where(m => m.AdapterId == labwareId).SingleOrDefault().InstrumentImage.Image;
                case FilterOption.Plate:
                    return this.Session.QueryOver<Plate>().Where(m => m.PlateId == labwareId).SingleOrDefault().InstrumentImage.Image;
                case FilterOption.Tube:
                    return this.Session.QueryOver<Tube>().Where(m => m.TubeId == labwareId).SingleOrDefault().InstrumentImage.Image;
                default:
                    return null;
            }
        }

        #endregion
        #endregion
    }
}
