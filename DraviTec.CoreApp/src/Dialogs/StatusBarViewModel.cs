using System;
using System.Globalization;
using System.Windows.Media;
using System.Windows.Threading;
using Microsoft.Practices.Composite.Events;
using Unity; using Unity.Lifetime;
using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.GalteLin.Services;
using DraviTec.CoreApp.Infrastructure;
using DraviTec.CoreApp.Infrastructure.Events;
using static DraviTec.CoreApp.Resources.LogMessages;

namespace DraviTec.CoreApp.Dialogs
{
    /// <summary>
    /// The view model for the <see cref="StatusBarView"/>
    /// </summary>
    /// <remarks>
    /// The StatusBarViewModel creates and displays the status bar view
    /// </remarks>
    /// <Trace>
    ///   SRS_GUI_823
    /// </Trace>
    public class StatusBarViewModel : ViewModelBase, IStatusBarViewModel
    {
        #region Member Variables

        private readonly ISessionController sessionController;
        /// <summary>
        /// One timer is used for the lifetime of the view model. It is started in OnActivate and
        /// stopped in OnDeactivate.
        /// </summary>
        private readonly DispatcherTimer dateTimer;
        private DateTime currentDate;
        private ApplicationMode currentLoginMode;
        private string currentUserInformation;
        private string displayLogOnMode;
        private ImageSource logOnModeImage;
        private string roles;
        private bool isStatusBarVisible;
        private bool enableStatusBar;

        #endregion Member Variables

        #region Constructors

        /// <summary>
        /// Initializes a new instance of <see cref="StatusBarViewModel"/> class
        /// </summary>
        /// <param name="container">IUnityContainer instance</param>
        /// <param name="sessionController">Session Controller instance.</param>
        /// <remarks>
        ///   The <see cref="StatusBarViewModel"/> is initialized.
        /// </remarks>
        public StatusBarViewModel(IUnityContainer container, ISessionController sessionController)
            : base(container)
        {
            this.DisplayName = Resources.Labels.StatusBarViewModel_DisplayName_lbl;
            this.sessionController = sessionController;
            // A DispatcherTimer ticks on the dispatcher of the thread that created it, so
            // CurrentDate is set and notified on that thread.
            this.dateTimer = new DispatcherTimer();
            this.dateTimer.Tick += this.DateTimer_Tick;
            // Ticks are not aligned to the clock. If minutes are shown, a change of minute can
            // appear up to 50 s late. For example, after activation at 10:00:30 the refreshes come
            // at 10:01:20 and 10:02:10.
            this.dateTimer.Interval = TimeSpan.FromSeconds(50);
        }

        #endregion Constructors

        #region IViewModel Members

        /// <summary>
        /// Handles the Prepare
        /// </summary>
        /// <remarks>
        /// The routine is called as part of a prepare step. The routine should do all prepare steps of the class.
        /// </remarks>
        /// <Trace>
        ///   SRS_GUI_822
        /// </Trace>
        protected override void OnPrepare()
        {
            base.OnPrepare();
            // Session changes are followed from prepare to release, also while the bar is
            // inactive. Exclusive display events are only followed while it is active.
            this.Container.Resolve<IEventAggregator>()
                .GetEvent<SessionStateChangedEvent>()
                .Subscribe(this.OnSessionStateChanged);
        }

        protected override void OnRelease()
        {
            base.OnRelease();
            this.Container.Resolve<IEventAggregator>()
                .GetEvent<SessionStateChangedEvent>()
                .Unsubscribe(this.OnSessionStateChanged);
        }

        protected override void OnActivate()
        {
            base.OnActivate();
            this.GetLogger().Log(
                RalsatraLogLevel.Debug,
                RalsatraLogCategory.Functional,
                new RalsatraMessage(MessageKeys.OnActivate_Called_log, this.DisplayName));

            // Every activation re-enables the bar. This drops any disable that an exclusive
            // display event set before the last deactivation.
            this.EnableStatusBar = true;
            this.Container.Resolve<IEventAggregator>()
                .GetEvent<ExclusiveDisplayEvent>()
                .Subscribe(this.OnExclusiveDisplayEvent);

            // Fills the properties before the timer starts, so the date shows at once and not
            // after the first 50 s.
            this.InitializeProperties();
            // Start the timer to update the time display every 50 seconds
            this.dateTimer.Start();
        }

