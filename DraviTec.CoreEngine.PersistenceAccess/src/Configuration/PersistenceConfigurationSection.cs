using System.Configuration;

namespace DraviTec.CoreEngine.PersistenceAccess.Configuration
{
    /// <summary>
    /// This is the Persistence configuration section object model.
    /// </summary>
    public class PersistenceConfigurationSection : ConfigurationSection
    {
        #region Properties

        /// <summary>
        /// Gets the NH connection string name to use for the database.
        /// </summary>
        /// <value>
        /// The NH connection string name to use for the database.
        /// </value>
        [ConfigurationProperty("ConnectionStringName", DefaultValue = "", IsRequired = false)]
        public string ConnectionStringName
        {
            get
            {
                // With no ConnectionStringName attribute this returns the empty-string default,
                // not null, so a caller must test for empty to spot a missing setting.
                return (string)this["ConnectionStringName"];
            }
        }

        /// <summary>
        /// Gets the NH connection string name to use for the audit trail database.
        /// </summary>
        /// <value>
        /// The NH connection string name to use for the audit trail database.
        /// </value>
        [ConfigurationProperty("AuditTrailConnectionStringName", DefaultValue = "", IsRequired = false)]
        public string AuditTrailConnectionStringName
        {
            get
            {
                // Stays separate from ConnectionStringName so the audit trail can live in its own
                // database; an empty default means the attribute was left out.
                return (string)this["AuditTrailConnectionStringName"];
            }
        }

        /// <summary>
        /// Gets the name of the Membership database.
        /// </summary>
        /// <value>
        /// The Membership database name.
        /// </value>
        [ConfigurationProperty("MembershipDatabaseName", DefaultValue = "", IsRequired = false)]
        public string MembershipDatabaseName
        {
            get
            {
                // Holds a database name, not a connection string name, so the value is used as
                // given rather than looked up among connection strings.
                return (string)this["MembershipDatabaseName"];
            }
        }

        /// <summary>
        /// Gets a value indicating whether the connection is a SQL Server Compact connection.
        /// </summary>
        /// <value>
        /// <c>true</c> for a SQL Server Compact connection; otherwise <c>false</c>.
        /// </value>
        [ConfigurationProperty("IsSqlCeExpressConnection", DefaultValue = "false", IsRequired = false)]
        public bool IsSqlCeExpressConnection
        {
            // Settings.Unset: the configuration system turns the "false" default into a bool
            // before the cast, so when the attribute is left out the cast reads false instead of
            // throwing.
            get
            {
                return (bool)this["IsSqlCeExpressConnection"];
            }
        }
        #endregion
    }
}
