using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.FileDialogs
{
    /// <summary>
    /// Interaction logic for FileOptionsView.xaml: the view of the FileOptionsViewModel.
    /// </summary>
    public partial class FileOptionsView : QiaViewBase, IFileOptionsView
    {
        public FileOptionsView()
        {
            this.InitializeComponent();
        }
    }
}
