[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ConfigurationInstaller.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlServerCe;
    using System.IO;
    using System.Runtime.Remoting.Messaging;
    using System.Runtime.Remoting.Proxies;
    using DraviTec.CoreEngine.Infrastructure.Interfaces;
    using NHibernate;
    using NHibernate.Tool.hbm2ddl;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Configuration = NHibernate.Cfg.Configuration;

    /// <summary>
    /// The two labware databases the installer works on, new and empty or copies of the shipped
    /// bundle, in a folder of their own: the bundled "PLE-LL.sdf" and the copied
    /// "LabwareLibrary.sdf", each with a session factory,
    /// handed out by name as the engine's session factory proxy does.
    /// </summary>
    public sealed class LabwareDatabases : IDisposable
    {
        public const string Bundled = "PLE-LL.sdf";
        public const string Library = "LabwareLibrary.sdf";

        private readonly Dictionary<string, ISessionFactory> factories = new Dictionary<string, ISessionFactory>();

        /// <param name="shipped">The shipped bundle, which both databases then start as; null for new ones.</param>
        public LabwareDatabases(string shipped = null)
        {
            this.Folder = Path.Combine(Path.GetTempPath(), "installer-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(this.Folder);
            AppDomain.CurrentDomain.SetData("DataDirectory", this.Folder);
            foreach (string name in new[] { Bundled, Library })
            {
                string connectionString = "Data Source=|DataDirectory|\\" + name;
                if (shipped != null)
                {
                    File.Copy(shipped, Path.Combine(this.Folder, name));
                }
                else
                {
                    using (var engine = new SqlCeEngine(connectionString))
                    {
                        engine.CreateDatabase();
                    }
                }

                var configuration = new Configuration();
                configuration.SetProperty(NHibernate.Cfg.Environment.ConnectionDriver, "NHibernate.Driver.SqlServerCeDriver");
                configuration.SetProperty(NHibernate.Cfg.Environment.Dialect, "NHibernate.Dialect.SQLiteDialect");
                configuration.SetProperty(NHibernate.Cfg.Environment.ConnectionString, connectionString);
                configuration.SetProperty(NHibernate.Cfg.Environment.CurrentSessionContextClass, "thread_static");
                configuration.SetProperty(NHibernate.Cfg.Environment.QuerySubstitutions, "true 1, false 0");
                configuration.SetProperty(NHibernate.Cfg.Environment.Hbm2ddlKeyWords, "auto-quote");
                configuration.AddAssembly("DraviTec.CoreEngine.ObjectModel");
                if (shipped == null)
                {
                    new SchemaExport(configuration).Create(false, true);
                }

                this.factories.Add(name, configuration.BuildSessionFactory());
            }

            this.SessionFactoryProxy = Stand<ISessionFactoryProxy>.In(call => call.MethodName == "GetFactory" ? this.factories[(string)call.InArgs[0]] : null);
            this.Logger = Stand<IRalsatraLoggerFacade>.In(call => null);
        }

        public string Folder { get; private set; }

        public ISessionFactoryProxy SessionFactoryProxy { get; private set; }

        public IRalsatraLoggerFacade Logger { get; private set; }

        /// <summary>Stores the entities in the named database, as the bundle or the library holds them.</summary>
        public void Store(string name, params object[] entities)
        {
            using (ISession session = this.factories[name].OpenSession())
            using (ITransaction transaction = session.BeginTransaction())
            {
                foreach (object entity in entities)
                {
                    session.Save(entity);
                }

                transaction.Commit();
            }
        }

        /// <summary>Runs a statement on the named database, its one value given as @id.</summary>
        public void Execute(string name, string sql, string id)
        {
            using (var connection = new SqlCeConnection("Data Source=" + Path.Combine(this.Folder, name)))
            using (var command = new SqlCeCommand(sql, connection))
            {
                command.Parameters.AddWithValue("@id", id);
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            foreach (ISessionFactory factory in this.factories.Values)
            {
                factory.Close();
            }

            try
            {
                Directory.Delete(this.Folder, true);
            }
            catch (IOException)
            {
            }
        }

        /// <summary>An interface implementation whose calls all go to one function.</summary>
        internal class Stand<T> : RealProxy
        {
            private readonly Func<IMethodCallMessage, object> answer;

            private Stand(Func<IMethodCallMessage, object> answer)
                : base(typeof(T))
            {
                this.answer = answer;
            }

            public static T In(Func<IMethodCallMessage, object> answer)
            {
                return (T)new Stand<T>(answer).GetTransparentProxy();
            }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                return new ReturnMessage(this.answer(call), null, 0, call.LogicalCallContext, call);
            }
        }
    }
}
