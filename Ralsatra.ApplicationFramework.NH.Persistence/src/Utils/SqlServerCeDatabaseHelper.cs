using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Reflection;
using Ralsatra.ApplicationFramework.Internationalization;
using NHibernate;
using System.Data.SqlServerCe;
using NHibernate.Cfg;
using NHibernate.Tool.hbm2ddl;
using Environment = System.Environment;

namespace Ralsatra.ApplicationFramework.NH.Persistence.Utils
{
  /// <summary>
  /// Creates a <see cref="ISessionFactory"/> and builds a schema in a SQL CE database for unit testing.
  /// </summary>
  public class SqlServerCeDatabaseHelper : DatabaseHelperBase
  {
    private readonly string connectionString;
    private readonly Configuration baselineConfiguration;
    private readonly bool showSqlOutput;
    private readonly List<Assembly> mappingAssemblies = new List<Assembly>();

    /// <summary>
    /// Initializes a new instance of the <see cref="SqlServerCeDatabaseHelper"/> class.
    /// </summary>
    /// <param name="connectionString">The connection string.</param>
    /// <param name="mappingAssemblies">The mapping assemblies.</param>
    public
    SqlServerCeDatabaseHelper(string connectionString, IEnumerable<Assembly> mappingAssemblies)
    {
      this.connectionString = connectionString;
      foreach (Assembly assembly in mappingAssemblies)
      {
        this.mappingAssemblies.Add(assembly);
      }
      // This constructor always disables SQL output and uses no baseline configuration, so only
      // the mapping assemblies drive the configuration.
      this.baselineConfiguration = null;
      this.showSqlOutput = false;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SqlServerCeDatabaseHelper"/> class.
    /// </summary>
    /// <param name="connectionString">The connection string.</param>
    /// <param name="mappingAssembly">The mapping assembly.</param>
    public
    SqlServerCeDatabaseHelper(string connectionString, Assembly mappingAssembly)
      : this(connectionString, mappingAssembly, null, false)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SqlServerCeDatabaseHelper"/> class.
    /// </summary>
    /// <param name="connectionString">The connection string.</param>
    /// <param name="mappingAssembly">The mapping assembly.</param>
    /// <param name="showSqlOutput">Writes generated SQL statements to the output window if true.</param>
    public
    SqlServerCeDatabaseHelper(string connectionString, Assembly mappingAssembly, bool showSqlOutput)
      : this(connectionString, mappingAssembly, null, showSqlOutput)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SqlServerCeDatabaseHelper"/> class.
    /// </summary>
    /// <param name="connectionString">The connection string.</param>
    /// <param name="baselineConfiguration">Use an existing NHibernate <see cref="Configuration"/>
    /// (e.g. from the current <see cref="ConfigurationAdapter"/>).</param>
    public
    SqlServerCeDatabaseHelper(string connectionString, Configuration baselineConfiguration)
      : this(connectionString, null, baselineConfiguration, false)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SqlServerCeDatabaseHelper"/> class.
    /// </summary>
    /// <param name="connectionString">The connection string.</param>
    /// <param name="baselineConfiguration">Use an existing NHibernate <see cref="Configuration"/>
    /// (e.g. from the current <see cref="ConfigurationAdapter"/>).</param>
    /// <param name="showSqlOutput">Writes generated SQL statements to the output window if true.</param>
    public
    SqlServerCeDatabaseHelper(string connectionString, Configuration baselineConfiguration, bool showSqlOutput)
      : this(connectionString, null, baselineConfiguration, showSqlOutput)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SqlServerCeDatabaseHelper"/> class.
    /// </summary>
    /// <param name="connectionString">The connection string.</param>
    /// <param name="mappingAssembly">The mapping assembly.</param>
    /// <param name="baselineConfiguration">The NHibernate configuration to use.</param>
    /// <param name="showSqlOutput">Writes generated SQL statements to the output window if true.</param>
    protected
    SqlServerCeDatabaseHelper(string connectionString, Assembly mappingAssembly, Configuration baselineConfiguration, bool showSqlOutput)
    {
      this.connectionString = connectionString;
      // A null assembly is stored here when a baseline configuration is passed; it is never
      // reached because GetDefaultConfiguration returns the baseline first.
      this.mappingAssemblies.Add(mappingAssembly);
      this.baselineConfiguration = baselineConfiguration;
      this.showSqlOutput = showSqlOutput;
    }

    private string DbFile
    {
      get
      {
        SqlCeConnectionStringBuilder builder = new SqlCeConnectionStringBuilder(this.connectionString);
        return ReplaceDataDirectory(builder.DataSource);
      }
    }

    /// <inheritdoc />
    public override string ConnectionString => this.connectionString;

    #region Implementation of ISessionFactoryHelper

    /// <inheritdoc />
    protected override ISessionFactory CreateSessionFactory()
    {
      Configuration config = this.GetDefaultConfiguration();
      config.SetProperty("connection.connection_string", this.ConnectionString);
      return config.BuildSessionFactory();
    }

    /// <inheritdoc />
    public override void BuildSchema()
    {
      Configuration config = this.GetDefaultConfiguration();
      config.SetProperty("connection.connection_string", this.ConnectionString);
      config.SetProperty("hbm2ddl.auto", "create");
      // Create(false, true) skips writing the script to the console and executes the DDL against
      // the database, dropping and recreating the mapped tables.
      new SchemaExport(config).Create(false, true);
    }

    private Configuration GetDefaultConfiguration()
    {
      // A supplied configuration is returned as is, so the mapping assemblies and showSqlOutput
      // are ignored, and the connection string set by callers is written into that shared
      // instance.
      if (this.baselineConfiguration != null)
      {
        return this.baselineConfiguration;
      }
      Configuration conf = new Configuration();
      // http://nhibernate.info/blog/2009/04/08/sqlce-part-2-nhibernate-with-sql-server-ce.html
      conf.SetProperty("connection.release_mode", "on_close");
      conf.SetProperty("connection.provider", "NHibernate.Connection.DriverConnectionProvider");
      conf.SetProperty("dialect", "NHibernate.Dialect.SQLiteDialect");
      conf.SetProperty("connection.driver_class", "NHibernate.Driver.SqlServerCeDriver");
      conf.SetProperty("connection.connection_string", this.ConnectionString);
      conf.SetProperty("proxyfactory.factory_class", "NHibernate.Bytecode.DefaultProxyFactoryFactory, NHibernate");
      conf.SetProperty("current_session_context_class", "thread_static");
      conf.SetProperty("show_sql", this.showSqlOutput ? "true" : "false");

      // unit tests typically create/drop db, so don't require mappings to support this
      conf.SetProperty("use_proxy_validator", "false");

      // add mapping assembly
      foreach (Assembly assembly in this.mappingAssemblies)
      {
        conf.AddAssembly(assembly);
      }
      return conf;
    }

    /// <inheritdoc />
    public override void DeleteDatabase()
    {
      // Deleting only the file means a missing database is not an error; the path is resolved from
      // the connection string each time it is read.
      if (File.Exists(this.DbFile))
      {
        File.Delete(this.DbFile);
      }
    }

    /// <inheritdoc />
    public override void CreateDatabase()
    {
      // SqlCeEngine.CreateDatabase fails if the file already exists, so DeleteDatabase is expected
      // to run first.
      using (SqlCeEngine engine = new SqlCeEngine(this.ConnectionString))
      {
        engine.CreateDatabase();
      }
    }

    /// <inheritdoc />
    [SuppressMessage("Microsoft.Security", "CA2100:ReviewSqlQueriesForSecurityVulnerabilities", Justification = "Intentionally building query with string.")]
    public override void ExecuteQueries(Stream queryStream)
    {
      string query;
      using (StreamReader reader = new StreamReader(queryStream))
      {
        query = reader.ReadToEnd();
      }

      // The whole script is sent as one command text, so it must hold a single statement that SQL
      // CE can execute in one call.
      using (SqlCeConnection connection = new SqlCeConnection(this.ConnectionString))
      {
        connection.Open();
        SqlCeCommand command = connection.CreateCommand();
        command.CommandText = query;
        command.ExecuteNonQuery();
      }
    }

    /// <inheritdoc />
    [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", Justification = "File info not used just for opening")]
    public override void ExecuteQueries(string queryFilePathName)
    {
      if (!File.Exists(queryFilePathName))
      {
        string msg = StringFormatter.Format(CultureInfo.CurrentCulture, "File {0} does not exist!", queryFilePathName);
        throw new InvalidOperationException(msg);
      }

      // The stream is disposed here as well as by the StreamReader in the called overload;
      // disposing twice has no further effect.
      FileStream stream = new FileStream(queryFilePathName, FileMode.Open, FileAccess.Read);
      try
      {
        this.ExecuteQueries(stream);
      }
      finally
      {
        stream?.Dispose();
      }
    }

    #endregion

    private static string ReplaceDataDirectory(string inputString)
    {
      string trimmedInputString = inputString.Trim();
      // The emptiness and prefix checks run on the untrimmed string, so leading spaces before the
      // token make it pass through unchanged apart from trimming; a null input has already thrown
      // at the Trim call above.
      if (string.IsNullOrEmpty(inputString) || !inputString.StartsWith("|DataDirectory|", StringComparison.InvariantCultureIgnoreCase))
      {
        return trimmedInputString;
      }

      // The AppDomain "DataDirectory" value takes precedence; the base directory, then the current
      // directory, are fallbacks when it is unset or empty.
      string dataDir = AppDomain.CurrentDomain.GetData("DataDirectory") as string;
      if (string.IsNullOrEmpty(dataDir))
      {
        dataDir = AppDomain.CurrentDomain.BaseDirectory ?? Environment.CurrentDirectory;
      }

      // If every source is empty the path is combined with an empty string, leaving the remainder
      // relative to the current directory.
      if (string.IsNullOrEmpty(dataDir))
      {
        dataDir = string.Empty;
      }

      int index = "|DataDirectory|".Length;
      // A single backslash after the token is skipped because Path.Combine would treat a rooted
      // remainder as absolute and drop the data directory; for example "|DataDirectory|\test.sdf"
      // with a data directory of "C:\out" yields "C:\out\test.sdf".
      if (inputString.Length > "|DataDirectory|".Length &&
          '\\' == inputString["|DataDirectory|".Length])
      {
        index += 1;
      }
      return Path.Combine(dataDir, inputString.Substring(index));
    }
  }
}
