/*
 * Seeds an EngineDatabase with labware for the persistence tests. Add saves, in one unit of work
 * and transaction, one instrument with one socket, two specs, two plates, an adapter with a
 * segment holding a tube, and a tip. AddCalibratedInstrument runs Add first. In a second
 * transaction it then saves a serial number and a calibrated instrument for the first instrument
 * found, and hands back a connected instrument that matches that record.
 */
namespace DraviTec.CoreEngine.PersistenceAccess.Tests
{
    using System;
    using DraviTec.CoreEngine.ObjectModel.Calibration;
    using DraviTec.CoreEngine.ObjectModel.Worktable;
    using NHibernate;
    using Ralsatra.ApplicationFramework.Foundation.Data;
    using ConnectedInstrument = DraviTec.Common.Infrastructure.Instrument;
    using InstrumentType = DraviTec.Common.Infrastructure.InstrumentType;

    /// <summary>
    /// The records the tests need: an N8 instrument with the socket PD1, the plate P96 and the
    /// adapter A1 (holding the tube T2) that fit it, and the plate P384 that fits nowhere.
    /// </summary>
    internal static class Labware
    {
        public static void Add(EngineDatabase database)
        {
            using (IUnitOfWork unitOfWork = database.UnitOfWork())
            using (IGenericTransaction transaction = unitOfWork.StartTransaction())
            {
                ISession session = database.SessionFactory.GetCurrentSession();
                // InstrumentType is stored as an int.
                var instrument = new Instrument { Name = "N8", InstrumentType = (int)InstrumentType.InstrumentN8 };
                var socket = new Socket { SocketId = "PD1", Name = "PD1", SocketName = "PD1", Instrument = instrument };
                var manufacturer = new Manufacturer { Name = "Maker" };
                var small = new LiquidContainerSpec { Capacity = 200 };
                var large = new LiquidContainerSpec { Capacity = 1500 };
                var plate = new Plate { PlateId = "P96", Name = "Plate 96", Manufacturer = manufacturer, LiquidContainerSpec = small };
                // This mapping to PD1 is what makes P96 fit the socket; P384 gets none.
                plate.SocketPlateMappingList.Add(new SocketPlateMapping { Socket = socket, Plate = plate });
                var otherPlate = new Plate { PlateId = "P384", Name = "Plate 384", Manufacturer = manufacturer, LiquidContainerSpec = small };
                var adapter = new Adapter { AdapterId = "A1", Name = "Adapter 1", Manufacturer = manufacturer };
                adapter.SocketAdapterMappingList.Add(new SocketAdapterMapping { Socket = socket, Adapter = adapter });
                var segment = new Segment { Index = 1, Adapter = adapter };
                adapter.SegmentList.Add(segment);
                var tube = new Tube { TubeId = "T2", Name = "Tube 2", Manufacturer = manufacturer, LiquidContainerSpec = large };
                // The tube fits through the adapter's one segment, Index 1, not through a socket
                // of its own.
                tube.SegmentTubeMappingList.Add(new SegmentTubeMapping { Segment = segment, Tube = tube });
                var tip = new Tip { TipId = "TIP200", Name = "Tip 200", Capacity = 200 };

                // Entities are saved before those that refer to them: the instrument before the
                // socket, the adapter before its segment. The mapping objects are not saved here
                // and are reachable only through the lists of plate, adapter and tube.
                foreach (object entity in new object[] { instrument, socket, manufacturer, small, large, plate, otherPlate, adapter, segment, tube, tip })
                {
                    session.Save(entity);
                }

                transaction.Commit();
            }
        }

        public static CalibratedInstrument AddCalibratedInstrument(EngineDatabase database, out ConnectedInstrument connected)
        {
            Add(database);
            using (IUnitOfWork unitOfWork = database.UnitOfWork())
            using (IGenericTransaction transaction = unitOfWork.StartTransaction())
            {
                ISession session = database.SessionFactory.GetCurrentSession();
                // The first instrument listed; on a fresh database that is the N8 saved by Add.
                Instrument instrument = session.QueryOver<Instrument>().List()[0];
                // Service dates are relative to now: the pipettor head two years back, the HEPA
                // filter a month back, the others today.
                var serialNumber = new InstrumentSerialNumber
                {
                    SerialNumber = "SN1",
                    Instrument = instrument,
                    PipettorHeadLastService = DateTime.Now.AddYears(-2),
                    HEPAFilterLastService = DateTime.Now.AddMonths(-1),
                    VacuumFilterLastService = DateTime.Now,
                    PinchValveLastService = DateTime.Now
                };
                var calibrated = new CalibratedInstrument { Instrument = instrument, InstrumentSerialNumber = serialNumber, PipettorHeadId = "H1", UpdatedOn = DateTime.Now };
                session.Save(serialNumber);
                session.Save(calibrated);
                transaction.Commit();
                // Its Id is read after the commit, and with SN1, H1 and N8 it matches the saved
                // calibrated instrument.
                connected = new ConnectedInstrument { Id = calibrated.Id, SerialNumber = "SN1", PipettorHeadId = "H1", InstrumentType = InstrumentType.InstrumentN8 };
                return calibrated;
            }
        }
    }
}
