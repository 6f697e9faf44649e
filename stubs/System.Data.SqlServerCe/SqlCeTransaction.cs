// Stand-in for SQL Server Compact's SqlCeTransaction (System.Data.SqlServerCe): a SQLite transaction
// on the stand-in's connection.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeTransaction : DbTransaction
    {
        private readonly SqlCeConnection connection;

        internal SqlCeTransaction(SqlCeConnection connection, SqliteTransaction sqliteTransaction)
        {
            this.connection = connection;
            this.SqliteTransaction = sqliteTransaction;
        }

        internal SqliteTransaction SqliteTransaction { get; }

        public override IsolationLevel IsolationLevel => this.SqliteTransaction.IsolationLevel;

        protected override DbConnection DbConnection => this.connection;

        public override void Commit()
        {
            try
            {
                this.SqliteTransaction.Commit();
            }
            catch (SqliteException ex)
            {
                throw SqlCeException.FromSqlite(ex);
            }
        }

        public override void Rollback()
        {
            try
            {
                this.SqliteTransaction.Rollback();
            }
            catch (SqliteException ex)
            {
                throw SqlCeException.FromSqlite(ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.SqliteTransaction.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
