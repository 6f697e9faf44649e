/*
 * Works out maintenance status for an instrument, using the service dates and usage counters
 * stored on its InstrumentSerialNumber row and the limits in RobotState.GetMaintenanceSetting.
 * GetLastService and GetServiceCounter read the row; GetNextService adds a month interval to the
 * last date. GetTaskState combines that due date and the counter into a TaskState. IsAnyTaskDue,
 * GetTaskDue and GetScheduleServiceTask run the same per-task checks in the same order, and
 * FormScheduleServiceTask turns a task into a display entry. GetUsageCount and ResetUsageCount
 * work on the instrument held by IMonitoringManager rather than a parameter, and the reset also
 * clears the copy cached in RobotState.
 */
#define CODE_ANALYSIS
namespace DraviTec.CoreEngine.PersistenceAccess.Repositories
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Unity;
    using NHibernate.Linq;
    using Ralsatra.ApplicationFramework.Foundation.Data;
    using Ralsatra.ApplicationFramework.NH.Persistence;
    using DraviTec.CoreEngine.Infrastructure;
    using DraviTec.CoreEngine.Infrastructure.Interfaces;
    using DraviTec.CoreEngine.ObjectModel.Calibration;
    using DraviTec.Common.ObjectModel;
    using DraviTec.Common.Infrastructure;

    /// <summary>
    /// Calibration data.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "TM : Required")]
    public partial class CalibrationDataRepository : RepositoryBase<CalibrationData, int>, ICalibrationDataRepository
    {

        /// <summary>
        /// Get Last Service by serviceTask
        /// </summary>
        /// <param name="serviceTask">Service Task</param>
        /// <param name="connectedInstrument">Instrument</param>
        /// <returns>Last Service date</returns>
        public DateTime? GetLastService(ServiceTask serviceTask, Instrument connectedInstrument)
        {
            // Stays null when no row matches the instrument, or when the task has no date column,
            // such as the axis tasks.
            DateTime? lastService = null;
            // The unit of work is disposed when the block ends, but the query itself runs through
            // this repository's Session.
            using (var unitOfWorkFactory = unityContainer.Resolve<IUnitOfWorkFactory>().Create())
            {
            // ToList loads every InstrumentSerialNumber row into memory before filtering by serial
            // number and numeric instrument type; if several rows match, the first one returned is
            // used.
            InstrumentSerialNumber instrumentSerialNumber = Session.Query<InstrumentSerialNumber>().ToList().Where(m => m.SerialNumber.Equals
                (connectedInstrument.SerialNumber) && m.Instrument.InstrumentType == (int)connectedInstrument.InstrumentType).FirstOrDefault();
            if (instrumentSerialNumber != null)
            {
                // Only the four pipettor, pinch valve and filter tasks map to stored dates; every
                // other task falls through with null.
                switch (serviceTask)
                {
                    case ServiceTask.PipettorHeadService:
                        lastService = instrumentSerialNumber.PipettorHeadLastService;
                        break;
                    case ServiceTask.PinchValveService:
                        lastService = instrumentSerialNumber.PinchValveLastService;
                        break;
                    case ServiceTask.HepaFilterChange:
                        lastService = instrumentSerialNumber.HEPAFilterLastService;
                        break;
                    case ServiceTask.VacuumFilterChange:
                        lastService = instrumentSerialNumber.VacuumFilterLastService;
                        break;
                        default:
                        break;
                }
            }
                
                }

            return lastService;
        }

        /// <summary>
        /// Get Next Service by serviceTask
        /// </summary>
        /// <param name="serviceTask">Service Task</param>
        /// <param name="connectedInstrument">Instrument</param>
        /// <returns>Next Service date</returns>
        public DateTime? GetNextService(ServiceTask serviceTask, Instrument connectedInstrument)
        {
            DateTime? nextService;
            // Now is only a starting value: each path below overwrites it, so the method never
            // returns null.
            nextService = DateTime.Now;

            // Each call repeats the database lookup in GetLastService, and GetTaskState calls this
            // method up to three times for one task.
            DateTime? lastSerivce = this.GetLastService(serviceTask, connectedInstrument);
            if (lastSerivce != null)
            {
                switch (serviceTask)
                {
                    case ServiceTask.PipettorHeadService:
                        // AddMonths keeps the day of the month and clamps to the month's end, so a
                        // last service on the 31st plus a max time of 1 lands on the 30th of a
                        // 30-day month.
                        nextService = lastSerivce.Value.AddMonths(
                            RobotState.GetMaintenanceSetting.PipettorHeadMaxTime);
                        break;
                    case ServiceTask.PinchValveService:
                        nextService = lastSerivce.Value.AddMonths(
                            RobotState.GetMaintenanceSetting.PinchValveMaxTime);
                        break;
                    case ServiceTask.HepaFilterChange:
                        nextService = lastSerivce.Value.AddMonths(
                            RobotState.GetMaintenanceSetting.HEPAFilterMaxTime);
                        break;
                    case ServiceTask.VacuumFilterChange:
                        nextService = lastSerivce.Value.AddMonths(
                            RobotState.GetMaintenanceSetting.VacuumFilterMaxTime);
                        break;
                    default:
                        nextService = DateTime.Now;
                        break;
                }
            }
            else
            {
                // With no recorded last service the due date is one hour from now. GetTaskState
                // therefore sees a future date and reports Ok on the date check for a task that
                // has never been serviced.
                nextService = nextService.Value.AddHours(1);
            }

            return nextService;
        }

        /// <summary>
        /// Get Service Counter by serviceTask
        /// </summary>
        /// <param name="serviceTask">Service Task</param>
        /// <param name="connectedInstrument">Instrument</param>
        /// <returns>Service counter</returns>
        public int GetServiceCounter(ServiceTask serviceTask, Instrument connectedInstrument)
        {
            // HEPA and vacuum filter tasks have no counter case, so they return 0 here.
            int serviceCounter = 0;
            using (var unitOfWorkFactory = unityContainer.Resolve<IUnitOfWorkFactory>().Create())
            {
                InstrumentSerialNumber instrumentSerialNumber = Session.Query<InstrumentSerialNumber>().ToList().Where(m => m.SerialNumber.Equals
                (connectedInstrument.SerialNumber) && m.Instrument.InstrumentType == (int)connectedInstrument.InstrumentType).FirstOrDefault();
                // Returning from inside the using block still disposes the unit of work.
                if (instrumentSerialNumber == null)
                {
                    return 0;
                }

                switch (serviceTask)
                {
                    // The pipettor head task reads PCounter, the same counter GetUsageCount
                    // reports for RobotAxis.PipettorAxis.
                    case ServiceTask.PipettorHeadService:
                        serviceCounter = instrumentSerialNumber.PCounter;
                        break;
                    case ServiceTask.PinchValveService:
                        serviceCounter = instrumentSerialNumber.PinchValveCounter;
                        break;
                    case ServiceTask.XAxis:
                        serviceCounter = instrumentSerialNumber.XCounter;
                        break;
                    case ServiceTask.YAxis:
                        serviceCounter = instrumentSerialNumber.YCounter;
                        break;
                    case ServiceTask.ZAxis:
                        serviceCounter = instrumentSerialNumber.ZCounter;
                        break;
                }
            }

            return serviceCounter;
        }

        /// <summary>
        /// Get service task state by cycle count
        /// </summary>
        /// <param name="serviceTask">service task</param>
        /// <param name="connectedInstrument">Instrument</param>
        /// <returns>Service task state - Successful or overdue or not set</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "PeLa: access to RobotState needed to find out6 whether we are in simulation mode")]
        public TaskState GetTaskState(ServiceTask serviceTask, Instrument connectedInstrument)
        {
            int max = 0;
            TaskState result = TaskState.Ok;

            // In simulation every task is Ok, and no counters or dates are read.
            if (RobotState.IsSimulation)
            {
                return TaskState.Ok;
            }

            // For tasks with no counter this is 0, and max below stays 0 as well.
            int count = this.GetServiceCounter(serviceTask, connectedInstrument);

            // The filter tasks have no usage limit, so they are judged by date alone in the branch
            // below.
            switch (serviceTask)
            {
                case ServiceTask.PipettorHeadService:
                    max = RobotState.GetMaintenanceSetting.PipettorHeadUsageLimit;
                    break;
                case ServiceTask.PinchValveService:
                    max = RobotState.GetMaintenanceSetting.PinchValveUsageLimit;
                    break;
                case ServiceTask.XAxis:
                    max = RobotState.GetMaintenanceSetting.XAxisUsageLimit;
                    break;
                case ServiceTask.YAxis:
                    max = RobotState.GetMaintenanceSetting.YAxisUsageLimit;
                    break;
                case ServiceTask.ZAxis:
                    max = RobotState.GetMaintenanceSetting.ZAxisUsageLimit;
                    break;
            }

            if (serviceTask == ServiceTask.HepaFilterChange || serviceTask == ServiceTask.VacuumFilterChange)
            {
                DateTime? nextDateService = this.GetNextService(serviceTask, connectedInstrument);

                // The comparison uses the clock at this moment, so a due date equal to now counts
                // as overdue.
                if ((nextDateService != null && nextDateService > DateTime.Now) ||
                    (RobotState.IsSimulation))
                {
                    result = TaskState.Ok;
                }
                else
                {
                    result = TaskState.DaysOverdue;
                }
            }
            else if ((serviceTask == ServiceTask.PinchValveService
                || serviceTask == ServiceTask.PipettorHeadService)
                            && this.GetNextService(serviceTask, connectedInstrument) < DateTime.Now && count > max)
            {
                // Both limits are broken: for example count 1200 against a limit of 1000, with a
                // due date in the past.
                result = TaskState.BothDaysCyclesOverdue;
            }
            else if ((serviceTask == ServiceTask.PinchValveService
                || serviceTask == ServiceTask.PipettorHeadService)
                && this.GetNextService(serviceTask, connectedInstrument) >= DateTime.Now && count <= max)
            {
                // Pinch valve and pipettor head are Ok only while the count is at most the limit
                // and the due date is not yet past; a count equal to the limit still passes.
                result = TaskState.Ok;
            }
            else
            {
                // At most one of the two limits is broken here: count 1200 over a limit of 1000
                // with a future due date gives CyclesOverdue, and count 500 with a past due date
                // gives DaysOverdue.
                if ((serviceTask == ServiceTask.PinchValveService
                    || serviceTask == ServiceTask.PipettorHeadService)
                    && count > max)
                {
                    result = TaskState.CyclesOverdue;
                }
                else if ((serviceTask == ServiceTask.PinchValveService
                || serviceTask == ServiceTask.PipettorHeadService)
                && this.GetNextService(serviceTask, connectedInstrument) < DateTime.Now)
                {
                    // Any task not handled above keeps the initial Ok.
                    result = TaskState.DaysOverdue;
                }
            }
            
            // Axis tasks use a strict test: a count equal to the limit, e.g. 1000 of 1000, is
            // already CyclesOverdue, unlike the pinch valve and pipettor head tasks.
            if (serviceTask == ServiceTask.XAxis || serviceTask == ServiceTask.YAxis || serviceTask == ServiceTask.ZAxis)
            {
                if (count < max)
                {
                    result = TaskState.Ok;
                }
                else
                {
                    result = TaskState.CyclesOverdue;
                }
            }

            return result;
        }

        /// <summary>
        /// Get Usage Count by axis
        /// </summary>
        /// <param name="axis">axis</param>
        /// <returns>Usage Count</returns>
        public int GetUsageCount(RobotAxis axis)
        {
            // Stays 0 when the axis has no case or no row matches the monitored instrument.
            int usageCount = 0;
            using (var unitOfWorkFactory = unityContainer.Resolve<IUnitOfWorkFactory>().Create())
            {
                // The serial number and type come from IMonitoringManager's current instrument,
                // resolved from the container each time the filter runs against a loaded row.
                InstrumentSerialNumber instrumentSerialNumber = Session.Query<InstrumentSerialNumber>().ToList().Where(m => m.SerialNumber.Equals
                (unityContainer.Resolve<IMonitoringManager>().Instrument.SerialNumber)
                && m.Instrument.InstrumentType ==
                (int)unityContainer.Resolve<IMonitoringManager>().Instrument.InstrumentType).FirstOrDefault();
                if (instrumentSerialNumber == null)
                {
                    return 0;
                }

                switch (axis)
                {
                    case RobotAxis.PipettorAxis:
                        usageCount = instrumentSerialNumber.PCounter;
                        break;
                    case RobotAxis.PincherAxis:
                        usageCount = instrumentSerialNumber.PinchValveCounter;
                        break;
                    case RobotAxis.XAxis:
                        usageCount = instrumentSerialNumber.XCounter;
                        break;
                    case RobotAxis.YAxis:
                        usageCount = instrumentSerialNumber.YCounter;
                        break;
                    case RobotAxis.ZAxis:
                        usageCount = instrumentSerialNumber.ZCounter;
                        break;
                }
            }

            return usageCount;
        }

        /// <summary>
        /// Reset Usage Count based on passed task.
        /// </summary>
        /// <param name="axis">axis</param>
        public void ResetUsageCount(RobotAxis axis)
        {
            using (var unitOfWorkFactory = unityContainer.Resolve<IUnitOfWorkFactory>().Create())
            {
                // The row is looked up before the transaction starts. If nothing matches, the
                // assignment inside the try throws, the transaction rolls back and the exception
                // is rethrown.
                InstrumentSerialNumber instrumentSerialNumber = Session.Query<InstrumentSerialNumber>().ToList().Where(m => m.SerialNumber.Equals
                (unityContainer.Resolve<IMonitoringManager>().Instrument.SerialNumber)
                && m.Instrument.InstrumentType ==
                (int)unityContainer.Resolve<IMonitoringManager>().Instrument.InstrumentType).FirstOrDefault();

                using (var tx = unitOfWorkFactory.StartTransaction())
                {
                    try
                    {
                        // The counter is cleared both in the instrument cached in RobotState and
                        // in the row to be saved. The cached value is set first and is not
                        // restored if the save rolls back.
                        switch (axis)
                        {
                            case RobotAxis.XAxis:
                                RobotState.InstrumentSerialNumber.XCounter = 0;
                                instrumentSerialNumber.XCounter = 0;
                                break;
                            case RobotAxis.YAxis:
                                RobotState.InstrumentSerialNumber.YCounter = 0;
                                instrumentSerialNumber.YCounter = 0;
                                break;
                            case RobotAxis.ZAxis:
                                RobotState.InstrumentSerialNumber.ZCounter = 0;
                                instrumentSerialNumber.ZCounter = 0;
                                break;
                            case RobotAxis.PipettorAxis:
                                RobotState.InstrumentSerialNumber.PCounter = 0;
                                instrumentSerialNumber.PCounter = 0;
                                break;
                            default:
                                // Every axis other than the four above, including
                                // RobotAxis.PincherAxis, resets the pinch valve counter.
                                RobotState.InstrumentSerialNumber.PinchValveCounter = 0;
                                instrumentSerialNumber.PinchValveCounter = 0;
                                break;
                        }

                        // The save and commit run inside the try, so a failure in either undoes
                        // the database change before the exception propagates.
                        this.Session.SaveOrUpdate(instrumentSerialNumber);
                        tx.Commit();
                    }
                    catch (Exception)
                    {
                        tx.Rollback();
                        throw;
                    }
                }
            }
        }

        /// <summary>
        ///  Returns if any maintainance task is due.
        /// </summary>
        /// <param name="connectedInstrument">Instrument</param>
        /// <returns>true - if any maintainance task is due; otherwise false.</returns>
        public bool IsAnyTaskDue(Instrument connectedInstrument)
        {
            // Without maintenance settings no task is judged due.
            if (RobotState.GetMaintenanceSetting == null)
            {
                return false;
            }

            // A HEPA filter max time of 0 ends the check at once, so no other task is judged due
            // either.
            if (RobotState.GetMaintenanceSetting.HEPAFilterMaxTime == 0)
            {
                return false;
            }

            // The checks follow the order used by GetTaskDue and stop at the first task whose
            // state is not Ok.
            if (this.GetTaskState(ServiceTask.HepaFilterChange, connectedInstrument) != TaskState.Ok)
            {
                return true;
            }

            // Pinch valve and vacuum filter tasks count only for PIPETTOR_LIKE instruments; the
            // HEPA filter and pipettor head are checked for every type.
            if (connectedInstrument.InstrumentType == InstrumentType.PIPETTOR_LIKE
                && this.GetTaskState(ServiceTask.PinchValveService, connectedInstrument) != TaskState.Ok)
            {
                return true;
            }

            if (this.GetTaskState(ServiceTask.PipettorHeadService, connectedInstrument) != TaskState.Ok)
            {
                return true;
            }

            if (connectedInstrument.InstrumentType == InstrumentType.PIPETTOR_LIKE &&
                this.GetTaskState(ServiceTask.VacuumFilterChange, connectedInstrument) != TaskState.Ok)
            {
                return true;
            }
            
            return false;
        }
        
        /// <summary>
        /// Get all the service task which are due.
        /// </summary>
        /// <param name="connectedInstrument">Instrument</param>
        /// <returns>List of service tasks</returns>
        public List<ScheduleServiceTask> GetTaskDue(Instrument connectedInstrument)
        {
            // An instrument with nothing due gets an empty list, unlike a blank serial number,
            // which gets null.
            List<ScheduleServiceTask> tasks = new List<ScheduleServiceTask>();

            // Trim is called on SerialNumber directly, so the serial number must be non-null here.
            if (string.IsNullOrEmpty(connectedInstrument.SerialNumber.Trim()))
            {
                return null;
            }

            // Unlike IsAnyTaskDue, this does not check for null settings or a zero HEPA max time
            // before asking for task states.
            if (this.GetTaskState(ServiceTask.HepaFilterChange, connectedInstrument) != TaskState.Ok)
            {
                tasks.Add(this.FormScheduleServiceTask(ServiceTask.HepaFilterChange, connectedInstrument));
            }

            if (connectedInstrument.InstrumentType == InstrumentType.PIPETTOR_LIKE
                && this.GetTaskState(ServiceTask.PinchValveService, connectedInstrument) != TaskState.Ok)
            {
                tasks.Add(this.FormScheduleServiceTask(ServiceTask.PinchValveService, connectedInstrument));
            }

            if (this.GetTaskState(ServiceTask.PipettorHeadService, connectedInstrument) != TaskState.Ok)
            {
                tasks.Add(this.FormScheduleServiceTask(ServiceTask.PipettorHeadService, connectedInstrument));
            }

            if (connectedInstrument.InstrumentType == InstrumentType.PIPETTOR_LIKE &&
                this.GetTaskState(ServiceTask.VacuumFilterChange, connectedInstrument) != TaskState.Ok)
            {
                tasks.Add(this.FormScheduleServiceTask(ServiceTask.VacuumFilterChange, connectedInstrument));
            }

            return tasks;
        }

        /// <summary>
        /// Get Status
        /// </summary>
        /// <param name="serviceTask">service task</param>
        /// <param name="connectedInstrument">Instrument</param>
        /// <returns>string status</returns>
        private string GetStatus(ServiceTask serviceTask, Instrument connectedInstrument)
        {
            // Stays empty for Ok and for any other state without a case, so tasks that are not
            // overdue show no status text.
            string status = string.Empty;

            // GetTaskState runs again here, repeating its lookups.
            switch (this.GetTaskState(serviceTask, connectedInstrument))
            {
                case TaskState.BothDaysCyclesOverdue:
                    // overdue status
                    status = string.Format("{0} {1}", Resources.Resources.Overdue, Resources.Resources.DaysAndCycles);
                    break;
                case TaskState.CyclesOverdue:
                    // overdue status
                    status = string.Format("{0} {1}", Resources.Resources.Overdue, Resources.Resources.Cycles);
                    break;
                case TaskState.DaysOverdue:
                    // overdue status
                    status = Resources.Resources.Overdue;;
                    break;
            }

            return status;
        }

        /// <summary>
        /// Forms the Service Task
        /// </summary>
        /// <param name="serviceTask">service task</param>
        /// <param name="connectedInstrument">Instrument</param>
        /// <returns>service task</returns>
        /// <remarks><paramref name="serviceTask"/> is needed to determine the name</remarks>
        private ScheduleServiceTask FormScheduleServiceTask(ServiceTask serviceTask, Instrument connectedInstrument)
        {
            // Each property is computed by a separate call, so one entry runs several database
            // lookups: GetTaskState runs twice, once directly and once inside GetStatus.
            return new ScheduleServiceTask
            {
                Task = this.GetTaskName(serviceTask),
                DueDate = this.GetNextService(serviceTask, connectedInstrument),
                LastService = this.GetLastService(serviceTask, connectedInstrument),
                Status = GetStatus(serviceTask, connectedInstrument),
                TaskState = GetTaskState(serviceTask, connectedInstrument),
                ServiceTask = serviceTask
            };
        }

        /// <summary>
        /// Gets the task name
        /// </summary>
        /// <param name="serviceTask">ServiceTask</param>
        /// <returns>Task Name</returns>
        private string GetTaskName(ServiceTask serviceTask)
        {
            // A task without a case, which does not occur among the tasks this class builds
            // entries for, gets an empty name.
            string task = string.Empty;
            switch (serviceTask)
            {
                case ServiceTask.HepaFilterChange:
                    task = Resources.Resources.HEPAFilterChange;
                    break;
                case ServiceTask.PinchValveService:
                    task = Resources.Resources.PinchValveService;
                    break;
                case ServiceTask.PipettorHeadService:
                    task = Resources.Resources.PipettorHeadService;
                    break;
                case ServiceTask.VacuumFilterChange:
                    task = Resources.Resources.VacuumFilterChange;
                    break;
                case ServiceTask.XAxis:
                    task = Resources.Resources.XAxis;
                    break;
                case ServiceTask.YAxis:
                    task = Resources.Resources.YAxis;
                    break;
                case ServiceTask.ZAxis:
                    task = Resources.Resources.ZAxis;
                    break;
            }

            return task;
        }

        /// <summary>
        /// Gets the Schedule Service Task.
        /// </summary>
        /// <param name="connectedInstrument">Instrument</param>
        /// <returns>Schedule Service Task</returns>
        public List<ScheduleServiceTask> GetScheduleServiceTask(Instrument connectedInstrument)
        {
            List<ScheduleServiceTask> serviceTasks = new List<ScheduleServiceTask>();

            // Returns null, not an empty list, for a blank serial number; a null SerialNumber
            // throws on Trim.
            if (string.IsNullOrEmpty(connectedInstrument.SerialNumber.Trim()))
            {
                return null;
            }

            InstrumentSerialNumber instrument = null;
            using (var unitOfWorkFactory = unityContainer.Resolve<IUnitOfWorkFactory>().Create())
            {
                // QueryOver List loads all rows into memory, and the match is found there by
                // serial number and numeric type, as in the other lookups.
                instrument =
                    this.Session.QueryOver<InstrumentSerialNumber>().List().Where(m => m.SerialNumber.Equals(connectedInstrument.SerialNumber) &&
                    m.Instrument.InstrumentType == (int)connectedInstrument.InstrumentType).FirstOrDefault();
            }

            // Without a stored row no schedule is built, and the maintenance state is not
            // reported.
            if (instrument == null)
            {
                return null;
            }

            // Entries come in a fixed order: HEPA filter, pinch valve for PIPETTOR_LIKE only,
            // pipettor head, and vacuum filter for PIPETTOR_LIKE only. Each entry opens its own
            // lookups after the unit of work above has closed.
            serviceTasks.Add(this.FormScheduleServiceTask(ServiceTask.HepaFilterChange, connectedInstrument));
            if (connectedInstrument.InstrumentType == InstrumentType.PIPETTOR_LIKE)
            {
                serviceTasks.Add(this.FormScheduleServiceTask(ServiceTask.PinchValveService, connectedInstrument));
            }

            serviceTasks.Add(this.FormScheduleServiceTask(ServiceTask.PipettorHeadService, connectedInstrument));
            if (connectedInstrument.InstrumentType == InstrumentType.PIPETTOR_LIKE)
            {
                serviceTasks.Add(this.FormScheduleServiceTask(ServiceTask.VacuumFilterChange, connectedInstrument));
            }

            // The maintenance state is reported only after a full schedule has been built.
            RobotState.ReportMaintenanceState();
            return serviceTasks;
        }
    }
}
