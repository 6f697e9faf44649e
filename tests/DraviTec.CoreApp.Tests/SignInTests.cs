namespace DraviTec.CoreApp.Tests
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Web.Security;

    using Microsoft.Practices.Composite.Events;
    using Mono.Cecil;
    using Ralsatra.ApplicationFramework.Foundation.Composite.Resources;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Security;
    using Ralsatra.ApplicationFramework.TestSupport.Utility;
    using Ralsatra.GalteLin;
    using Ralsatra.GalteLin.Model;
    using Ralsatra.GalteLin.Services;
    using Ralsatra.GalteLin.Wrapper;
    using Unity;

    using DraviTec.CoreApp.Configuration.Services;
    using DraviTec.CoreApp.Utility;
    using Xunit;

    public class SignInTests
    {
        /// <summary>
        /// Under the application's configuration, on a copy of the Membership.sdf it ships: the
        /// shipped administrator's first sign-in asks for a new password; a new user signs in, is
        /// locked out by the fifth wrong password, and signs in again once the user management
        /// activates it.
        /// </summary>
        [Fact]
        public void UsersSignInAndAreLockedOutAndUnlockedOnTheShippedMembershipDatabase()
        {
            OnACopyOfTheShippedMembershipDatabase((container, authentication) =>
            {
                AuthenticationResult administrator = authentication.CheckCredentials("Admin#123", "administrator");
                Assert.Equal(AuthenticationStatus.PasswordExpired, administrator.Status);
                Assert.Equal(new[] { "Administrator" }, administrator.Roles);

                MembershipCreateStatus status;
                container.Resolve<IMembershipWrapper>().CreateUser("jdoe", "Secret#1", "jdoe@lab.test", null, null, true, out status);
                Assert.Equal(MembershipCreateStatus.Success, status);
                container.Resolve<IRolesWrapper>().AddUserToRole("jdoe", "Operator");
                Assert.Equal(AuthenticationStatus.Success, authentication.CheckCredentials("Secret#1", "jdoe").Status);

                Assert.Equal(
                    new[] { AuthenticationStatus.InvalidUserNameOrPassword, AuthenticationStatus.InvalidUserNameOrPassword, AuthenticationStatus.InvalidUserNameOrPassword, AuthenticationStatus.InvalidUserNameOrPassword, AuthenticationStatus.PasswordWrongTooManyTimes },
                    Enumerable.Range(0, 5).Select(i => authentication.CheckCredentials("wrong#1", "jdoe").Status).ToArray());
                Assert.Equal(AuthenticationStatus.PasswordWrongTooManyTimes, authentication.CheckCredentials("Secret#1", "jdoe").Status);

                // The user management's OK for an active user (the edit-user dialog's Save, read from
                // its IL: the dialog names WPF types) activates it with ActivateUser.
                MethodDefinition save = AssemblyDefinition.ReadAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Ralsatra.ApplicationFramework.Presentation.dll")).MainModule
                    .GetType("Ralsatra.ApplicationFramework.Presentation.Dialogs.UserManagement.EditUserViewModel").Methods.Single(method => method.Name == "Save");
                Assert.Contains(save.Body.Instructions, instruction => (instruction.Operand as MethodReference)?.FullName == "System.Void Ralsatra.GalteLin.Services.IUserManagementService::ActivateUser(System.String)");
                container.Resolve<IUserManagementService>().ActivateUser("jdoe");
                Assert.Equal(AuthenticationStatus.Success, authentication.CheckCredentials("Secret#1", "jdoe").Status);
            });
        }

        /// <summary>
        /// A new password under the shipped settings (the change-password dialog's policy, the
        /// provider's rules): one the provider refuses fails the dialog's own check, which shows its
        /// too-weak message, and the old password stays (also when the user management sets it); one
        /// the dialog's check passes is stored.
        /// </summary>
        [Fact]
        public void ThePasswordDialogRefusesWhatTheProviderRefusesAndWhatItAcceptsIsStored()
        {
            OnACopyOfTheShippedMembershipDatabase((container, authentication) =>
            {
                PasswordPolicyType policy = container.Resolve<ISecurityConfiguration>().PasswordPolicyType;

                Assert.Equal(AuthenticationStatus.NewPasswordTooWeak, authentication.ChangePassword("Admin#123", "Abc#12", "administrator").Status);
                Assert.Equal(AuthenticationStatus.NewPasswordTooWeak, authentication.ResetPassword("Abc#12", "administrator").Status);
                Assert.False(PasswordValidator.Validate("Abc#12", policy));
                Assert.Equal(AuthenticationStatus.PasswordExpired, authentication.CheckCredentials("Admin#123", "administrator").Status);

                Assert.True(PasswordValidator.Validate("Abcdefg1", policy));
                Assert.Equal(AuthenticationStatus.ChangePasswordSuccessful, authentication.ChangePassword("Admin#123", "Abcdefg1", "administrator").Status);
                Assert.Equal(AuthenticationStatus.Success, authentication.CheckCredentials("Abcdefg1", "administrator").Status);
            });
        }

        /// <summary>
        /// The shipped role-permission table: the operator's, the administrator's and the service
        /// user's (the role the session controller asks for) permissions.
        /// </summary>
        [Fact]
        public void EachRoleGetsItsPermissionsFromTheShippedAssignment()
        {
            var permissionProvider = new PermissionProvider(new EventAggregator(), new ConsoleLogger());

            Assert.Equal(new[] { "mayEnterHomeEnvironment", "mayEnterExperimentEnvironment" }, permissionProvider.GetPermissions(new[] { "Operator" }));
            Assert.Equal(
                new[] { "mayManageUsers", "mayRequestPasswordViaMail", "CalibrationConfigurationTabAccess", "ViewLabwareManagerTabPermission", "GeneralSettingsPermissionKey", "AdvancedSettingsUpdatePermissionName" },
                permissionProvider.GetPermissions(new[] { "Administrator" }));
            Assert.Equal(
                new[] { "Maintenance_Execute", "Maintenance_Update", "CalibrationConfigurationTabAccess", "InstallationRecordsInstallInstrument", "COMMON_DIALOGS_CALIBRATION", "privilege_calibration", "463" },
                permissionProvider.GetPermissions(new[] { Messages.ServiceUserKey }));
        }

        /// <summary>
        /// Runs the test in a folder holding a copy of the shipped Membership.sdf, with the user
        /// services registered as the modules register them.
        /// </summary>
        private static void OnACopyOfTheShippedMembershipDatabase(Action<IUnityContainer, IAuthenticationService> test)
        {
            string folder = Path.Combine(Path.GetTempPath(), "membership-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Membership.sdf"), Path.Combine(folder, "Membership.sdf"));
            string workingDirectory = Environment.CurrentDirectory;
            Environment.CurrentDirectory = folder;
            try
            {
                var container = new UnityContainer();
                container.RegisterType<ISecurityConfiguration, SecurityConfiguration>();
                new QiaAuthModule(container).Initialize();
                test(container, container.Resolve<IAuthenticationService>());
            }
            finally
            {
                Environment.CurrentDirectory = workingDirectory;
                Directory.Delete(folder, true);
            }
        }
    }
}
