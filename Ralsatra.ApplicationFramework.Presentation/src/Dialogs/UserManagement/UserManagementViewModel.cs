using System;
using System.Linq;
using System.Threading.Tasks;
using Unity;
using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Services;
using Ralsatra.ApplicationFramework.Presentation.Utility;
using Ralsatra.GalteLin.Services;
using Ralsatra.GalteLin.Model;
using System.Collections.Generic;
using static Ralsatra.ApplicationFramework.Presentation.Resources.Messages;
using Ralsatra.ApplicationFramework.Presentation.Resources;
using MessageBoxResult = System.Windows.MessageBoxResult;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.UserManagement
{
    /// <summary>
    /// The view model of the view. Used to implement fields, commands etc.
    /// </summary>
    public class UserManagementViewModel : ViewModelBase, IUserManagementViewModel
    {
        #region Data members

        private IUserManagementService userMgmtService;
        private bool showActivatedUserProfiles;
        private bool userListLoaded;
        private RalsatraObservableCollection<UserManagementTO> userManagementTOList;
        private UserManagementTO selectedUser;
        /// <summary>
        /// Starts true so the first load is allowed; it acts as a gate and is false while a
        /// background load is running.
        /// </summary>
        private bool userRefreshFetched = true;
        private bool originalActivation;

        #endregion

        #region Construction and destruction

        /// <summary>
        /// Initializes a new instance of the <see cref="UserManagementViewModel"/> class.
        /// </summary>
        /// <param name="container">The container.</param>
        public UserManagementViewModel(IUnityContainer container)
          : base(container)
        {
            this.CreateLocalCommands();
            this.UserManagementTOList = new RalsatraObservableCollection<UserManagementTO>();
            this.DisplayName = "UserManagementViewModel";
        }

        #endregion

        #region MMVM/View related event handling

        /// <summary>
        /// Called when the view model is activated. Reloads the user list.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();
            // Every activation reloads the list with the current filter, so changes made elsewhere
            // show up when the screen is shown again.
            this.PopulateUserManagementTO(this.ShowActivatedUserProfiles);
        }

        /// <summary>
        /// Prepares the view model: checks the permission and resolves the user management service.
        /// </summary>
        protected override void OnPrepare()
        {
            base.OnPrepare();

            var sessionController = this.Container.Resolve<ISessionController>();
            // Reads the permission once during preparation; a permission change later in the
            // session is not picked up until the next prepare.
            this.UserCanActivate = sessionController.CurrentUserHasPermission("mayManageUsers"); // Permissions
            this.userMgmtService = this.Container.Resolve<IUserManagementService>();
            // The setter reloads only when the value changes, so on a fresh instance this line
            // starts the first load. The service must be resolved above first, because the load
            // uses it.
            this.ShowActivatedUserProfiles = true;
            
            return;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the create command.
        /// </summary>
        /// <value>
        /// The create command.
        /// </value>
        public RalsatraCommand NewUserCommand { get; private set; }

        /// <summary>
        /// Gets the edit command.
        /// </summary>
        /// <value>
        /// The edit command.
        /// </value>
        public RalsatraCommand EditUserCommand { get; private set; }

        /// <summary>
        /// Gets the delete command.
        /// </summary>
        /// <value>
        /// The delete command.
        /// </value>
        public RalsatraCommand DeleteUserCommand { get; private set; }

        /// <summary>
        /// Gets the refresh command. The list of activated user profiles.
        /// </summary>
        /// <value>
        /// The refresh command..
        /// </value>
        public RalsatraCommand RefreshCommand { get; private set; }

        /// <summary>
        /// Gets the user management to list. List of all user accounts to manage.
        /// </summary>
        /// <value>
        /// The user management to list.
        /// </value>
        public RalsatraObservableCollection<UserManagementTO> UserManagementTOList
        {
            get
            {
                return this.userManagementTOList;
            }

            private set
            {
                if (this.userManagementTOList != value)
                {
                    this.userManagementTOList = value;
                    OnPropertyChanged("UserManagementTOList");
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected user.
        /// </summary>
        /// <value>
        /// The selected user.
        /// </value>
        public UserManagementTO SelectedUser
        {
            get
            {
                return this.selectedUser;
            }
            set
            {
                if (this.selectedUser != value)
                {
                    this.selectedUser = value;
                    OnPropertyChanged("SelectedUser");
                }
            }
        }
        /// <summary>
        /// Gets or sets the status of show active user profiles
        /// </summary>
        public bool ShowActivatedUserProfiles
        {
            get
            {
                return this.showActivatedUserProfiles;
            }
            set
            {
                if (this.showActivatedUserProfiles != value)
                {
                    this.showActivatedUserProfiles = value;
                    OnPropertyChanged("ShowActivatedUserProfiles");
                    // Switching the filter reloads at once; if a load is still running, the gate
                    // in PopulateUserManagementTO drops this request.
                    this.PopulateUserManagementTO(this.ShowActivatedUserProfiles);
                }
            }
        }

        /// <summary>
        /// Gets or sets the status of user refresh the list
        /// </summary>
        public bool UserRefreshFetched
        {
            get
            {
                return this.userRefreshFetched;
            }
            private set
            {
                if (this.userRefreshFetched != value)
                {
                    this.userRefreshFetched = value;
                    OnPropertyChanged("UserRefreshFetched");
                }
            }
        }
        /// <summary>
        /// gets or sets the list of users for user management.
        /// </summary>
        public bool UserListLoaded
        {
            get
            {
                return this.userListLoaded;
            }
            private set
            {
                if (this.userListLoaded != value)
                {
                    this.userListLoaded = value;
                    OnPropertyChanged("UserListLoaded");
                }
            }
        } 
        #endregion

        #region Local methods
        /// <summary>
        /// Populates the user management transfer object.
        /// </summary>
        /// <param name="activeUsersOnly">Activated users only</param>
        private void PopulateUserManagementTO(bool activeUsersOnly)
        {
            // While a load is in flight, further requests return without doing anything, so a
            // quick second refresh or filter change can be lost rather than queued.
            if (this.UserRefreshFetched) //Limiting the frequent clicks on refresh
            {
                // The wait cursor covers only the clearing and the starting of the task, not the
                // background work that follows.
                using (new WaitCursorBlock())
                {
                    this.UserListLoaded = false;
                    this.UserRefreshFetched = false;
                    // The visible list is cleared at once on the calling thread, so the grid stays
                    // empty until the task assigns a new collection.
                    this.UserManagementTOList.Clear();
                    // The user and role queries run off the UI thread. The finished list is handed
                    // over by replacing the whole collection rather than adding items to the bound
                    // one.
                    var oTask = new Task(() =>
                    {
                        try
                        {
                        var userList = new List<UserManagementTO>();
                        foreach (UserInfo ur in this.userMgmtService.AllUsers)
                        {
                            // When activeUsersOnly is false every account is kept; when it is true
                            // only activated accounts are kept.
                            if (!activeUsersOnly || ur.IsActivated)
                            {
                                var userToManage = new UserManagementTO
                                {
                                    UserName = ur.UserName,
                                    FirstName = ur.FirstName,
                                    LastName = ur.LastName,
                                    LastModified = ur.LastLoginDate,
                                    IsActivated = ur.IsActivated,
                                    Email = ur.Email

                                };

                                // AllRoles and GetRoles are fetched again for each user, so the
                                // number of service calls grows with the number of listed users.
                                var availableRoles = this.userMgmtService.AllRoles;
                                var forAlreadSetRolesForuser = new List<string>(this.userMgmtService.GetRoles(ur.UserName));
                                // Populate the available Roles
                               

                                foreach (var roleInfo in from role in availableRoles
                                    let urole = role
                                    select new UserRolesInfo {UserRoleName = urole, IsUserRoleSelected = forAlreadSetRolesForuser.Contains(urole) })
                                {
                                    userToManage.AvailableUserRoles.Add(roleInfo);
                                }

                                userToManage.FormattedRoles = string.Join(",", forAlreadSetRolesForuser);
                                userList.Add(userToManage);
                            }
                        }

                        // Assigning from the background thread raises PropertyChanged off the UI
                        // thread. The gate is reopened in the finally block, so a failed load does
                        // not block later loads.
                        this.UserManagementTOList = new RalsatraObservableCollection<UserManagementTO>(userList);
                        this.UserListLoaded = true;
                        }
                        finally
                        {
                            this.UserRefreshFetched = true;
                        }
                    });
                    oTask.Start();
                }

            }

        }

        /// <summary>
        /// Called when [refresh command].
        /// </summary>
        /// <param name="empty">The empty.</param>
        private void OnRefreshCommand(EmptyCommandArgument empty)
        {
            PopulateUserManagementTO(this.ShowActivatedUserProfiles);
        }
        /// <summary>
        /// Determines whether this instance can execute OnRefreshCommand command or not.
        /// </summary>
        /// <param name="empty">The empty.</param>
        /// <returns>
        ///   <c>true</c> if this instance can execute OnRefreshCommand command; otherwise, <c>false</c>.
        /// </returns>
        private bool OnRefreshCommandCanExecute(EmptyCommandArgument empty)
        {
            return true;
        }

        /// <summary>
        /// Called when [new user command].
        /// </summary>
        /// <param name="obj">The object.</param>
        private void OnNewUserCommand(EmptyCommandArgument obj)
        {
            var editUserViewmodel = this.Container.Resolve<IEditUserViewModel>();
            var newUserTO = new UserManagementTO();
            var availableRoles = this.userMgmtService.AllRoles;
            foreach(var role in availableRoles)
            {
                var userRole = new UserRolesInfo { UserRoleName = role };
                newUserTO.AvailableUserRoles.Add(userRole);
            }
            newUserTO.IsActivated = true;
            // The new account starts activated and all roles start unselected. The last argument
            // marks the dialog as creating an account; the list is reloaded only on OK.
            var result = editUserViewmodel.ShowDialog(newUserTO, newUserTO.IsActivated, true);
            if (result != MessageBoxResult.OK)
            {

                return;
            }
            else
            {
                PopulateUserManagementTO(ShowActivatedUserProfiles);
                return;
            }
        }

        /// <summary>
        /// Determines whether this instance can execute OnNewUserCommand command or not.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>
        ///   <c>true</c> if this instance can execute OnNewUserCommand command; otherwise, <c>false</c>.
        /// </returns>
        private static bool OnNewUserCommandCanExecute(EmptyCommandArgument obj)
        {
            return true;
        }


        /// <summary>
        /// Called when [edit user command].
        /// </summary>
        /// <param name="obj">The object.</param>
        private void OnEditUserCommand(EmptyCommandArgument obj)
        {
            var editUserViewmodel = this.Container.Resolve<IEditUserViewModel>();
            // With no selection, originalActivation keeps whatever value the previous edit left in
            // it, and the dialog still receives a null user.
            if (this.SelectedUser != null)
            {
                this.originalActivation = this.SelectedUser.IsActivated;
            }
            // The list is reloaded whatever the dialog returns, so cancelled edits to the bound
            // object are replaced by fresh data from the service.
            editUserViewmodel.ShowDialog(this.SelectedUser, this.originalActivation,false);
            PopulateUserManagementTO(ShowActivatedUserProfiles);
            return;
        }

        /// <summary>
        /// Determines whether this instance can execute OnEditUserCommand command or not.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>
        ///   <c>true</c> if this instance can execute OnEditUserCommand command; otherwise, <c>false</c>.
        /// </returns>
        private static bool OnEditUserCommandCanExecute(EmptyCommandArgument obj)
        {
            return true;
        }


        /// <summary>
        /// Called when [delete user command]. Deletes a user account
        /// </summary>
        /// <param name="obj">The object.</param>
        private void OnDeleteUserCommand(EmptyCommandArgument obj)
        {
            var sessionController = this.Container.Resolve<ISessionController>();
            var session = sessionController.CurrentSession;

            // An account cannot delete itself. The match on user name is exact and case-sensitive.
            // With no user selected the command does nothing.
            if (this.SelectedUser == null)
            {
                return;
            }
            if (session.CurrentUser.UserName.Equals(this.SelectedUser.UserName))
            {
                var snackbarService = this.Container.Resolve<IInformationDialogViewModel>();

                snackbarService.ShowInformation(new RalsatraMessage(MessageKeys.UserManagement_DeleteFailed_msg) ,
                    Labels.Information_lbl);
                return;
            }
            else
            {
                var confirmSelectedItem = this.Container.Resolve<IConfirmationDialogViewModel>();
                if (confirmSelectedItem.ShowConfirmation(new RalsatraMessage(MessageKeys.UserManagement_DeleteConfirmation_msg),
                        Labels.Confirmation_lbl) == MessageBoxResult.OK)
                {
                    // Deletion happens only after the user confirms with OK; any other answer
                    // leaves the account in place, but the grid is still refreshed below.
                    this.userMgmtService.DeleteAccount(this.SelectedUser.UserName);
                }
            }

            /* Refresh the grid */
            PopulateUserManagementTO(this.ShowActivatedUserProfiles);
        }
        /// <summary>
        /// Determines whether this instance can execute OnDeleteUserCommand command or not.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>
        ///   <c>true</c> if this instance can execute OnDeleteUserCommand command; otherwise, <c>false</c>.
        /// </returns>
        private bool OnDeleteUserCommandCanExecute(EmptyCommandArgument obj)
        {
            // Check the appropriate permission
            return (this.Container.Resolve<IPermissionProvider>().CurrentUserHasPermission());
        }



        /// <summary>
        /// Creates the local commands.
        /// </summary>
        private void CreateLocalCommands()
        {
            this.NewUserCommand = new RalsatraCommand(this, this.OnNewUserCommand, OnNewUserCommandCanExecute);
            this.EditUserCommand = new RalsatraCommand(this, this.OnEditUserCommand, OnEditUserCommandCanExecute);
            this.DeleteUserCommand = new RalsatraCommand(this, this.OnDeleteUserCommand, this.OnDeleteUserCommandCanExecute);
            this.RefreshCommand = new RalsatraCommand(this, this.OnRefreshCommand, this.OnRefreshCommandCanExecute);
        }

        /// <summary>
        /// Adds nothing to the base behaviour; it is kept as an override point for command
        /// re-evaluation.
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();
        }
        #endregion


    }
}
