#define CODE_ANALYSIS

using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.GalteLin.Model;

namespace Ralsatra.ApplicationFramework.TestSupport.Mocks
{
	/// <summary>
	/// Read-only store with a single fixed user. Writes are accepted and ignored, so test state
	/// never changes between calls.
	/// </summary>
	public class UserRepositoryMock : IUserRepository
	{
		#region Constants, Enums  

		private static readonly ApplicationMode anotherApplicationMode = new ApplicationMode("UserDefinedTest", "User Defined Test");

		private static readonly ApplicationMode defaultApplicationMode = new ApplicationMode("Closed", "Closed");

		#endregion

		#region Attributes

		/// <summary>
		/// An iterator, so each read builds a new user with a fresh timestamp; two reads never
		/// return the same instance.
		/// </summary>
		private IEnumerable<UserInfo> Users
		{
			get
			{
				yield return CreateAdminUser();
			}
		}

		/// <summary>
		/// The default application mode.
		/// </summary>
		public static ApplicationMode DefaultApplicationMode
		{
			get
			{
				return defaultApplicationMode;
			}
		}

		/// <summary>
		/// Another application mode.
		/// </summary>
		public static ApplicationMode AnotherApplicationMode
		{
			get
			{
				return anotherApplicationMode;
			}
		}

		#endregion

		#region Private Members
		/// <summary>
		/// Always builds the same user name with the current time and the flag set to true.
		/// </summary>
		private static UserInfo CreateAdminUser()
		{
			var user = new UserInfo("jdoe", System.DateTime.Now, true);

			return user;
		}

		#endregion

		#region Implementation of IRepository<UserInfo>

		/// <summary>
		/// Gets the item from repository by its id or null if not found.
		/// </summary>
		/// <param name="id">Id to look up repository for.</param>
		public UserInfo GetById(int id)
		{
			// The id is ignored. Any id, even zero or negative, returns the one sample user, never
			// null.
			var user = Users.FirstOrDefault();
			return user;
		}

		/// <summary>
		/// Gets the item from repository by its id or null if not found. Eager loads all properties
		/// </summary>
		/// <param name="id">Id to look up repository for.</param>
		public UserInfo EagerGetById(int id)
		{
			// Same as GetById, because the mock has no lazy properties to load eagerly.
			var user = Users.FirstOrDefault();
			return user;
		}

		/// <summary>
		/// Gets all items that are currently present in repository.
		/// </summary>
		public IQueryable<UserInfo> GetAll()
		{
			// Queries run in memory over a fresh sequence each time, so results are new instances
			// on every call.
			return this.Users.AsQueryable();
		}

		/// <summary>
		/// Gets all items as linq items.
		/// </summary>
		/// <returns>List of linq items.</returns>
		public IQueryable<UserInfo> GetAllAsLinq()
		{
			return GetAll();
		}

		/// <summary>
		/// Deletes given item from repository.
		/// </summary>
		/// <param name="entity">Entity to delete from repository.</param>
		public void Delete(UserInfo entity)
		{
		}

		/// <summary>
		/// Adds an item to the repository, saves it and gives the item an id.
		/// </summary>
		/// <param name="entity">Entity to add to repository. This entity receives an unique id.</param>
		[SuppressMessage("Microsoft.Usage", "CA1801", Justification = "JD: Just a mock class.")]
		public int Add(UserInfo entity)
		{
			// Every added entity gets the same result, zero, and nothing is stored.
			return 0;
		}

		/// <summary>
		/// Saves given item to repository or updates it if it is already present in repository.
		/// </summary>
		/// <param name="entity">Entity to save or update.</param>
		public void SaveOrUpdate(UserInfo entity)
		{
		}

		public void Update(UserInfo entity)
		{
		}

		#endregion

		#region Implementation of IUserRepository

		public UserInfo GetByUserName(string userName)
		{
			// Exact, case-sensitive match. Any other name, or null, gives null.
			return Users.FirstOrDefault(user => user.UserName == userName);
		}

		#endregion
	}
}