        protected override void OnDeactivate()
        {
            base.OnDeactivate();
            this.GetLogger().Log(
                RalsatraLogLevel.Debug,
                RalsatraLogCategory.Functional,
                new RalsatraMessage(MessageKeys.OnDeactivate_Called_log, this.DisplayName));

            this.Container.Resolve<IEventAggregator>()
                .GetEvent<ExclusiveDisplayEvent>()
                .Unsubscribe(this.OnExclusiveDisplayEvent);

            // No ticks arrive while inactive. The date is refreshed again by InitializeProperties
            // on the next activation.
            this.dateTimer.Stop();
        }

        #endregion IViewModel Members

        #region IStatusBarViewModel Members

        /// <summary>
        ///   Gets a value indicating whether the StatusBar is visible.
        /// </summary>
        /// <value> <c>true</c> if the status bar is visible; otherwise, <c>false</c>.</value>
        /// <Trace>
        ///   SRS_GUI_822_1
        /// </Trace>
        public bool IsStatusBarVisible
        {
            get
            {
                return this.isStatusBarVisible;
            }

            private set
            {
                // PropertyChanged is raised only on a real change. The other setters follow the
                // same pattern.
                if (this.isStatusBarVisible == value)
                {
                    return;
                }

                this.isStatusBarVisible = value;
                this.OnPropertyChanged("IsStatusBarVisible");
            }
        }

        /// <summary>
        /// Gets the current date to display in the status bar.
        /// </summary>
        /// <value> <see cref="DateTime"/> that the instrument displays. </value>
        /// <Trace>
        ///   SRS_GUI_822_2
        /// </Trace>
        public DateTime CurrentDate
        {
            get
            {
                return this.currentDate;
            }

            private set
            {
                // DateTime equality compares ticks, so each DateTime.Now nearly always differs and
                // raises a notification.
                if (this.currentDate == value)
                {
                    return;
                }

                this.currentDate = value;
                this.OnPropertyChanged("CurrentDate");
            }
        }

        /// <summary>
        /// Gets the current user information to display in the status bar.
        /// </summary>
        /// <value> <see cref="String"/> that the instrument displays. </value>
        /// <Trace>
        ///   SRS_GUI_822_3
        /// </Trace>
        public string CurrentUserInformation
        {
            get
            {
                return this.currentUserInformation;
            }

            private set
            {
                // Strings compare by value. Null and empty are different, so changing from null to
                // empty still notifies.
                if (this.currentUserInformation == value)
                {
                    return;
                }

                this.currentUserInformation = value;
                this.OnPropertyChanged("CurrentUserInformation");
            }
        }

        /// <summary>
        /// Sets the log-in mode to display in the status bar.
        /// </summary>
        /// <value> <see cref="ApplicationMode"/> The application mode to display. </value>
        /// <Trace>
        ///   SRS_GUI_822_4
        /// </Trace>
        private ApplicationMode CurrentLoginMode
        {
            // This property is write-only. Its only effect is to reformat DisplayLogOnMode, and an
            // unchanged mode leaves DisplayLogOnMode as it is.
            set
            {
                if (this.currentLoginMode == value)
                {
                    return;
                }

                this.currentLoginMode = value;
                this.DisplayLogOnMode = StringFormatter.Format(
                    CultureInfo.CurrentCulture,
                    Resources.Labels.StatusBar_LoginMode_lbl,
                    this.currentLoginMode.DisplayName);
            }
        }

        /// <summary>
        /// Gets or sets the display log-on mode.
        /// </summary>
        /// <value>The display log-on mode.</value>
        /// <Trace>
        ///   SRS_GUI_822_4
        /// </Trace>
        public string DisplayLogOnMode
        {
            get
            {
                return this.displayLogOnMode;
            }

            set
            {
                if (this.displayLogOnMode == value)
                {
                    return;
                }

                this.displayLogOnMode = value;
                this.OnPropertyChanged("DisplayLogOnMode");
            }
        }

