using Unity;
using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace Ralsatra.ApplicationFramework.Presentation.Environments
{
    /// <summary>
    /// The default preview of an environment: it shows the display name of its host
    /// environment, which sets the name on prepare.
    /// </summary>
    public class DefaultEnvironmentPreviewViewModel : ViewModelBase, IDefaultEnvironmentPreviewViewModel
    {
        private IEnvironmentViewModel hostEnvironmentViewModel;

        public DefaultEnvironmentPreviewViewModel(IUnityContainer container)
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
                    this.hostEnvironmentViewModel = value;
                    OnPropertyChanged("HostEnvironmentViewModel");
                }
            }
        }
    }
}
