namespace DraviTec.CoreApp.Infrastructure.Interfaces
{
    /// <summary>
    /// The file options shown inside the extended file dialogs.
    /// </summary>
    public interface IFileOptionsViewModel : IFileDialogExtensionViewModel
    {
    }
}
