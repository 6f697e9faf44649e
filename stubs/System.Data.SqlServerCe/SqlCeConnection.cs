// Stand-in for SQL Server Compact's SqlCeConnection (System.Data.SqlServerCe): a connection to the
// SQLite file named by "Data Source"; SQL Server Compact's other keywords (Password, ...) do not
// apply to SQLite and are not passed on.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnection : DbConnection
    {
        private string connectionString = string.Empty;
        private SqliteConnection sqliteConnection;

        public SqlCeConnection()
        {
        }

        public SqlCeConnection(string connectionString)
        {
            this.ConnectionString = connectionString;
        }

        public override string ConnectionString
        {
            get
            {
                return this.connectionString;
            }
            set
            {
                if (this.State != ConnectionState.Closed)
                {
                    throw new InvalidOperationException("The connection string cannot be changed while the connection is open.");
                }
                this.ReleaseSqliteConnection();
                this.connectionString = value ?? string.Empty;
            }
        }

        public override string Database => string.Empty;

        public override string DataSource => new SqlCeConnectionStringBuilder(this.connectionString).DataSource;

        /// <summary>
        /// Reports the SQLite engine's version in this stub, unlike SQL Server Compact, which
        /// reports its own server version.
        /// </summary>
        public override string ServerVersion => this.OpenSqliteConnection.ServerVersion;

        public override ConnectionState State => this.sqliteConnection == null ? ConnectionState.Closed : this.sqliteConnection.State;

        /// <summary>The SQLite connection the commands run on; the connection must be open.</summary>
        internal SqliteConnection OpenSqliteConnection
        {
            get
            {
                if (this.State != ConnectionState.Open)
                {
                    throw new InvalidOperationException("The connection is not open.");
                }
                return this.sqliteConnection;
            }
        }

        public override void Open()
        {
            if (this.State != ConnectionState.Closed)
            {
                throw new InvalidOperationException("The connection is already open.");
            }
            if (this.sqliteConnection == null)
            {
                // SQL Server Compact opens existing databases only; SqlCeEngine.CreateDatabase creates them.
                SqliteConnectionStringBuilder sqliteConnectionString = new SqliteConnectionStringBuilder();
                sqliteConnectionString.DataSource = new SqlCeConnectionStringBuilder(this.connectionString).FilePath;
                sqliteConnectionString.FailIfMissing = true;
                this.sqliteConnection = new SqliteConnection(sqliteConnectionString.ToString());
            }
            try
            {
                this.sqliteConnection.Open();
                // SQL Server Compact enforces foreign keys; SQLite does so only when asked.
                using (SqliteCommand command = new SqliteCommand("PRAGMA foreign_keys = ON", this.sqliteConnection))
                {
                    command.ExecuteNonQuery();
                }
            }
            catch (SqliteException ex)
            {
                this.sqliteConnection.Close();
                throw SqlCeException.FromSqlite(ex);
            }
            this.OnStateChange(new StateChangeEventArgs(ConnectionState.Closed, ConnectionState.Open));
        }

        public override void Close()
        {
            if (this.State != ConnectionState.Closed)
            {
                this.sqliteConnection.Close();
                this.OnStateChange(new StateChangeEventArgs(ConnectionState.Open, ConnectionState.Closed));
            }
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException("SQL Server Compact has a single database per file.");
        }

        public new SqlCeCommand CreateCommand()
        {
            return new SqlCeCommand(null, this);
        }

        protected override DbCommand CreateDbCommand()
        {
            return this.CreateCommand();
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            SqliteConnection connection = this.OpenSqliteConnection;
            try
            {
                return new SqlCeTransaction(this, isolationLevel == IsolationLevel.Unspecified
                    ? connection.BeginTransaction()
                    : connection.BeginTransaction(isolationLevel));
            }
            catch (SqliteException ex)
            {
                throw SqlCeException.FromSqlite(ex);
            }
        }

        public override DataTable GetSchema()
        {
            return this.OpenSqliteConnection.GetSchema();
        }

        public override DataTable GetSchema(string collectionName)
        {
            return this.OpenSqliteConnection.GetSchema(collectionName);
        }

        public override DataTable GetSchema(string collectionName, string[] restrictionValues)
        {
            return this.OpenSqliteConnection.GetSchema(collectionName, restrictionValues);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.Close();
                this.ReleaseSqliteConnection();
            }
            base.Dispose(disposing);
        }

        private void ReleaseSqliteConnection()
        {
            if (this.sqliteConnection != null)
            {
                this.sqliteConnection.Dispose();
                this.sqliteConnection = null;
            }
        }
    }
}
