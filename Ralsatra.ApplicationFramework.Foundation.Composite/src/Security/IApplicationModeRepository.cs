namespace Ralsatra.ApplicationFramework.Foundation.Composite.Security
{
    using System.Linq;

    /// <summary>
    /// Supplies the application modes a session can be started in.
    /// </summary>
    public interface IApplicationModeRepository
    {
        IQueryable<ApplicationMode> GetAll();
    }
}
