namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable
{
    /// <summary>
    /// The exception dialog as the worktable view resolves it.
    /// </summary>
    public interface IConcreteExceptionDialogUIViewModel : IExceptionDialogUIViewModel
    {
    }
}
