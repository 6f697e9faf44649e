using Ralsatra.ApplicationFramework.Presentation.Environments;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Unity;

namespace DraviTec.CoreApp.Infrastructure
{
    /// <summary>
    /// The preview an environment shows of itself (on the environment selector): it knows the
    /// environment view model it belongs to and the environment it previews.
    /// </summary>
    public abstract class EnvironmentPreviewViewModelBase : ViewModelBase, IEnvironmentPreviewViewModel
    {
        private IEnvironmentViewModel hostEnvironmentViewModel;

        protected EnvironmentPreviewViewModelBase(IUnityContainer container)
            : base(container)
        {
        }

        public IEnvironmentViewModel HostEnvironmentViewModel
        {
            get
            {
                return this.hostEnvironmentViewModel;
            }

            set
            {
                if (this.hostEnvironmentViewModel != value)
                {
                    if (this.hostEnvironmentViewModel != null)
                    {
                        this.hostEnvironmentViewModel.ViewModelStateChanged -= this.HostEnvironmentViewModel_ViewModelStateChanged;
                    }

                    this.hostEnvironmentViewModel = value;
                    if (value != null)
                    {
                        value.ViewModelStateChanged += this.HostEnvironmentViewModel_ViewModelStateChanged;
                    }

                    this.OnPropertyChanged("HostEnvironmentViewModel");
                    this.OnPropertyChanged("Environment");
                }
            }
        }

        /// <summary>
        /// The host environment entered Prepared or Active: IsEnvironmentActive may have changed.
        /// </summary>
        private void HostEnvironmentViewModel_ViewModelStateChanged(object sender, System.EventArgs e)
        {
            this.OnPropertyChanged("IsEnvironmentActive");
        }

        /// <summary>
        /// Gets whether the environment this preview belongs to is the active one.
        /// </summary>
        public bool IsEnvironmentActive
        {
            get { return this.hostEnvironmentViewModel != null && this.hostEnvironmentViewModel.State == ViewModelState.Active; }
        }

        /// <summary>
        /// Gets whether the environment this preview belongs to can be activated.
        /// </summary>
        public bool IsEnvironmentEnabled
        {
            get { return this.hostEnvironmentViewModel != null && this.hostEnvironmentViewModel.CanActivate; }
        }

        /// <summary>
        /// Gets the environment the preview shows.
        /// </summary>
        public abstract ApplicationEnvironment Environment { get; }
    }
}
