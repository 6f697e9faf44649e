namespace Ralsatra.ApplicationFramework.Foundation.Services
{
    /// <summary>
    /// Marker for the application's services.
    /// </summary>
    public interface IService
    {
    }
}
