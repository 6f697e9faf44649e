namespace DraviTec.CoreEngine.Service.Tests
{
    using System;
    using System.Data.SqlServerCe;
    using CommonServiceLocator;
    using DraviTec.CoreEngine.Infrastructure.Interfaces;
    using DraviTec.CoreEngine.Monitoring;
    using DraviTec.CoreEngine.ObjectModel.Calibration;
    using DraviTec.CoreEngine.ObjectModel.Worktable;
    using DraviTec.CoreEngine.PersistenceAccess.Services;
    using Microsoft.Practices.Unity;
    using NHibernate;
    using Ralsatra.ApplicationFramework.Foundation.Data;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Utility.Settings;
    using Unity;
    using InstrumentType = DraviTec.Common.Infrastructure.InstrumentType;

    /// <summary>
    /// The engine's database as its installer leaves it, written before the engine starts: the
    /// instrument the configuration names (TalriTro) calibrated under the serial number the robot
    /// simulator reports, its socket PD1, and the labware that fits it (the plates P96 and P384,
    /// the tip rack TR200).
    /// </summary>
    internal static class InstalledDatabase
    {
        /// <summary>
        /// The name the engine gives the instrument type it reads from its configuration.
        /// </summary>
        public static readonly string InstrumentName = InstrumentType.TalriTro.ToString();

        public const string SimulatorSerialNumber = "5092";

        public static void Create(string logDirectory)
        {
            using (var engine = new SqlCeEngine("Data Source=|DataDirectory|\\CoreEngine.sdf"))
            {
                engine.CreateDatabase();
            }

            using (var engine = new SqlCeEngine("Data Source=|DataDirectory|\\AuditTrail.sdf"))
            {
                engine.CreateDatabase();
            }

            GlobalApplicationSettings.LogDirectoryPath = logDirectory;
            var container = new UnityContainer();
            var logger = new EnterpriseLibraryLoggerAdapter();
            container.RegisterInstance<IRalsatraLoggerFacade>(logger);
            container.RegisterInstance<IMonitoringManager>(new MonitoringManager(container, logger));
            ServiceLocator.SetLocatorProvider(() => new UnityServiceLocator(container));
            new PersistenceInitializationService(container).Initialize();

            using (IUnitOfWork unitOfWork = container.Resolve<IUnitOfWorkFactory>().Create())
            using (IGenericTransaction transaction = unitOfWork.StartTransaction())
            {
                ISession session = container.Resolve<ISessionFactory>().GetCurrentSession();
                var instrument = new Instrument { Name = InstrumentName, InstrumentType = (int)InstrumentType.TalriTro };
                var socket = new Socket { SocketId = "PD1", Name = "PD1", SocketName = "PD1", Instrument = instrument };
                var manufacturer = new Manufacturer { Name = "Maker" };
                var spec = new LiquidContainerSpec { Capacity = 200 };
                var plate96 = new Plate { PlateId = "P96", Name = "Plate 96", Manufacturer = manufacturer, LiquidContainerSpec = spec };
                plate96.SocketPlateMappingList.Add(new SocketPlateMapping { Socket = socket, Plate = plate96 });
                var plate384 = new Plate { PlateId = "P384", Name = "Plate 384", Manufacturer = manufacturer, LiquidContainerSpec = spec };
                plate384.SocketPlateMappingList.Add(new SocketPlateMapping { Socket = socket, Plate = plate384 });
                var tip = new Tip { TipId = "TIP200", Name = "Tip 200", Capacity = 200 };
                var tipRack = new TipRack { TipRackId = "TR200", Name = "Tip rack 200", Tip = tip };
                tipRack.SocketTipRackMappingList.Add(new SocketTipRackMapping { Socket = socket, TipRack = tipRack });
                var serialNumber = new InstrumentSerialNumber
                {
                    SerialNumber = SimulatorSerialNumber,
                    Instrument = instrument,
                    PipettorHeadLastService = DateTime.Now.AddYears(-2),
                    HEPAFilterLastService = DateTime.Now,
                    VacuumFilterLastService = DateTime.Now,
                    PinchValveLastService = DateTime.Now,
                    LastConnectedInstrument = true
                };
                var calibrated = new CalibratedInstrument
                {
                    Instrument = instrument,
                    InstrumentSerialNumber = serialNumber,
                    Comment1 = SimulatorSerialNumber,
                    Comment2 = InstrumentName,
                    PipettorHeadId = "H1",
                    UpdatedOn = DateTime.Now,
                    InsertDateTime = DateTime.Now,
                    CalibrationTimeStamp = DateTime.Now
                };
                serialNumber.CalibratedInstrument = calibrated;
                foreach (object entity in new object[] { instrument, socket, manufacturer, spec, plate96, plate384, tip, tipRack, calibrated, serialNumber })
                {
                    session.Save(entity);
                }

                transaction.Commit();
            }

            container.Resolve<ISessionFactoryProxy>().Close();
            container.Dispose();
        }
    }
}
