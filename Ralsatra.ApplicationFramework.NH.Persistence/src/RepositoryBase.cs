using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NHibernate;
using NHibernate.Linq;
using NHibernate.Criterion;
using Ralsatra.ApplicationFramework.Foundation.Data;
using Ralsatra.ApplicationFramework.Foundation.Utility;

namespace Ralsatra.ApplicationFramework.NH.Persistence
{
	/// <summary>
	/// The DataMapper provides general functionalities for accessing the database.
	/// </summary>
	public abstract class RepositoryBase<TEntity, TId> : IRepositoryWithTypedId<TEntity, TId> where TEntity : class
	{
		readonly ISessionFactory sessionFactory;

		/// <summary>
		/// Initializes a new instance of the <see cref="RepositoryBase{TEntity, TId}"/> class.
		/// </summary>
		/// <param name="sessionFactory">The session factory.</param>
		protected RepositoryBase(ISessionFactory sessionFactory)
		{
			if (sessionFactory == null)
				throw new ArgumentNullException("sessionFactory");

			this.sessionFactory = sessionFactory;
		}

		/// <summary>
		/// Gets the session.
		/// </summary>
		/// <value>The session.</value>
		[SuppressMessage("Microsoft.Design", "CA1065", Justification = "OL: In this case it is required to throw an exception in a property. The property is only exposed as a protected member.")]
		protected ISession Session
		{
			get
			{
				// Uses the factory's current-session context, so a session must already be bound.
				// Otherwise NHibernate throws, which is why this property carries the suppression
				// above.
				return sessionFactory.GetCurrentSession();
			}
		}

		/// <summary>
		/// Retrieves the unit specified by 'Id'
		/// </summary>
		/// <param name="id">The id.</param>
		/// <returns></returns>
		public TEntity GetById(TId id)
		{
			// Returns null when no row has this id, instead of a proxy.
			return Session.Get<TEntity>(id);
		}

		/// <summary>
		/// Gets all entities of type <typeparamref name="TEntity"/>.
		/// </summary>
		/// <returns>
		/// A list containing the entities.
		/// </returns>
		public IQueryable<TEntity> GetAll()
		{
			// Runs the query at once and loads every row into memory. Further LINQ on the result
			// runs in memory, not in SQL.
			return Session.CreateCriteria<TEntity>().List<TEntity>().AsQueryable();
		}

		public IQueryable<TEntity> GetAllAsLinq()
		{
			// Deferred query: filters composed on it are translated to SQL and only run when the
			// result is enumerated.
			return Session.Query<TEntity>();
		}

		/// <summary>
		/// Save or Update a specific unit
		/// </summary>
		/// <param name="entity">Unit value object</param>
		public void SaveOrUpdate(TEntity entity)
		{
			Session.SaveOrUpdate(entity);
		}

		public void Update(TEntity entity)
		{
			// Unlike SaveOrUpdate, this requires a detached entity that already exists, and it
			// throws if another instance with the same id is already in the session.
			Session.Update(entity);
		}

		public void Delete(TEntity entity)
		{
			// The row is deleted at flush or commit time, not immediately.
			Session.Delete(entity);
		}
	}
}
