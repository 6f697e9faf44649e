using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using Ralsatra.ApplicationFramework.Internationalization;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using Configuration = NHibernate.Cfg.Configuration;
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Tool.hbm2ddl;

using SqlConnection = Microsoft.Data.SqlClient.SqlConnection;
using SqlConnectionStringBuilder = System.Data.SqlClient.SqlConnectionStringBuilder;

namespace Ralsatra.ApplicationFramework.NH.Persistence.Utils
{
  /// <summary>
  /// Creates a <see cref="ISessionFactory"/> and builds a schema in a SQL Express database for unit testing.
  /// </summary>
  public class SqlServerExpressDatabaseHelper : DatabaseHelperBase
  {
    private readonly string connectionString;
    private readonly Assembly mappingAssembly;
    private readonly Configuration baselineConfiguration;

    /// <summary>
    /// Initializes a new instance of the <see cref="SqlServerExpressDatabaseHelper"/> class.
    /// </summary>
    /// <param name="connectionString">The connection string.</param>
    /// <param name="mappingAssembly">The mapping assembly.</param>
    public 
    SqlServerExpressDatabaseHelper(string connectionString, Assembly mappingAssembly)
      : this(connectionString, mappingAssembly, null)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SqlServerExpressDatabaseHelper"/> class.
    /// </summary>
    /// <param name="connectionString">The connection string.</param>
    /// <param name="configuration">Use an existing NHibernate <see cref="Configuration"/>
    ///   (e.g. from the current <see cref="ConfigurationAdapter"/>).</param>
    public 
    SqlServerExpressDatabaseHelper(string connectionString, Configuration configuration)
      : this(connectionString, null, configuration)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SqlServerExpressDatabaseHelper"/> class.
    /// </summary>
    /// <param name="connectionString">The connection string.</param>
    /// <param name="mappingAssembly">The mapping assembly.</param>
    /// <param name="configuration">The NHibernate configuration to use.</param>
    protected
    SqlServerExpressDatabaseHelper(string connectionString, Assembly mappingAssembly, Configuration configuration)
    {
      this.connectionString = connectionString;
      this.mappingAssembly = mappingAssembly;
      this.baselineConfiguration = configuration;
    }

    #region Implementation of ISessionFactoryHelper

    /// <inheritdoc />
    public override string ConnectionString => this.connectionString;

    private Configuration GetDefaultConfiguration()
    {
      if (this.baselineConfiguration != null)
      {
        return this.baselineConfiguration;
      }
      // With neither a baseline configuration nor a mapping assembly there is nothing to build a
      // configuration from.
      if (this.mappingAssembly == null)
      {
        throw new InvalidOperationException();
      }

      Configuration conf = new Configuration();
      // Configure() reads the application's NHibernate configuration section first, so the
      // properties set below override any of the same name there.
      conf = conf.Configure();
      conf.SetProperty("connection.provider", "NHibernate.Connection.DriverConnectionProvider");
      conf.SetProperty("dialect", "NHibernate.Dialect.MsSql2008Dialect");

      conf.SetProperty("connection.driver_class", "NHibernate.Driver.SqlClientDriver");
      conf.SetProperty("connection.connection_string", this.ConnectionString);
      conf.SetProperty("proxyfactory.factory_class", "NHibernate.Bytecode.DefaultProxyFactoryFactory, NHibernate");
      conf.SetProperty("current_session_context_class", "thread_static");

      // unit tests typically create/drop db, so don't require mappings to support this
      conf.SetProperty("use_proxy_validator", "false");

      // add mapping assembly
      conf.AddAssembly(this.mappingAssembly);

      return conf;
    }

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
      new SchemaExport(config).Create(false, true);
    }

    private string ServerName
    {
      get
      {
        SqlConnectionStringBuilder connectionStringBuilder = new SqlConnectionStringBuilder(this.ConnectionString);
        // Returns null when the connection string has no server or data source entry; the builder
        // maps keyword synonyms to one key.
        return (string)connectionStringBuilder["Server"];
      }
    }

    private string DatabaseName
    {
      get
      {
        SqlConnectionStringBuilder connectionStringBuilder = new SqlConnectionStringBuilder(this.ConnectionString);
        return (string)connectionStringBuilder["Database"];
      }
    }

    /// <inheritdoc />
    public override void DeleteDatabase()
    {
      // KillDatabase drops the database even with open connections; the pause gives the server
      // time to release it before a following create.
      Server server = GetServer();
      if (server.Databases.Contains(this.DatabaseName))
      {
        server.KillDatabase(this.DatabaseName);
        Thread.Sleep(1000);
      }
    }

    /// <inheritdoc />
    public override void CreateDatabase()
    {
      this.CreateDatabase(this.DatabaseName);
    }

    /// <summary>
    /// Creates the database.
    /// </summary>
    /// <param name="databaseName">Name of the database.</param>
    public void CreateDatabase(string databaseName)
    {
      Server server = GetServer();
      // An existing database is left as is, so creation is idempotent and does not clear old data.
      if (!server.Databases.Contains(databaseName))
      {
        Database database = new Database(server, databaseName);
        database.Create();
      }
    }

    private Server GetServer()
    {
      // The builder recognises any spelling or synonym of the keyword; without integrated security
      // the server is reached by SQL login with user ID and password.
      if (new SqlConnectionStringBuilder(this.ConnectionString).IntegratedSecurity)
      {
        return new Server(this.ServerName);
      }
      SqlConnectionStringBuilder connectiongStringBuilder = new SqlConnectionStringBuilder(this.ConnectionString);
      ServerConnection connection = new ServerConnection(this.ServerName,
        connectiongStringBuilder.UserID, connectiongStringBuilder.Password);
      return new Server(connection);
    }

    /// <inheritdoc />
    public override void ExecuteQueries(Stream queryStream)
    {
      string query;
      using (StreamReader reader = new StreamReader(queryStream))
      {
        query = reader.ReadToEnd();
      }

      using (SqlConnection connection = new SqlConnection(this.ConnectionString))
      {
        // Executing through the management server connection allows scripts split into batches by
        // GO separators, which a plain SqlCommand would reject.
        Server server = new Server(new ServerConnection(connection));
        server.ConnectionContext.ExecuteNonQuery(query);
      }
    }

    /// <inheritdoc />
    public override void ExecuteQueries(string queryFilePathName)
    {
      if (!File.Exists(queryFilePathName))
      {
        string msg = StringFormatter.Format(CultureInfo.CurrentCulture, "File {0} does not exist!", queryFilePathName);
        throw new InvalidOperationException(msg);
      }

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
  }
}
