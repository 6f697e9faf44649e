/*
 * Declares generic repository operations keyed by a typed id. It offers lookup by id and queries
 * returned as IQueryable, so callers can compose filters before the query runs. It also offers
 * save-or-update, update and delete of single entities.
 */
namespace Ralsatra.ApplicationFramework.Foundation.Data
{
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;

    /// <summary>
    ///   General repository interface with a typed id for querying and action interface to persitency.
    /// </summary>
    /// <typeparam name="TEntity">Entity type</typeparam>
    /// <typeparam name="TId">Typed id</typeparam>
    public interface IRepositoryWithTypedId<TEntity, TId> : IRepository
    {
        TEntity GetById(TId id);

        [SuppressMessage(
            "Microsoft.Design", 
            "CA1024", 
            Justification =
                "OL: In this case a property would not state the same semantics. The underlying implementation causes a DB hit, which would not been expected by a standard property call.")]
        IQueryable<TEntity> GetAll();

        /// <summary>
        /// GetAll and GetAllAsLinq have the same signature and return type, so a caller receives an
        /// IQueryable of entities from either one.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Design", 
            "CA1024", 
            Justification =
                "OL: In this case a property would not state the same semantics. The underlying implementation causes a DB hit, which would not been expected by a standard property call.")]
        IQueryable<TEntity> GetAllAsLinq();

        void SaveOrUpdate(TEntity entity);

        void Update(TEntity entity);

        void Delete(TEntity entity);
    }
}
