/*
 * Releases the run step's disposable members and service proxies when the view model is disposed,
 * and supplies small static helpers that serve as predicates, selectors and projections over task
 * data. OnDispose first lets the base class dispose, then disposes three members and closes three
 * communication proxies through CloseConnection, setting each field to null afterwards. The
 * helpers copy a task into a TaskTO, read remaining times and ids, test task status, sum a
 * service's task times, filter plugin modules and standard directories, and scale a task's
 * remaining time by 1000.
 */
using DraviTec.CoreApp.CommonDialogs.TransferObject;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.ServiceModel;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using DraviTec.CoreApp.Infrastructure.Utility;
using DraviTec.CoreApp.ObjectModel.Settings.User;
using DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using CommonDialogsTaskTO = DraviTec.CoreApp.CommonDialogs.TransferObject.TaskTO;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.Run
{
    /// <summary>
    /// Provides the ViewModel implementation of Run
    /// </summary>
    public partial class RunViewModel : FlexiblePageViewModelBase, IRunViewModel
    {
        /// <summary>
        /// Reads and writes the backing field directly, with no checks and no change notification.
        /// </summary>
        public IBusyDialogViewModel BusyDialogViewModel
        {
            get
            {
                return this.busyDialogViewModel;
            }

            set
            {
                this.busyDialogViewModel = value;
            }
        }

        #region IDisposable

        /// <summary>
        /// Dispose the Resource
        /// </summary>
        protected override void OnDispose()
        {
            // Base disposal runs before any of the members below are released.
            base.OnDispose();

            // Each member is null-checked, released, then set to null, so a second OnDispose call
            // skips it.
            if (this.PNCONGCOACNCCPPAFHAGJPGBPMBMMHEDNAHN != null)
            {
                this.PNCONGCOACNCCPPAFHAGJPGBPMBMMHEDNAHN.Dispose();
                this.PNCONGCOACNCCPPAFHAGJPGBPMBMMHEDNAHN = null;
            }

            if (this.KLPPNNPNLFCALNFGABNJPEFAGLMMOECOGNJA != null)
            {
                this.KLPPNNPNLFCALNFGABNJPEFAGLMMOECOGNJA.Dispose();
                this.KLPPNNPNLFCALNFGABNJPEFAGLMMOECOGNJA = null;
            }

            if (this.MIPGOKHLBBGABAKBEEAAIEFBHIEPAAPGALIM != null)
            {
                this.MIPGOKHLBBGABAKBEEAAIEFBHIEPAAPGALIM.Dispose();
                this.MIPGOKHLBBGABAKBEEAAIEFBHIEPAAPGALIM = null;
            }

            // These three are released through CloseConnection rather than Dispose, since that
            // method takes them as ICommunicationObject proxies.
            if (this.IILJOHJKNCGILDFPJDOAEHGFNBNHKBEHOMJN != null)
            {
                this.CloseConnection(this.IILJOHJKNCGILDFPJDOAEHGFNBNHKBEHOMJN);
                this.IILJOHJKNCGILDFPJDOAEHGFNBNHKBEHOMJN = null;
            }

            if (this.OGNGHNAPEAPIOGONOJCKHFEPLJKJJFKMNMHE != null)
            {
                this.CloseConnection(this.OGNGHNAPEAPIOGONOJCKHFEPLJKJJFKMNMHE);
                this.OGNGHNAPEAPIOGONOJCKHFEPLJKJJFKMNMHE = null;
            }

            if (this.coreEngineMonitoringProxy != null)
            {
                this.CloseConnection(this.coreEngineMonitoringProxy);
                this.coreEngineMonitoringProxy = null;
            }
        }

        #endregion

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "AB: The behavior is same for all exception types.")]
        private void CloseConnection(ICommunicationObject proxy)
        {
            // A null proxy is skipped; otherwise closing is handed to ProxyCloseConnection
            // together with this view model's logger.
            if (proxy != null)
            {
                ProxyCloseConnection.CloseConnection(proxy, this.GetLogger());
            }
        }

        private static TaskTO DisplayRemainingTimeForEachTaks(Task t)
        {
            // Builds a new TaskTO by copying seven fields from the task; the source task itself is
            // left unchanged.
            var tTO = new TaskTO();
            tTO.Progress = t.Progress;
            tTO.DisplayName = t.DisplayName;
            tTO.RemainingTime = t.RemainingTime;
            tTO.TaskStatus = t.TaskStatus;
            tTO.TaskId = t.TaskId;
            tTO.TaskName = t.TaskName;
            tTO.ShouldDisplayStartTime = t.ShouldDisplayStartTime;
            return tTO;
        }

        private static double RemainingTime(Task t)
        {
            return t.RemainingTime;
        }

        private static bool TaskAvailForStartTimeDisplay(CommonDialogsTaskTO t)
        {
            return t.ShouldDisplayStartTime;
        }

        private static double RemainingTimeForTimer(Task t1)
        {
            return t1.RemainingTime;
        }

        private static bool DoStartTask(CommonDialogsTaskTO t)
        {
            // True when at least one task of the transfer object's service has Active status;
            // false when that task list is empty.
            return t.Service.Tasks.Any(IsActiveTask);
        }

        private static int RemainingTimeRegardingTaskIdForTimer(CommonDialogsTaskTO t)
        {
            return t.TaskId;
        }

        private static double StartTaskRegardingRemainingTime(CommonDialogsTaskTO s)
        {
            // Adds up RemainingTime over the service's tasks; for example, tasks with 30 and 45
            // give 75, and an empty list gives 0.
            return s.Service.Tasks.Sum(SubTaskRemainingTime);
        }

        private static bool IsActiveTask(Task t1)
        {
            // Matches only Active; a task with Running status fails here and is matched by
            // IsRunningTask instead.
            return t1.TaskStatus == TaskStatus.Active;
        }

        private static double SubTaskRemainingTime(Task s1)
        {
            return s1.RemainingTime;
        }

        private static bool IsRunningTask(Task t)
        {
            return t.TaskStatus == TaskStatus.Running;
        }

        private static bool IsTouchscreenInstrumentModule(IPluginModule c)
        {
            // All three conditions must hold: at least one environment equals the touchscreen
            // constant, the name equals the QIACubeHT constant, and the plugin key's instrument is
            // QIACubeHT.
            return c.AvailableInEnvironments.Any(IsTouchscreenEnvironment) && c.Name == Resources.Constants.QIACubeHT && c.PluginKey.Instrument == DraviTec.CoreApp.ObjectModel.DataType.Instrument.QIACubeHT;
        }

        private static bool IsTouchscreenEnvironment(string d)
        {
            return d == Resources.Constants.Touchscreen;
        }

        private static void ConvertRemainingTimeToMilliseconds(Task s)
        {
            // Changes the task in place; for example, 2.5 becomes 2500, and applying it again to
            // the same task multiplies by 1000 a second time.
            s.RemainingTime = s.RemainingTime * 1000d;
        }

        private static bool IsReportDirectory(StandardDirectory d)
        {
            // Compares DirectoryType only, so any directory marked Report matches whatever else it
            // holds; the experiment predicate below works the same way.
            return d.DirectoryType == DirectoryType.Report;
        }

        private static bool IsExperimentDirectory(StandardDirectory d)
        {
            return d.DirectoryType == DirectoryType.Experiment;
        }
    }
}
