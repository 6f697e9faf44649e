namespace DraviTec.CoreApp.Configuration.Services
{
    using System.Linq;
    using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
    using Ralsatra.ApplicationFramework.Presentation.Utility;

    /// <summary>
    /// The application modes a session of the application can be started in: the application
    /// knows only the standard mode.
    /// </summary>
    public class ApplicationModes : IApplicationModeRepository
    {
        public IQueryable<ApplicationMode> GetAll()
        {
            return new[] { StandardApplicationModes.DefaultApplicationMode }.AsQueryable();
        }
    }
}
