// Stand-in for SQL Server Compact's SqlCeParameter (System.Data.SqlServerCe): a command parameter,
// bound as a SQLite parameter of the same name when the command runs.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeParameter : DbParameter
    {
        // Unset, SQLite binds the value by its own type.
        private DbType? dbType;
        private SqlDbType sqlDbType = SqlDbType.NVarChar;

        public SqlCeParameter()
        {
        }

        internal SqlCeParameter(string parameterName, SqlDbType sqlDbType, int size)
        {
            this.ParameterName = parameterName;
            this.SqlDbType = sqlDbType;
            this.Size = size;
        }

        public override DbType DbType
        {
            get { return this.dbType ?? DbType.String; }
            // Setting DbType here leaves SqlDbType as it was, while SQL Server Compact's
            // SqlCeParameter sets each of the two to match when the other is set.
            set { this.dbType = value; }
        }

        public SqlDbType SqlDbType
        {
            get
            {
                return this.sqlDbType;
            }
            set
            {
                this.sqlDbType = value;
                this.dbType = ToDbType(value);
            }
        }

        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;

        public override bool IsNullable { get; set; }

        public override string ParameterName { get; set; }

        public override int Size { get; set; }

        public override string SourceColumn { get; set; }

        public override bool SourceColumnNullMapping { get; set; }

        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;

        public override object Value { get; set; }

        public override void ResetDbType()
        {
            this.dbType = null;
            this.sqlDbType = SqlDbType.NVarChar;
        }

        internal SqliteParameter ToSqliteParameter()
        {
            SqliteParameter parameter = new SqliteParameter(this.ParameterName, this.Value);
            if (this.dbType.HasValue)
            {
                parameter.DbType = this.dbType.Value;
            }
            parameter.Size = this.Size;
            parameter.Direction = this.Direction;
            return parameter;
        }

        private static DbType ToDbType(SqlDbType sqlDbType)
        {
            switch (sqlDbType)
            {
                case SqlDbType.BigInt:
                    return DbType.Int64;
                case SqlDbType.Binary:
                case SqlDbType.Image:
                case SqlDbType.Timestamp:
                case SqlDbType.VarBinary:
                    return DbType.Binary;
                case SqlDbType.Bit:
                    return DbType.Boolean;
                case SqlDbType.DateTime:
                case SqlDbType.SmallDateTime:
                    return DbType.DateTime;
                case SqlDbType.Decimal:
                case SqlDbType.Money:
                case SqlDbType.SmallMoney:
                    return DbType.Decimal;
                case SqlDbType.Float:
                    return DbType.Double;
                case SqlDbType.Int:
                    return DbType.Int32;
                case SqlDbType.Real:
                    return DbType.Single;
                case SqlDbType.SmallInt:
                    return DbType.Int16;
                case SqlDbType.TinyInt:
                    return DbType.Byte;
                case SqlDbType.UniqueIdentifier:
                    return DbType.Guid;
                default:
                    return DbType.String;
            }
        }
    }
}
