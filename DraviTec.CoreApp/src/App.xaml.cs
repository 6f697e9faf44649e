namespace DraviTec.CoreApp
{
    using System.Windows;

    /// <summary>
    /// The CoreApp: on startup it runs DraviTecBootstrapper, which sets up the container, loads the
    /// modules and shows the shell.
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            new DraviTecBootstrapper(this).Run();
        }
    }
}
