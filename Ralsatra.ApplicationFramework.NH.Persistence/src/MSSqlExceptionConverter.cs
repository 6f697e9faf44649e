using System;
using System.Data.SqlClient;
using NHibernate;
using NHibernate.Exceptions;
using Ralsatra.ApplicationFramework.Foundation.Exceptions;
using Ralsatra.ApplicationFramework.Internationalization;
using static Ralsatra.ApplicationFramework.NH.Persistence.Resources.Messages;

namespace Ralsatra.ApplicationFramework.NH.Persistence
{
	/// <summary>
	///  Convert db specific exceptions into to hibernate and ralsatra-based exceptions
	/// </summary>
	public class MSSqlExceptionConverter : ISQLExceptionConverter
	{
		/// <summary>
		/// Converts the specified ado exception context info.
		/// </summary>
		/// <param name="adoExceptionContextInfo">The ado exception context info.</param>
		/// <returns></returns>
		public Exception Convert(AdoExceptionContextInfo adoExceptionContextInfo)
		{
			// a) First, extract the db-specific SqlException
			var sqlexception = ADOExceptionHelper.ExtractDbException(adoExceptionContextInfo.SqlException) as SqlException;

			// When the inner exception is not a SqlException, every specific mapping is skipped
			// and the generic NHibernate conversion below handles it.
			if (sqlexception != null)
			{
				// Check specific NativeErrorCode first
				switch(sqlexception.Number)
				{
					// Returned as NHibernate's ConstraintViolationException so that callers can
					// catch it apart from other ADO errors; the constraint name is passed as null.
					case 547: // The INSERT, UPDATE and DELETE statements conflict with a FOREIGN KEY constraint 
						return new ConstraintViolationException(
							    adoExceptionContextInfo.Message,
							    sqlexception,
							    adoExceptionContextInfo.Sql, null);

					// Maps the snapshot-isolation conflict to the same stale-state exception that
					// optimistic versioning raises, so one catch handles both.
					case 3960: // The UPDATE statement conflicts with a concurrent update (snapshot isolation)
						return new StaleObjectStateException(adoExceptionContextInfo.EntityName, adoExceptionContextInfo.EntityId);

					// From http://www.masterdotnet.com/Tips/Tip.aspx?tid=1383, which error codes correspond to SQLException Class 08.
					case 4060: // DB is not reachable
					// Both codes share the connection-lost message so the caller sees a single
					// framework error for an unreachable database.
					case 17142: // DB is not reachable
						return new PersistenceException(new RalsatraMessage(MessageKeys.DbConnectionLost_Exception), sqlexception);

					// Any error not matched above with a severity class of 20 or higher is treated
					// as a lost connection, so case 3960 and the others are checked first.
					default:
						// Connection exception, see http://www.ibm.com/developerworks/data/library/techarticle/0303hubel/index.html#table2
						if (System.Convert.ToInt32(sqlexception.Class) >= 20)
						{
							return new PersistenceException(new RalsatraMessage(MessageKeys.DbConnectionLost_Exception), sqlexception);
						}
						// Lower severities fall through to the generic NHibernate conversion.
						break;
				}
			}

			// Default: use NHibernate method
			return SQLStateConverter.HandledNonSpecificException(
				adoExceptionContextInfo.SqlException,
				adoExceptionContextInfo.Message,
				adoExceptionContextInfo.Sql);
		}
	}
}
