/*
 * Exercises the persistence layer against a database that EngineDatabase builds for each test and
 * that the test disposes at the end of its using block. Reads and writes happen inside
 * database.UnitOfWork scopes, and commits go through transactions started from that unit of work.
 * Results are then read back in a second unit of work, so the assertions see what a later scope
 * finds rather than objects the first session still holds. The repositories are built directly
 * from the session factory, except in one test that resolves them through PersistenceAccessModule.
 * Where the calibration repository needs service and counter data, the test sets static RobotState
 * values first.
 */
namespace DraviTec.CoreEngine.PersistenceAccess.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DraviTec.Common.ObjectModel.Labware;
    using DraviTec.CoreEngine.Infrastructure.Interfaces;
    using DraviTec.CoreEngine.ObjectModel.Calibration;
    using DraviTec.CoreEngine.ObjectModel.Execution;
    using DraviTec.CoreEngine.ObjectModel.Worktable;
    using DraviTec.CoreEngine.PersistenceAccess.Repositories;
    using DraviTec.CoreEngine.PersistenceAccess.Services;
    using Microsoft.Practices.Unity.InterceptionExtension;
    using NHibernate;
    using Ralsatra.ApplicationFramework.Foundation.Data;
    using Unity;
    using Xunit;
    using ConnectedInstrument = DraviTec.Common.Infrastructure.Instrument;
    using InstrumentType = DraviTec.Common.Infrastructure.InstrumentType;

    public class PersistenceTests
    {
        [Fact]
        public void InitializeCreatesTheSchemaInANewDatabaseAndRegistersTheSessionFactory()
        {
            using (var database = new EngineDatabase())
            {
                // The session factory is registered as a SessionFactoryProxy, and the next line
                // shows that one instance answers both ISessionFactory and ISessionFactoryProxy.
                Assert.IsType<SessionFactoryProxy>(database.Container.Resolve<ISessionFactory>());
                Assert.Same(database.Container.Resolve<ISessionFactory>(), database.Container.Resolve<ISessionFactoryProxy>());
                using (database.UnitOfWork())
                {
                    ISession session = database.SessionFactory.GetCurrentSession();
                    // Queries one row of every mapped entity. If any table is missing or does not
                    // match its mapping, the query throws, so this loop shows that the schema was
                    // created.
                    foreach (string entityName in database.SessionFactory.GetAllClassMetadata().Keys)
                    {
                        session.CreateCriteria(entityName).SetMaxResults(1).List();
                    }
                }

                // The audit trail has a connection string of its own; another name is the file of that name beside the main database.
                Assert.Contains("AuditTrail.sdf", database.Service.GetConnectionStringFor(Constants.General.AuditTrail));
                // An empty name gives the main LabwareLibrary.sdf, while any other name gets a
                // |DataDirectory| path, as the next line shows for Other.sdf.
                Assert.Contains("LabwareLibrary.sdf", database.Service.GetConnectionStringFor(string.Empty));
                Assert.Contains("|DataDirectory|\\Other.sdf", database.Service.GetConnectionStringFor("Other.sdf"));
                // The name is given in mixed case, so this expects the production-name check to
                // ignore case.
                Assert.True(database.Service.IsProductionDatabaseName("labwarelibrary.SDF"));
            }
        }

        [Fact]
        public void ModuleRegistersTheRepositories()
        {
            using (var database = new EngineDatabase())
            {
                // The Interception extension is added to the container before the module's
                // Initialize registers its types.
                database.Container.AddNewExtension<Interception>();
                new PersistenceAccessModule(database.Container).Initialize();

                Assert.NotNull(database.Container.Resolve<IPlateRepository>());
                Assert.NotNull(database.Container.Resolve<ITubeRepository>());
                Assert.NotNull(database.Container.Resolve<IAdapterRepository>());
                Assert.NotNull(database.Container.Resolve<ICalibrationDataRepository>());
                Assert.NotNull(database.Container.Resolve<IMethodExecutionRepository>());
                // The audit trail proxy is registered by the same module call as the five
                // repositories.
                Assert.NotNull(database.Container.Resolve<IAuditTrailProxy>());
            }
        }

        [Fact]
        public void LabwareRepositoriesFilterForTheLabwareManagerAndSaveAvailability()
        {
            using (var database = new EngineDatabase())
            {
                // The assertions below expect the seeded data to hold plate P96, tube T2 and
                // adapter A1 for instrument N8.
                Labware.Add(database);
                var plates = new PlateRepository(database.SessionFactory);
                var tubes = new TubeRepository(database.SessionFactory);
                var adapters = new AdapterRepository(database.SessionFactory);
                // The filter gives the instrument as lower-case "n8", while later calls pass "N8".
                // Both are expected to find the same labware.
                var filter = new LabwareManagerFilterOption { Name = string.Empty, InstrumentName = "n8", SocketName = "PD1", CategoryId = -1, ManufacturerId = -1, TubeSize = TubeSize.AllMlt };

                using (database.UnitOfWork())
                {
                    Assert.Equal(new[] { "P96" }, plates.FillPlateForLabwareManager(filter).Select(p => p.PlateId));
                    Assert.Equal(new[] { "A1" }, adapters.FillAdapterForLabwareManager(filter).Select(a => a.AdapterId));
                    // Nothing has been saved as available yet, so the list of available plates
                    // starts empty.
                    Assert.Empty(plates.FillAvailablePlateForLabwareManager("N8"));

                    var available = new LabwareAvailability { LabwareId = "P96", IsAvailable = true, IsCurrentlyAvailable = true };
                    // Each save returns true. The three records are written in this unit of work
                    // and read back in the next one.
                    Assert.True(plates.SaveAvailablePlate(new List<LabwareAvailability> { available }));
                    Assert.True(tubes.SaveAvailableTube(new List<LabwareAvailability> { new LabwareAvailability { LabwareId = "T2", IsAvailable = true, IsCurrentlyAvailable = true } }));
                    // Adapter A1 is stored as available but not currently available. The browser
                    // query below depends on this.
                    Assert.True(adapters.SaveAvailableAdapter(new List<LabwareAvailability> { new LabwareAvailability { LabwareId = "A1", IsAvailable = true, IsCurrentlyAvailable = false } }));
                }

                using (database.UnitOfWork())
                {
                    // Single() fails unless exactly one available plate was stored for N8, namely
                    // the P96 saved above.
                    LabwareAvailability plate = plates.FillAvailablePlateForLabwareManager("N8").Single();
                    Assert.Equal("P96", plate.LabwareId);
                    Assert.True(plate.IsCurrentlyAvailable);
                    Assert.Equal(new[] { "T2" }, tubes.FillAvailableTubeForLabwareManager("N8").Select(t => t.LabwareId));

                    // Only tubes whose adapter is currently available count as currently available.
                    var browser = new LabwareBrowserFilterOption { Name = string.Empty, InstrumentName = "N8", LabwareTypeId = -1, ManufacturerId = -1, CurrentlyAvailableLabwareOnly = true };
                    Assert.Empty(tubes.FillTubeForLabwareBrowser(browser));
                    // Changing to the advanced filter for merely available labware with
                    // TubeSize.All brings T2 back, because it was saved with IsAvailable true.
                    browser.CurrentlyAvailableLabwareOnly = false;
                    browser.AvailableLabwareOnly = true;
                    browser.IsAdvanceOption = true;
                    browser.TubeSize = TubeSize.All;
                    Assert.Equal(new[] { "T2" }, tubes.FillTubeForLabwareBrowser(browser).Select(t => t.TubeId));
                }
            }
        }

        [Fact]
        public void CalibrationDataRepositoryKeepsTheTenNewestCalibrationsAndChecksStatus()
        {
            using (var database = new EngineDatabase())
            {
                ConnectedInstrument connected;
                // Seeds a calibrated instrument and returns the connected-instrument view the
                // repository methods take.
                CalibratedInstrument calibrated = Labware.AddCalibratedInstrument(database, out connected);
                var repository = new CalibrationDataRepository(database.SessionFactory);

                using (IUnitOfWork unitOfWork = database.UnitOfWork())
                {
                    ISession session = database.SessionFactory.GetCurrentSession();
                    Socket socket = session.QueryOver<Socket>().List().Single();
                    Tip tip = session.QueryOver<Tip>().List().Single();
                    // Before any calibration is saved, both status checks report false. The socket
                    // name is passed as "pd1", while the saved data uses "PD1".
                    Assert.False(repository.TipOffsetCalibrationStatus(connected));
                    Assert.False(repository.SocketCalibrationStatus(connected, "pd1"));

                    // Eleven calibrations, i = 0 to 10, each dated i − 20 minutes from now. The
                    // one with i = 0 (PosX 0, 20 minutes ago) is the oldest.
                    for (int i = 0; i < 11; i++)
                    {
                        // Each save is committed on its own, so the repository works on the rows
                        // of earlier iterations.
                        using (IGenericTransaction transaction = unitOfWork.StartTransaction())
                        {
                            repository.SaveOrUpdateSocketXYCalibration(new SocketXYCalibration { CalibratedInstrument = calibrated, Socket = socket, SocketName = "PD1", PosX = i, UpdatedOn = DateTime.Now.AddMinutes(i - 20), CalibrationDate = DateTime.Now.AddMinutes(i - 20) });
                            repository.SaveOrUpdateTipOffset(new TipOffset { CalibratedInstrument = calibrated, Tip = tip, OffsetValue = i, UpdatedOn = DateTime.Now.AddMinutes(i - 20), CalibrationTimeStamp = DateTime.Now.AddMinutes(i - 20) });
                            transaction.Commit();
                        }
                    }
                }

                using (database.UnitOfWork())
                {
                    IList<SocketXYCalibration> socketCalibrations = repository.GetSocketXYCalibration(calibrated.Id, "PD1");
                    // Of the eleven saved, ten remain. PosX 0, the oldest, is gone and PosX 10,
                    // the newest, is kept.
                    Assert.Equal(10, socketCalibrations.Count);
                    Assert.DoesNotContain(socketCalibrations, c => c.PosX == 0);
                    Assert.Contains(socketCalibrations, c => c.PosX == 10);
                    // Tip offsets are trimmed to ten in the same way as the socket calibrations.
                    Assert.Equal(10, repository.GetTipOffset(connected, 200).Count);
                    Assert.True(repository.TipOffsetCalibrationStatus(connected));
                    Assert.True(repository.SocketCalibrationStatus(connected, "pd1"));
                }
            }
        }

        [Fact]
        public void CalibratingASocketKeepsTheTenCalibrationsOfAnother()
        {
            using (var database = new EngineDatabase())
            {
                ConnectedInstrument connected;
                CalibratedInstrument calibrated = Labware.AddCalibratedInstrument(database, out connected);
                var repository = new CalibrationDataRepository(database.SessionFactory);

                using (IUnitOfWork unitOfWork = database.UnitOfWork())
                {
                    ISession session = database.SessionFactory.GetCurrentSession();
                    Socket socket = session.QueryOver<Socket>().List().Single();
                    // A second socket on the same instrument, committed before any calibration
                    // refers to it.
                    var other = new Socket { SocketId = "PD2", Name = "PD2", SocketName = "PD2", Instrument = socket.Instrument };
                    using (IGenericTransaction transaction = unitOfWork.StartTransaction())
                    {
                        session.Save(other);
                        transaction.Commit();
                    }

                    // Ten calibrations of PD1, then the first of PD2.
                    for (int i = 0; i < 11; i++)
                    {
                        using (IGenericTransaction transaction = unitOfWork.StartTransaction())
                        {
                            // For i < 10 the calibration goes to PD1, and at i = 10 it goes to
                            // PD2. PD1 reaches ten calibrations before PD2 gets its first.
                            repository.SaveOrUpdateSocketXYCalibration(new SocketXYCalibration { CalibratedInstrument = calibrated, Socket = i < 10 ? socket : other, SocketName = i < 10 ? "PD1" : "PD2", PosX = i, UpdatedOn = DateTime.Now.AddMinutes(i - 20), CalibrationDate = DateTime.Now.AddMinutes(i - 20) });
                            transaction.Commit();
                        }
                    }
                }

                using (database.UnitOfWork())
                {
                    // The first PD2 calibration leaves PD1 at ten, so keeping ten is counted per
                    // socket.
                    Assert.Equal(10, repository.GetSocketXYCalibration(calibrated.Id, "PD1").Count);
                    Assert.Single(repository.GetSocketXYCalibration(calibrated.Id, "PD2"));
                }
            }
        }

        [Fact]
        public void UpdatingThePlateXYCalibrationsOfAPipettorHeadReturnsTheCalibratedInstrumentId()
        {
            using (var database = new EngineDatabase())
            {
                ConnectedInstrument connected;
                CalibratedInstrument calibrated = Labware.AddCalibratedInstrument(database, out connected);
                var repository = new CalibrationDataRepository(database.SessionFactory);

                using (IUnitOfWork unitOfWork = database.UnitOfWork())
                {
                    using (IGenericTransaction transaction = unitOfWork.StartTransaction())
                    {
                        // The value is committed before the repository call, so that call reads
                        // the stored row.
                        calibrated.UserId = connected.used_instrument_type;
                        database.SessionFactory.GetCurrentSession().Update(calibrated);
                        transaction.Commit();
                    }

                    // The result is expected to be the Id of the calibrated instrument seeded
                    // above.
                    Assert.Equal(calibrated.Id, repository.UpdatePlateXYCalibrationPipettorheads(connected, "PD1"));
                }
            }
        }

        [Fact]
        public void CalibrationDataRepositorySchedulesServiceTasksAndKeepsTheCounters()
        {
            var monitoredInstrument = new ConnectedInstrument { SerialNumber = "SN1", InstrumentType = InstrumentType.InstrumentN8 };
            // The dictionary is keyed by the method name of the Instrument property's getter, the
            // form NullProxy.Create takes, so that property returns monitoredInstrument with
            // serial SN1.
            using (var database = new EngineDatabase(new Dictionary<string, object> { { "get_Instrument", monitoredInstrument } }))
            {
                ConnectedInstrument connected;
                Labware.AddCalibratedInstrument(database, out connected);
                var repository = new CalibrationDataRepository(database.SessionFactory);
                // RobotState is static. These settings stay in place after this test and are read
                // by the repository's service-task checks.
                Infrastructure.RobotState.IsSimulation = false;
                // Limits used below: a 12-month period for the pipettor head and HEPA filter, 100
                // pipettor cycles and 1000 X-axis cycles.
                Infrastructure.RobotState.GetMaintenanceSetting = new Common.ObjectModel.MaintenanceSetting { PipettorHeadMaxTime = 12, PipettorHeadUsageLimit = 100, HEPAFilterMaxTime = 12, XAxisUsageLimit = 1000 };
                Infrastructure.RobotState.InstrumentSerialNumber = new InstrumentSerialNumber();

                // The counters are kept by serial number.
                repository.SaveAllAxisCountersToDB(new InstrumentSerialNumber { SerialNumber = "SN1", XCounter = 1500, PCounter = 7 });
                using (database.UnitOfWork())
                {
                    InstrumentSerialNumber counters = repository.FetchInstrumentCounter(connected);
                    // The counters stored for SN1 are read back through the connected instrument.
                    Assert.Equal(1500, counters.XCounter);
                    Assert.Equal(7, counters.PCounter);
                }

                // The pipettor head was serviced two years ago with a twelve-month period; the
                // HEPA filter last month.
                Assert.Equal(Common.ObjectModel.TaskState.DaysOverdue, repository.GetTaskState(Common.ObjectModel.ServiceTask.PipettorHeadService, connected));
                Assert.Equal(Common.ObjectModel.TaskState.Ok, repository.GetTaskState(Common.ObjectModel.ServiceTask.HepaFilterChange, connected));
                // XCounter 1500 is over the XAxisUsageLimit of 1000, so the X axis is overdue by
                // cycles.
                Assert.Equal(Common.ObjectModel.TaskState.CyclesOverdue, repository.GetTaskState(Common.ObjectModel.ServiceTask.XAxis, connected));
                // At least two tasks are overdue, so some task is due.
                Assert.True(repository.IsAnyTaskDue(connected));

                repository.ResetUsageCount(Common.Infrastructure.RobotAxis.XAxis);
                // Resetting clears only the X counter. The pipettor counter keeps the 7 saved
                // above.
                Assert.Equal(0, repository.GetUsageCount(Common.Infrastructure.RobotAxis.XAxis));
                Assert.Equal(7, repository.GetUsageCount(Common.Infrastructure.RobotAxis.PipettorAxis));
            }
        }

        [Fact]
        public void MethodExecutionRepositoryKeepsTheFloatingAverageOverItsDataSets()
        {
            using (var database = new EngineDatabase())
            {
                var connected = new ConnectedInstrument { SerialNumber = "SN1", InstrumentType = InstrumentType.InstrumentN8 };
                using (IUnitOfWork unitOfWork = database.UnitOfWork())
                using (IGenericTransaction transaction = unitOfWork.StartTransaction())
                {
                    ISession session = database.SessionFactory.GetCurrentSession();
                    var instrument = new Instrument { Name = "InstrumentN8", InstrumentType = (int)InstrumentType.InstrumentN8 };
                    session.Save(instrument);
                    // NumberOfDataSets = 3 caps the number of stored durations for Aspirate on
                    // this instrument.
                    session.Save(new ExecutionDurationMethods { MethodName = "Aspirate", NumberOfDataSets = 3, Instrument = instrument });
                    transaction.Commit();
                }

                var repository = new MethodExecutionRepository(database.SessionFactory);
                foreach (double duration in new[] { 10d, 20d, 30d })
                {
                    repository.AddDuration("Aspirate", duration, connected);
                    // Spaces the additions apart in time, so the oldest record is distinct when
                    // the fourth one overwrites a record.
                    System.Threading.Thread.Sleep(20);
                }

                // A new repository instance is used, so the average is read from stored data: (10
                // + 20 + 30) / 3 = 20.
                Assert.Equal(20d, new MethodExecutionRepository(database.SessionFactory).MethodFloatingAverage(connected)["Aspirate"]);

                // With all data sets taken, the oldest record is overwritten.
                repository.AddDuration("Aspirate", 40d, connected);
                using (database.UnitOfWork())
                {
                    IList<ExecutionDuration> durations = database.SessionFactory.GetCurrentSession().QueryOver<ExecutionDuration>().List();
                    // With three data sets already stored, adding 40 replaces the oldest value,
                    // 10, which leaves 20, 30 and 40.
                    Assert.Equal(new[] { 20d, 30d, 40d }, durations.Select(d => d.Duration).OrderBy(d => d));
                }
            }
        }
    }
}
