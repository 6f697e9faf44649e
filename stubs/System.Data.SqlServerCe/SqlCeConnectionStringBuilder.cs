// Stand-in for SQL Server Compact's SqlCeConnectionStringBuilder (System.Data.SqlServerCe).
// "Data Source" names the database file, which the stand-in opens as a SQLite file.
using System.Data.Common;
using System.IO;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnectionStringBuilder : DbConnectionStringBuilder
    {
        private const string DataSourceKeyword = "Data Source";
        private const string DataDirectoryMacro = "|DataDirectory|";

        public SqlCeConnectionStringBuilder(string connectionString)
        {
            this.ConnectionString = connectionString;
        }

        public string DataSource
        {
            get
            {
                object value;
                return this.TryGetValue(DataSourceKeyword, out value) ? (string)value : string.Empty;
            }
            set
            {
                this[DataSourceKeyword] = value;
            }
        }

        /// <summary>
        /// The database file named by DataSource: a leading |DataDirectory| is the AppDomain's
        /// "DataDirectory" (else its base directory), and backslashes are the platform's separator.
        /// </summary>
        internal string FilePath
        {
            get
            {
                string path = this.DataSource.Trim();
                if (path.StartsWith(DataDirectoryMacro, StringComparison.OrdinalIgnoreCase))
                {
                    string dataDirectory = AppDomain.CurrentDomain.GetData("DataDirectory") as string;
                    if (string.IsNullOrEmpty(dataDirectory))
                    {
                        dataDirectory = AppDomain.CurrentDomain.BaseDirectory;
                    }
                    path = Path.Combine(dataDirectory, path.Substring(DataDirectoryMacro.Length).TrimStart('\\', '/'));
                }
                return path.Replace('\\', Path.DirectorySeparatorChar);
            }
        }
    }
}
