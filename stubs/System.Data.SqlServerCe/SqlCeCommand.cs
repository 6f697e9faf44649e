// Stand-in for SQL Server Compact's SqlCeCommand (System.Data.SqlServerCe): each execution runs the
// command text with its parameters as a SQLite command; SQLite errors come back as SqlCeException.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeCommand : DbCommand
    {
        private readonly SqlCeParameterCollection parameters = new SqlCeParameterCollection();
        private SqlCeConnection connection;
        private SqlCeTransaction transaction;

        public SqlCeCommand()
        {
        }

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            this.CommandText = commandText;
            this.connection = connection;
        }

        public override string CommandText { get; set; }

        public override int CommandTimeout { get; set; }

        public override CommandType CommandType { get; set; } = CommandType.Text;

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource { get; set; }

        public new SqlCeParameterCollection Parameters => this.parameters;

        protected override DbConnection DbConnection
        {
            get { return this.connection; }
            set { this.connection = (SqlCeConnection)value; }
        }

        protected override DbParameterCollection DbParameterCollection => this.parameters;

        protected override DbTransaction DbTransaction
        {
            get { return this.transaction; }
            set { this.transaction = (SqlCeTransaction)value; }
        }

        public override void Cancel()
        {
        }

        /// <summary>
        /// Prepare does nothing in this stub, unlike SQL Server Compact, which creates a compiled
        /// version of the command on the data source.
        /// </summary>
        public override void Prepare()
        {
        }

        protected override DbParameter CreateDbParameter()
        {
            return new SqlCeParameter();
        }

        public override int ExecuteNonQuery()
        {
            using (SqliteCommand command = this.CreateSqliteCommand())
            {
                try
                {
                    return command.ExecuteNonQuery();
                }
                catch (SqliteException ex)
                {
                    throw SqlCeException.FromSqlite(ex);
                }
            }
        }

        public override object ExecuteScalar()
        {
            using (SqliteCommand command = this.CreateSqliteCommand())
            {
                try
                {
                    return command.ExecuteScalar();
                }
                catch (SqliteException ex)
                {
                    throw SqlCeException.FromSqlite(ex);
                }
            }
        }

        public new SqlCeDataReader ExecuteReader()
        {
            return (SqlCeDataReader)this.ExecuteDbDataReader(CommandBehavior.Default);
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            SqliteCommand command = this.CreateSqliteCommand();
            try
            {
                return new SqlCeDataReader(command.ExecuteReader(behavior), command);
            }
            catch (SqliteException ex)
            {
                command.Dispose();
                throw SqlCeException.FromSqlite(ex);
            }
        }

        private SqliteCommand CreateSqliteCommand()
        {
            if (this.connection == null)
            {
                throw new InvalidOperationException("The command has no connection.");
            }
            SqliteCommand command = new SqliteCommand(this.CommandText, this.connection.OpenSqliteConnection, this.transaction?.SqliteTransaction);
            command.CommandType = this.CommandType;
            foreach (SqlCeParameter parameter in this.parameters)
            {
                command.Parameters.Add(parameter.ToSqliteParameter());
            }
            return command;
        }
    }
}