        /// <Summary>
        ///   Gets or sets the LogOnModeImage value to support the log-on mode button.
        /// </Summary>
        /// <remarks>
        ///    Needed to update the binding in data context changes
        /// </remarks>
        /// <Trace>
        ///   SRS_GUI_822_4
        /// </Trace>
        public ImageSource LogOnModeImage
        {
            get
            {
                return this.logOnModeImage;
            }

            set
            {
                if (this.logOnModeImage == value)
                {
                    return;
                }

                this.logOnModeImage = value;
                this.OnPropertyChanged("LogOnModeImage");
            }
        }

        /// <summary>
        /// Gets the instance of <see cref="IApplicationCommands" />.
        /// </summary>
        /// <Trace>
        ///   SRS_GUI_822
        /// </Trace>
        public IApplicationCommands Commands
        {
            get
            {
                // The command set is resolved from the container on every read.
                return this.Container.Resolve<IApplicationCommands>();
            }
        }

        /// <summary>
        /// Gets or sets the roles.
        /// </summary>
        /// <value>The roles.</value>
        /// <Trace>
        ///   SRS_GUI_822_5
        /// </Trace>
        public string Roles
        {
            get
            {
                return this.roles;
            }

            set
            {
                if (this.roles == value)
                {
                    return;
                }

                this.roles = value;
                this.OnPropertyChanged("Roles");
            }
        }
        #endregion IStatusBarViewModel Members

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="StatusBarViewModel"/> is enabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if enabled; otherwise, <c>false</c>.
        /// </value>
        public bool EnableStatusBar
        {
            get
            {
                return this.enableStatusBar;
            }

            set
            {
                if (this.enableStatusBar == value)
                {
                    return;
                }

                this.enableStatusBar = value;
                this.OnPropertyChanged("EnableStatusBar");
            }
        }

        /// <summary>
        /// The argument is not read. Any session state change rebuilds all displayed values.
        /// </summary>
        private void OnSessionStateChanged(SessionStateChangedEventArgument obj)
        {
            this.InitializeProperties();
        }

        private void InitializeProperties()
        {
            // The bar is shown exactly while a session is active.
            this.IsStatusBarVisible = this.sessionController.IsSessionActive;

            if (this.sessionController.IsSessionActive)
            {
                // CurrentSession is only read inside this branch, that is, while IsSessionActive
                // is true.
                var currentUserInfo = this.sessionController.CurrentSession.CurrentUser;

                this.CurrentLoginMode = this.sessionController.CurrentSession.Mode;
                // Roles are joined with a comma and a space. For example, Operator and Supervisor
                // give "Operator, Supervisor", and no roles give an empty string.
                this.Roles = string.Join(", ", this.Container.Resolve<IUserManagementService>().GetRoles(currentUserInfo.UserName));

                // Service users are shown by user name. All other users are shown by first and
                // last name.
                if (currentUserInfo.IsServiceUser)
                {
                    this.CurrentUserInformation = StringFormatter.Format(
                        CultureInfo.CurrentUICulture,
                        Resources.Labels.StatusBar_InformationStringForServiceUser,
                        currentUserInfo.UserName);
                }
                else
                {
                    this.CurrentUserInformation = StringFormatter.Format(
                       CultureInfo.CurrentUICulture,
                       Resources.Labels.StatusBar_InformationString,
                       currentUserInfo.FirstName,
                       currentUserInfo.LastName);
                }
            }
            else
            {
                // Without a session only the user text is cleared. Roles and DisplayLogOnMode keep
                // their last values, and the bar is hidden through IsStatusBarVisible.
                this.CurrentUserInformation = string.Empty;
            }

            // The clock is refreshed on every call, so a session change also updates it without
            // waiting for the timer.
            this.CurrentDate = DateTime.Now;
        }

        /// <summary>
        /// Handles the Tick event of the DateTimer control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void DateTimer_Tick(object sender, EventArgs e)
        {
            this.CurrentDate = DateTime.Now;
        }

        /// <summary>
        /// Called when exclusive display is requested.
        /// </summary>
        /// <param name="args">The event arguments.</param>
        private void OnExclusiveDisplayEvent(ExclusiveDisplayEventArgs args)
        {
            // This reads EnableAccess, while the service environment reads DisableAccess of the
            // same event.
            this.EnableStatusBar = args.EnableAccess;
            // Called after the change, so command state is evaluated against the new
            // EnableStatusBar value.
            this.ReevaluateCommandsCanExecute();
        }
    }
}
