// Stand-in for the SQL Server Compact providers (ErikEJ.SqlCeMembership): the database the three
// providers share, named by the connection string their configuration gives (connectionStringName).
// Its tables (Users, Roles, UsersInRoles, Profiles) are those of DraviTec.CoreApp's Membership.sql.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Configuration.Provider;
using System.Data.SqlServerCe;

namespace ErikEJ.SqlCeMembership
{
    internal sealed class MembershipDatabase
    {
        private readonly string connectionString;

        public MembershipDatabase(NameValueCollection config)
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[config["connectionStringName"] ?? string.Empty];
            if (settings == null)
            {
                throw new ProviderException("The connection string " + config["connectionStringName"] + " is not configured.");
            }
            this.connectionString = settings.ConnectionString;
        }

        /// <summary>Runs a statement; the arguments are its parameters @p0, @p1, ….</summary>
        public int Execute(string sql, params object[] arguments)
        {
            using (SqlCeConnection connection = new SqlCeConnection(this.connectionString))
            using (SqlCeCommand command = CreateCommand(connection, sql, arguments))
            {
                connection.Open();
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>The rows a query returns, each as its column values.</summary>
        public List<object[]> Query(string sql, params object[] arguments)
        {
            List<object[]> rows = new List<object[]>();
            using (SqlCeConnection connection = new SqlCeConnection(this.connectionString))
            using (SqlCeCommand command = CreateCommand(connection, sql, arguments))
            {
                connection.Open();
                using (SqlCeDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        object[] row = new object[reader.FieldCount];
                        reader.GetValues(row);
                        rows.Add(row);
                    }
                }
            }
            return rows;
        }

        private static SqlCeCommand CreateCommand(SqlCeConnection connection, string sql, object[] arguments)
        {
            SqlCeCommand command = new SqlCeCommand(sql, connection);
            for (int i = 0; i < arguments.Length; i++)
            {
                command.Parameters.AddWithValue("@p" + i, arguments[i] ?? DBNull.Value);
            }
            return command;
        }
    }
}
