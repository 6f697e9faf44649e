namespace Ralsatra.ApplicationFramework.Foundation.Data
{
    /// <summary>
    /// Marker for all repositories, so they can be handled without knowing the entity type.
    /// </summary>
    public interface IRepository
    {
    }
}
