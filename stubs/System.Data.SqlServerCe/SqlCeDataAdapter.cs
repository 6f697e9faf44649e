// Stand-in for SQL Server Compact's SqlCeDataAdapter (System.Data.SqlServerCe): fills data sets
// through a SqlCeCommand on a connection of its own.
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeDataAdapter : DbDataAdapter
    {
        public SqlCeDataAdapter(string selectCommandText, string selectConnectionString)
        {
            this.SelectCommand = new SqlCeCommand(selectCommandText, new SqlCeConnection(selectConnectionString));
        }
    }
}
