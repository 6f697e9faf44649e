namespace DraviTec.CoreApp.Configuration.Dialogs.UserManagement
{
    using Unity;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.UserManagement;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// The user management tab of the configuration environment. It shows the application
    /// framework's user management in its region.
    /// </summary>
    public class UserManagerViewModel : CompositeViewModelBase, IUserManagerViewModel
    {
        /// <summary>
        /// The region of the <see cref="UserManagerView"/> the user management is shown in.
        /// </summary>
        private const string UserManagementRegion = "UserManagementRegion";

        public UserManagerViewModel(IUnityContainer container)
            : base(container)
        {
        }

        protected override void RegisterChildViewModels()
        {
            AddChildViewModel(UserManagementRegion, Container.Resolve<IUserManagementViewModel>());
        }
    }
}
