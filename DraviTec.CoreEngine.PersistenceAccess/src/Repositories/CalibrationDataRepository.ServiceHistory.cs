/*
 * Reads and writes service-history records and instrument serial-number entries through the
 * NHibernate session, with each public method opening its own unit of work resolved from the Unity
 * container. Queries load every row of a type and filter in memory with LINQ, then map persistence
 * entities to the common ServiceHistory model or to ServiceTaskInfo. SaveAcknowledge inserts a
 * history row, resets the matching counter or last-service date when the task completed, commits,
 * and can move the instrument from maintenance back to ready. Acknowledge details combine
 * maintenance limits from RobotState with text-matching helpers that turn a stored task name into
 * a ServiceTask and its limits. A LastConnectedInstrument flag on serial-number entries is kept on
 * a single entry by UpdateLastConnectedInstrument and read back by FetchLastConnectedInstrument.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using Ralsatra.ApplicationFramework.Foundation.Data;
using Ralsatra.ApplicationFramework.NH.Persistence;
using DraviTec.CoreEngine.ObjectModel;
using DraviTec.CoreEngine.ObjectModel.Calibration;
using DraviTec.CoreEngine.Infrastructure;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel;
using System.IO;
using Unity;
using NHibernate;
using System.Threading;

namespace DraviTec.CoreEngine.PersistenceAccess.Repositories
{
    /// <summary>
    /// Encapsulates all seeding operations for calibration.
    /// </summary>
    public partial class CalibrationDataRepository : RepositoryBase<CalibrationData, int>, ICalibrationDataRepository
    {
        #region ICalibrationDataRepository Implementation

        /// <summary>
        /// Returns every history row for the instrument's serial number in the order the query
        /// lists them, not just the newest. If no serial-number entry matches, the filter compares
        /// each row's InstrumentSerialNumber with null.
        /// </summary>
        public List<Common.ObjectModel.ServiceHistory> GetLastServiceTask(Instrument connectedInstrument)
        {
            using (IUnitOfWork unitOfWork = unityContainer.Resolve<IUnitOfWorkFactory>().Create())
            {
                // List() pulls the whole table; the serial-number match is done in memory, and
                // FirstOrDefault takes the first entry when several share a number.
                var instrumentSerialNumber = Session.QueryOver<InstrumentSerialNumber>().List().Where(a => a.SerialNumber == connectedInstrument.SerialNumber).FirstOrDefault();
                var lstServiceHistory = Session.QueryOver<CoreEngine.ObjectModel.ServiceHistory>().List().Where(a => a.InstrumentSerialNumber == instrumentSerialNumber).ToList();
                return ConvertServiceHistory(lstServiceHistory);
            }
        }
        /// <summary>
        /// Maps each persistence entity to exactly one common-model entry, with the entity's Date
        /// becoming AcknowledgeDate; a null list yields an empty list instead of null.
        /// </summary>
        private List<Common.ObjectModel.ServiceHistory> ConvertServiceHistory(List<CoreEngine.ObjectModel.ServiceHistory> list)
        {
            if (list == null)
            {
                return new List<Common.ObjectModel.ServiceHistory>();
            }
            var returnList = new List<Common.ObjectModel.ServiceHistory>();
            foreach (CoreEngine.ObjectModel.ServiceHistory serviceHistory in list)
            {
                returnList.Add(new Common.ObjectModel.ServiceHistory()
                {
                    Id = serviceHistory.Id,
                    Comment = serviceHistory.Comment,
                    InstrumentSerialNumber = ConvertInstrumentCounter(serviceHistory.InstrumentSerialNumber),
                    IsCompleted = serviceHistory.IsCompleted,
                    ScheduledDueDate = serviceHistory.ScheduledDueDate,
                    Task = serviceHistory.Task,
                    OperationsSinceLastService = serviceHistory.OperationsSinceLastService,
                    AcknowledgeDate = serviceHistory.Date,
                    UserID = serviceHistory.UserID,
                });
            }
            return returnList;
        }

        /// <summary>
        /// Returns null when no history row has this id; SingleOrDefault throws
        /// InvalidOperationException if more than one does. The row is read inside the unit of
        /// work, but the result is built from its Task text after the unit of work is disposed.
        /// </summary>
        public ServiceTaskInfo GetLastServiceTaskDetails(int serviceHistoryID)
        {
            ServiceTaskInfo serviceTaskInfo = null;
            CoreEngine.ObjectModel.ServiceHistory serviceHistory = null;
            using (IUnitOfWork unitOfWork = unityContainer.Resolve<IUnitOfWorkFactory>().Create())
            {
                var getAllService = Session.QueryOver<CoreEngine.ObjectModel.ServiceHistory>().List();
                serviceHistory = getAllService.Where(i => i.Id == serviceHistoryID).SingleOrDefault();
            }
            if (serviceHistory != null)
            {
                serviceTaskInfo = new ServiceTaskInfo();
                serviceTaskInfo.Task = serviceHistory.Task;
                // ServiceTask is inferred from the stored text, and SaveAcknowledge later picks
                // its counter reset from this value, so a text matching none of the names comes
                // back as HEPAFilter.
                serviceTaskInfo.ServiceTask = GetServiceTask(serviceHistory.Task);
                serviceTaskInfo.InstrumentSerialNumber = ConvertInstrumentCounter(serviceHistory.InstrumentSerialNumber);
                serviceTaskInfo.UserId = serviceHistory.UserID;
                serviceTaskInfo.AcknowledgeDate = serviceHistory.Date;
                // AcknowledgeBy and UserId both receive the same stored UserID.
                serviceTaskInfo.AcknowledgeBy = serviceHistory.UserID;
                serviceTaskInfo.OperationsSinceLastService = serviceHistory.OperationsSinceLastService;
                serviceTaskInfo.Comment = serviceHistory.Comment;
                serviceTaskInfo.IsCompletedSuccessfully = serviceHistory.IsCompleted;
                serviceTaskInfo.ScheduledDueDate = serviceHistory.ScheduledDueDate;
                // Task is text here, so the string overload runs: it gives limits only for
                // pipettor head and pinch valve, and 0 for every other task, axes included.
                serviceTaskInfo.OperationsBetweenService = this.GetOperationBtwnService(serviceHistory.Task);
                // The period is formatted with the invariant culture and a "mths" suffix; for
                // example, a task containing "PinchValve" with a PinchValveMaxTime of 12 gives
                // "12mths", and an unmatched task gives "0mths".
                serviceTaskInfo.PeriodBetweenService = Convert.ToString(GetPeriodBtwnService(serviceHistory.Task.ToString()),CultureInfo.InvariantCulture) + "mths";
            }
            return serviceTaskInfo;
        }
        /// <summary>
        /// Writes nothing when InstrumentSerialNumber is null. AcknowledgeDate must have a value,
        /// because .Value on null throws InvalidOperationException, which the HibernateException
        /// handler does not catch.
        /// </summary>
        public void SaveAcknowledge(ServiceTaskInfo serviceTaskInfo)
        {
            if (serviceTaskInfo.InstrumentSerialNumber == null)
            {
                return;
            }
            using (IUnitOfWork unitOfWork = unityContainer.Resolve<IUnitOfWorkFactory>().Create())
            {
                using (IGenericTransaction genericTransaction = unitOfWork.StartTransaction())
                {
                    try
                    {
                        // SingleOrDefault throws if two serial-number entries share the number and
                        // yields null if none does, so the history row can be saved without an
                        // instrument link.
                        var service = new CoreEngine.ObjectModel.ServiceHistory
                                                    {
                                                        Task = serviceTaskInfo.Task,
                                                        UserID = serviceTaskInfo.UserId,
                                                        Date = serviceTaskInfo.AcknowledgeDate.Value,
                                                        IsCompleted = serviceTaskInfo.IsCompletedSuccessfully,
                                                        Comment = serviceTaskInfo.Comment,
                                                        ScheduledDueDate = serviceTaskInfo.ScheduledDueDate,
                                                        OperationsSinceLastService = serviceTaskInfo.OperationsSinceLastService,
                                                        InstrumentSerialNumber = Session.QueryOver<InstrumentSerialNumber>().List().Where(a => a.SerialNumber == serviceTaskInfo.InstrumentSerialNumber.SerialNumber.ToString()).SingleOrDefault()
                                                    };
                        Thread.Sleep(1);
                        Session.Flush();
                        // The history row is saved whether or not the task completed; counter
                        // changes below only happen for completed tasks.
                        Session.SaveOrUpdate(service);
                        // The same serial-number entry is fetched again, with FirstOrDefault this
                        // time, so that its counters can be changed within the same transaction.
                        var serialNumberCounter = Session.QueryOver<InstrumentSerialNumber>().List().Where(a => a.SerialNumber == serviceTaskInfo.InstrumentSerialNumber.SerialNumber.ToString()).FirstOrDefault();
                        if (serialNumberCounter != null && service.IsCompleted)
                        {
                            // The counter to reset is chosen from ServiceTask, not from the Task
                            // text stored in history; a task goes by each name the schedule and the
                            // application's pages give it.
                            switch (serviceTaskInfo.ServiceTask)
                            {
                                // Filter tasks have no operation counter, so only the last-service
                                // time, in local time, is stamped.
                                case ServiceTask.HEPAFilter:
                                case ServiceTask.HepaFilterChange:
                                case ServiceTask.HEPAFilterReplacement:
                                    serialNumberCounter.HEPAFilterLastService = DateTime.Now;
                                    break;

                                // Usage-counted parts get both a new last-service time and a
                                // counter reset to zero.
                                case ServiceTask.PinchValve:
                                case ServiceTask.PinchValveService:
                                    serialNumberCounter.PinchValveLastService = DateTime.Now;
                                    serialNumberCounter.PinchValveCounter = 0;
                                    break;

                                case ServiceTask.PipettorHead:
                                case ServiceTask.PipettorHeadService:
                                    serialNumberCounter.PipettorHeadLastService = DateTime.Now;
                                    serialNumberCounter.PCounter = 0;
                                    break;

                                case ServiceTask.VacuumFilter:
                                case ServiceTask.VacuumFilterChange:
                                case ServiceTask.ReplaceVacuumFilter:
                                    serialNumberCounter.VacuumFilterLastService = DateTime.Now;
                                    break;

                                // Axis tasks reset only their operation counter; no last-service
                                // date is recorded for them.
                                case ServiceTask.X:
                                case ServiceTask.XAxis:
                                    serialNumberCounter.XCounter = 0;
                                    break;

                                case ServiceTask.Y:
                                case ServiceTask.YAxis:
                                    serialNumberCounter.YCounter = 0;
                                    break;

                                case ServiceTask.Z:
                                case ServiceTask.ZAxis:
                                    serialNumberCounter.ZCounter = 0;
                                    break;

                            }
                            Thread.Sleep(1);
                            Session.Flush();
                            Session.SaveOrUpdate(serialNumberCounter);

                        }
                        // The state change happens after the commit. It happens only when the
                        // instrument is in Maintanence and InventoryManager reports no task still
                        // due for the monitored instrument.
                        genericTransaction.Commit();
                        if (RobotState.MonitoringManager.Instrument.InstrumentState == InstrumentState.Maintanence && !RobotState.InventoryManager.IsAnyTaskDue(RobotState.MonitoringManager.Instrument))
                        {
                            RobotState.MonitoringManager.SetAndReportInstrumentState(InstrumentState.Ready);
                        }
                    }
                    catch (HibernateException)
                    {
                        // Only HibernateException triggers the explicit rollback; the bare throw
                        // rethrows it with its original stack trace.
                        genericTransaction.Rollback();

                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the info live from settings and current counters rather than from history.
        /// AcknowledgeDate stays null, so a caller must set it before passing the object to
        /// SaveAcknowledge.
        /// </summary>
        public ServiceTaskInfo GetAcknowledgeDetails(Instrument connectedInstrument, ServiceTask task)
        {
            ServiceTaskInfo serviceTaskInfo = new ServiceTaskInfo();

            serviceTaskInfo.Task = GetTaskName(task);
            serviceTaskInfo.InstrumentSerialNumber = ConvertInstrumentCounter(FetchInstrumentCounter(connectedInstrument));
            // This uses the enum overload, which knows only the four base tasks; aliases such as
            // PinchValveService and the axis tasks give "0mths".
            serviceTaskInfo.PeriodBetweenService = Convert.ToString(GetPeriodBtwnService(task), CultureInfo.InvariantCulture) + "mths";
            serviceTaskInfo.OperationsSinceLastService = GetServiceCounter(task, connectedInstrument);
            // The enum overload also returns axis limits for X, Y and Z, and 0 for the filter
            // tasks and for every alias name.
            serviceTaskInfo.OperationsBetweenService = this.GetOperationBtwnService(task);
            serviceTaskInfo.AcknowledgeDate = null;
            serviceTaskInfo.ScheduledDueDate = GetNextService(task, connectedInstrument);
            serviceTaskInfo.ServiceTask = task;
            // The ids by which the run report finds the pipettor head, pinch valve, vacuum filter
            // and HEPA filter tasks.
            serviceTaskInfo.Id = task == ServiceTask.PipettorHead ? 7003 : task == ServiceTask.PinchValve ? 7017 : task == ServiceTask.VacuumFilter ? 7015 : task == ServiceTask.HEPAFilter ? 7025 : 0;
            serviceTaskInfo.Status = GetStatus(task, connectedInstrument);
            serviceTaskInfo.ServiceTaskStatus = GetTaskState(task, connectedInstrument);
            return serviceTaskInfo;
        }

        /// <summary>
        /// Each value from Enum.GetValues except X, Y and Z becomes its own entry, so alias names
        /// such as HepaFilterChange or XAxis each appear separately.
        /// </summary>
        public List<ServiceTaskInfo> GetListOfAcknowledgeDetails(Instrument connectedInstrument)
        {
            List<ServiceTaskInfo> listServiceTasks = new List<ServiceTaskInfo>();
            foreach (ServiceTask task in Enum.GetValues(typeof(ServiceTask)))
            {
                if (task != ServiceTask.X && task != ServiceTask.Y && task != ServiceTask.Z)
                {
                    listServiceTasks.Add(GetAcknowledgeDetails(connectedInstrument, task));
                }
            }
            return listServiceTasks;
        }

        public void UpdateLastConnectedInstrument(Instrument connectedInstrument)
        {
            using (IUnitOfWork unitOfWork = unityContainer.Resolve<IUnitOfWorkFactory>().Create())
            {
                var lstinstrumentSerialNumber = Session.QueryOver<InstrumentSerialNumber>().List();
                // ToList fixes the set of flagged entries before any of them is changed.
                var listOfSerialNumbers = lstinstrumentSerialNumber.Where(a => a.LastConnectedInstrument == true).ToList();
                // Clearing the old flags and setting the new one share one transaction, so either
                // all of them commit or none do.
                using (IGenericTransaction transaction = unitOfWork.StartTransaction())
                {
                    foreach (var serialNumberEntry in listOfSerialNumbers)
                    {
                        serialNumberEntry.LastConnectedInstrument = false;
                        Session.SaveOrUpdate(serialNumberEntry);
                    }
                    try
                    {
                        // The connected serial number must already have an entry. Otherwise
                        // serialNumberEntry is null and the next line throws
                        // NullReferenceException, which the HibernateException handler does not
                        // roll back.
                        var serialNumberEntry = lstinstrumentSerialNumber.Where(a => a.SerialNumber == connectedInstrument.SerialNumber).FirstOrDefault();
                        serialNumberEntry.LastConnectedInstrument = true;
                        Session.SaveOrUpdate(serialNumberEntry);
                        transaction.Commit();
                    }
                    catch (HibernateException)
                    {
                        transaction.Rollback();
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when no entry is flagged. SingleOrDefault throws if more than one is
        /// flagged, which UpdateLastConnectedInstrument prevents by clearing every flag before it
        /// sets one.
        /// </summary>
        public Instrument FetchLastConnectedInstrument()
        {
            InstrumentSerialNumber serialNumberEntry = null;

            using (IUnitOfWork unitOfWork = unityContainer.Resolve<IUnitOfWorkFactory>().Create())
            {
                var lstinstrumentSerialNumber = Session.QueryOver<InstrumentSerialNumber>().List();
                serialNumberEntry = lstinstrumentSerialNumber.Where(i => i.LastConnectedInstrument).SingleOrDefault();
            }
            if (serialNumberEntry != null)
            {
                // The result is a new Instrument with Id 0, holding only the type, serial number
                // and name copied from the stored entry.
                return new Instrument() {Id = 0,InstrumentType = (Common.Infrastructure.InstrumentType)serialNumberEntry.Instrument.InstrumentType, SerialNumber = serialNumberEntry.SerialNumber,Name = serialNumberEntry.Instrument.Name};
            }
            return null;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Maps only the four base tasks to their maximum time; aliases and axis tasks fall through
        /// and return 0.
        /// </summary>
        private int GetPeriodBtwnService(ServiceTask serviceTask)
        {
            int serviceTime = 0;
            switch (serviceTask)
            {
                case ServiceTask.PipettorHead:
                    serviceTime = RobotState.GetMaintenanceSetting.PipettorHeadMaxTime;
                    break;

                case ServiceTask.PinchValve:
                    serviceTime = RobotState.GetMaintenanceSetting.PinchValveMaxTime;
                    break;

                case ServiceTask.HEPAFilter:
                    serviceTime = RobotState.GetMaintenanceSetting.HEPAFilterMaxTime;
                    break;

                case ServiceTask.VacuumFilter:
                    serviceTime = RobotState.GetMaintenanceSetting.VacuumFilterMaxTime;
                    break;
            }
            return serviceTime;
        }

        /// <summary>
        /// The checks are case-sensitive substring matches tried in this order, so
        /// "ReplaceVacuumFilter" gets VacuumFilterMaxTime while "HepaFilterChange" matches nothing
        /// and gets 0. A null task throws.
        /// </summary>
        private int GetPeriodBtwnService(string task)
        {
            int serviceTime = 0;
            if (task.Contains("PipettorHead"))
            {
                serviceTime = RobotState.GetMaintenanceSetting.PipettorHeadMaxTime;
            }
            else if (task.Contains("PinchValve"))
            {
                serviceTime = RobotState.GetMaintenanceSetting.PinchValveMaxTime;
            }
            else if (task.Contains("HEPAFilter"))
            {
                serviceTime = RobotState.GetMaintenanceSetting.HEPAFilterMaxTime;
            }
            else if (task.Contains("VacuumFilter"))
            {
                serviceTime = RobotState.GetMaintenanceSetting.VacuumFilterMaxTime;
            }
            return serviceTime;
        }

        /// <summary>
        /// The same ordered, case-sensitive substring tests as above, but anything unmatched
        /// defaults to HEPAFilter; for example, "XAxis" becomes HEPAFilter and
        /// "ReplaceVacuumFilter" becomes VacuumFilter.
        /// </summary>
        private ServiceTask GetServiceTask(string task)
        {
            if (task.Contains("PipettorHead"))
            {
                return ServiceTask.PipettorHead;
            }

            if (task.Contains("PinchValve"))
            {
                return ServiceTask.PinchValve;
            }

            if (task.Contains("HEPAFilter"))
            {
                return ServiceTask.HEPAFilter;
            }

            if (task.Contains("VacuumFilter"))
            {
                return ServiceTask.VacuumFilter;
            }
            return ServiceTask.HEPAFilter;
        }

        /// <summary>
        /// Only pipettor head and pinch valve have usage limits; the filter branches set 0
        /// explicitly, and unmatched text, axes included, also returns 0.
        /// </summary>
        private int GetOperationBtwnService(string task)
        {
            int serviceTime = 0;
            if (task.Contains("PipettorHead"))
            {
                serviceTime = RobotState.GetMaintenanceSetting.PipettorHeadUsageLimit;
            }
            else if (task.Contains("PinchValve"))
            {
                serviceTime = RobotState.GetMaintenanceSetting.PinchValveUsageLimit;
            }
            else if (task.Contains("HEPAFilter"))
            {
                serviceTime = 0;
            }
            else if (task.Contains("VacuumFilter"))
            {
                serviceTime = 0;
            }
            return serviceTime;
        }

        /// <summary>
        /// Unlike the string overload, X, Y and Z map to their axis usage limits. The alias names
        /// (XAxis, PipettorHeadService, and so on) and the filter tasks return 0.
        /// </summary>
        private int GetOperationBtwnService(ServiceTask serviceTask)
        {
            int serviceTime = 0;
            switch (serviceTask)
            {
                case ServiceTask.PipettorHead:
                    serviceTime = RobotState.GetMaintenanceSetting.PipettorHeadUsageLimit;
                    break;

                case ServiceTask.PinchValve:
                    serviceTime = RobotState.GetMaintenanceSetting.PinchValveUsageLimit;
                    break;
                case ServiceTask.X:
                    serviceTime = RobotState.GetMaintenanceSetting.XAxisUsageLimit;
                    break;
                case ServiceTask.Y:
                    serviceTime = RobotState.GetMaintenanceSetting.YAxisUsageLimit;
                    break;
                case ServiceTask.Z:
                    serviceTime = RobotState.GetMaintenanceSetting.ZAxisUsageLimit;
                    break;
            }
            return serviceTime;
        }
        #endregion
    }
}
