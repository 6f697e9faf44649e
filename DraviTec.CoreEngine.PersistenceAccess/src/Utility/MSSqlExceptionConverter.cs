/*
 * Turns a database error raised through NHibernate into a more specific exception. It unwraps the
 * provider exception and reads its SQL Server CE native error code to choose a constraint,
 * stale-object or persistence exception. Errors from any other provider go to NHibernate's generic
 * handler, and anything else gets a default persistence exception.
 */
using System;
using System.Data.SqlServerCe;
using NHibernate.Exceptions;

namespace DraviTec.CoreEngine.PersistenceAccess.Utility
{
/// <summary>
/// Conrvert some SQL Exceptions into Domain Exceptions.
/// </summary>
public class MSSqlExceptionConverter : ISQLExceptionConverter
{
public Exception Convert(AdoExceptionContextInfo adoExceptionContextInfo)
{
    SqlCeException sqlEx = null;
    //Convert SQL CE Error List items to allow convertion to specific Exceptions
    if (adoExceptionContextInfo.SqlException != null)
    {
        // Unwraps the provider exception from the ADO error so its native error code can be read.
        Exception dotNetException = ADOExceptionHelper.ExtractDbException(adoExceptionContextInfo.SqlException);
        sqlEx = dotNetException as SqlCeException;
        // Errors that are not from SQL Server CE skip the code switch and get NHibernate's
        // non-specific handling.
        if (sqlEx == null)
        {
            return SQLStateConverter.HandledNonSpecificException(adoExceptionContextInfo.SqlException,
                                                                 adoExceptionContextInfo.Message, adoExceptionContextInfo.Sql);
        }

        int errorCode = sqlEx.NativeError;

        // Unlisted codes leave the switch and reach the default return; with no SqlException at
        // all, that default carries a null inner exception.
        switch (errorCode)
        {
            case 547: 
                return new ConstraintViolationException(adoExceptionContextInfo.Message, sqlEx,
                                                        adoExceptionContextInfo.Sql, null);
            case 3960:
                // Built only from the entity name and id, so the CE exception is not attached.
                return new NHibernate.StaleObjectStateException(adoExceptionContextInfo.EntityName,
                                                     adoExceptionContextInfo.EntityId);
                //Connection Lost
            case 4060:
                // occurs when the db can't be opened
            case 17142:
                // occurs when the resource governor is denying the connection
                return new Ralsatra.ApplicationFramework.Foundation.Exceptions.PersistenceException(new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(Ralsatra.ApplicationFramework.NH.Persistence.Resources.Messages.MessageKeys.DbConnectionLost_Exception), sqlEx);
        }
    }

    // Default PersistenceException
    return new Ralsatra.ApplicationFramework.Foundation.Exceptions.PersistenceException(new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(Ralsatra.ApplicationFramework.NH.Persistence.Resources.Messages.MessageKeys.DbConnectionLost_Exception), sqlEx);
}
}
}
