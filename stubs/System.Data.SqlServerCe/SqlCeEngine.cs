// Stand-in for SQL Server Compact's SqlCeEngine (System.Data.SqlServerCe): CreateDatabase creates
// the SQLite file named by the connection string's Data Source.
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeEngine : IDisposable
    {
        private readonly string connectionString;

        public SqlCeEngine(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public void CreateDatabase()
        {
            string filePath = new SqlCeConnectionStringBuilder(this.connectionString).FilePath;
            if (File.Exists(filePath))
            {
                throw new SqlCeException("The database file already exists. [ Data Source = " + filePath + " ]");
            }
            SqliteConnection.CreateFile(filePath);
        }

        public void Dispose()
        {
        }
    }
}
