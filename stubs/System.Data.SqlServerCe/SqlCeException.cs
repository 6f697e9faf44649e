// Stand-in for SQL Server Compact's SqlCeException (System.Data.SqlServerCe): the error raised by
// SQLite, with a NativeError in the numbers the callers tell apart; ErrorCode is the HRESULT E_FAIL.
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

        /// <summary>E_FAIL, the HRESULT of every error.</summary>
        private const int Failure = unchecked((int)0x80004005);

        internal SqlCeException(string message)
            : this(message, 0, null)
        {
        }

        private SqlCeException(string message, int nativeError, Exception innerException)
            : base(message, innerException)
        {
            this.HResult = Failure;
            this.NativeError = nativeError;
        }

        /// <summary>The error's number; 0 for an error the callers don't tell apart.</summary>
        public int NativeError { get; private set; }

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
                    errorCode = 0;
                    break;
            }
            return new SqlCeException(sqliteException.Message, errorCode, sqliteException);
        }
    }
}
