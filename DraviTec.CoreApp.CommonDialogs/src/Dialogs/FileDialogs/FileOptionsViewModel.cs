namespace DraviTec.CoreApp.CommonDialogs.Dialogs.FileDialogs
{
    using Unity;

    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    using DraviTec.CoreApp.Infrastructure.Interfaces;

    /// <summary>
    /// The file options shown inside the extended file dialogs. It takes the path and the file type
    /// filter the dialog hands it and sets no condition of its own, so it is always valid.
    /// </summary>
    public class FileOptionsViewModel : ViewModelBase, IFileOptionsViewModel
    {
        private string selectedPath;

        private string selectedFilterEntry;

        /// <summary>
        /// Initializes a new instance of the <see cref="FileOptionsViewModel"/> class.
        /// </summary>
        /// <param name="container">The Unity container.</param>
        public FileOptionsViewModel(IUnityContainer container)
            : base(container)
        {
        }

        /// <summary>
        /// Gets a value indicating whether the options are valid; they always are.
        /// </summary>
        public bool IsViewModelValid
        {
            get { return true; }
        }

        /// <summary>
        /// Gets or sets the path chosen in the dialog.
        /// </summary>
        public string SelectedPath
        {
            get { return this.selectedPath; }
            set
            {
                if (this.selectedPath != value)
                {
                    this.selectedPath = value;
                    this.OnPropertyChanged("SelectedPath");
                }
            }
        }

        /// <summary>
        /// Gets or sets the file type filter chosen in the dialog.
        /// </summary>
        public string SelectedFilterEntry
        {
            get { return this.selectedFilterEntry; }
            set
            {
                if (this.selectedFilterEntry != value)
                {
                    this.selectedFilterEntry = value;
                    this.OnPropertyChanged("SelectedFilterEntry");
                }
            }
        }
    }
}
