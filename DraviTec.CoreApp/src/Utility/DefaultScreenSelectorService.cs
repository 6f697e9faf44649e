namespace DraviTec.CoreApp.Utility
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
    using Ralsatra.ApplicationFramework.Foundation.Composite.Services;
    using Ralsatra.ApplicationFramework.Foundation.Exceptions;
    using Microsoft.Practices.Composite.Events;
    using Unity; using Unity.Lifetime;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Internationalization;
    using Ralsatra.ApplicationFramework.Presentation.Commands;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs;
    using Ralsatra.GalteLin.Services;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    #region Using

    #region Resources

    using DraviTec.CoreApp.Resources;

    #endregion

    #endregion

    /// <summary>
    /// Defines a service used by the QGCSA-Base. The service determines the screen view to show up
    /// after application connecting to the server and user has been authorized.
    /// 
    /// This implementation is a basic one, that has no additional new interface.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CSHARP:RecommendedModifierOrder",
        Justification="Makes no sense to change this here - perhaps it is a tool error to flag this.")]
    public class DefaultScreenSelectorService : ServiceBase, IDefaultScreenSelectorService
    {
        #region fields

        private readonly IUnityContainer container;

        #endregion

        #region constructor
        
        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultScreenSelectorService"/> class.
        /// </summary>
        /// <param name="eventAggregator">
        /// The event aggregator.
        /// </param>
        /// <param name="logger">
        /// The logger.
        /// </param>
        public DefaultScreenSelectorService(IEventAggregator eventAggregator, IRalsatraLoggerFacade logger,
                                            IUnityContainer container)
            : base(eventAggregator, logger)
        {
            this.container = container;
        }
        #endregion

        #region IDefaultScreenSelectorService Members

        /// <summary>
        /// Gets the default screen environment key.
        /// </summary>
        /// <returns>
        /// A string representing the key. An empty string if no default screen is available.
        /// </returns>
        public string GetDefaultEnvironmentKey()
        {
            // Resolved on each call, so the session is read at the moment the screen is chosen.
            var sessionController = this.container.Resolve<ISessionController>();

            IList<string> roleList = null;

            if (sessionController.IsSessionActive)
            {
                // An active session is necessary to determine screen matching user
                var user = sessionController.CurrentSession.CurrentUser;

                var credentialStorageService = this.container.Resolve<IUserManagementService>();

                // Service users get a fixed role list and no database lookup, so they always land
                // on "Service".
                if (user.IsServiceUser)
                {
                    roleList = new List<string>();
                    roleList.Add("Service");
                }
                else
                {
                    roleList = credentialStorageService.GetRoles(user.UserName).ToList();
                }

                // A user with no roles is logged and shown an error. The session is then ended,
                // the login command runs again, and an empty key is returned.
                if (roleList.Count() == 0)
                {
                    var errMessage = new RalsatraMessage(ErrorMessages.MessageKeys.DefaultScreenSelector_NoRolesAssigned, new object[] { user.UserName });

                    this.container.Resolve<IRalsatraLoggerFacade>().Log(RalsatraLogCategory.AccessControl,
                                               new RalsatraException(errMessage));

                    var errorDialog = this.container.Resolve<IErrorDialogViewModel>();

                    errorDialog.ShowError(errMessage, Labels.Menu_File_Login);

                    sessionController.EndSession();

                    // Do not do a LogOnCommand.Reset; it will not show the login screens because 
                    // the authentification failed by design -> user has no rights.
                    ((RalsatraParameterCommand<EmptyCommandArgument>)this.container.Resolve<IApplicationCommands>().LogOnCommand).Execute(EmptyCommandArgument.Empty);

                    return string.Empty;
                }

                // Roles are checked in priority order. A user with both Operator and Administrator
                // gets "Home", and Administrator wins over Service.
                if (roleList.Contains("Operator"))
                {
                    return "Home";
                }

                if (roleList.Contains("Administrator"))
                {
                    return "Config";
                }

                if (roleList.Contains("Service"))
                {
                    return "Service";
                }

                // Roles exist but none is known: the role names are logged and the error is shown.
                // The application is then terminated abnormally, and the empty key is still
                // returned.
                var errMessage2 = new RalsatraMessage(ErrorMessages.MessageKeys.DefaultScreenSelector_RoleDatabaseValuesDiffer, roleList.ToArray());
                this.container.Resolve<IRalsatraLoggerFacade>().Log(RalsatraLogCategory.AccessControl,
                                           new RalsatraException(errMessage2));

                var errorDialog2 = this.container.Resolve<IErrorDialogViewModel>();

                errorDialog2.ShowError(errMessage2, Labels.Menu_File_Login);

                this.container.Resolve<IRalsatraBootstrapper>().TerminateAbnormal();

                return string.Empty;
            }
            else
            {
                // Without an active session no screen can be chosen, so this throws instead of
                // returning an empty key.
                var errMessage = new RalsatraMessage(ErrorMessages.MessageKeys.DefaultScreenSelector_NoActiveSession, new object[0]);

                throw new RalsatraException(errMessage);
            }
        }

        #endregion

    }
}
