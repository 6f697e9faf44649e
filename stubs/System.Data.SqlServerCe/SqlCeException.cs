// Stand-in for SQL Server Compact's SqlCeException (System.Data.SqlServerCe): the error raised by
// SQLite, with an ErrorCode in the numbers the callers tell apart.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeException : DbException
    {
        /// <summary>A constraint (foreign key, unique, not null, check) was violated.</summary>
        private const int ConstraintViolation = 547;

        /// <summary>The database file cannot be opened.</summary>
        private const int CannotOpenDatabase = 4060;

        /// <summary>E_FAIL, the code of any other error.</summary>
        private const int Failure = unchecked((int)0x80004005);

        internal SqlCeException(string message)
            : this(message, Failure, null)
        {
        }

        private SqlCeException(string message, int errorCode, Exception innerException)
            : base(message, innerException)
        {
            this.HResult = errorCode;
        }

        internal static SqlCeException FromSqlite(SqliteException sqliteException)
        {
            int errorCode;
            switch (sqliteException.ErrorCode)
            {
                case SQLiteErrorCode.Constraint:
                    errorCode = ConstraintViolation;
                    break;
                case SQLiteErrorCode.CantOpen:
                case SQLiteErrorCode.NotADatabase:
                case SQLiteErrorCode.Perm:
                    errorCode = CannotOpenDatabase;
                    break;
                default:
                    errorCode = Failure;
                    break;
            }
            return new SqlCeException(sqliteException.Message, errorCode, sqliteException);
        }
    }
}
