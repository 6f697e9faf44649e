namespace Ralsatra.ApplicationFramework.Foundation.Data
{
    /// <summary>
    /// Repository of entities identified by an integer id.
    /// </summary>
    /// <typeparam name="TEntity">Entity type</typeparam>
    public interface IRepository<TEntity> : IRepositoryWithTypedId<TEntity, int>
    {
    }
}
