namespace DraviTec.CoreApp.Utility
{
    /// <summary>
    /// The application's main window, registered in the container by the bootstrapper.
    /// </summary>
    public interface IShell
    {
    }
}
