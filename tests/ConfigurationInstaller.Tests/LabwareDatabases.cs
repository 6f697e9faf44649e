[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ConfigurationInstaller.Tests
{
    using System;
    using System.Configuration;
    using System.Data.SqlServerCe;
    using System.IO;
    using System.Reflection;
    using Unity;

    /// <summary>
    /// The installer as its start and OnOkExecute set it up, from its shipped configuration (the
    /// test project's App.config is ConfigurationInstaller's), before its labware merge: the shipped bundle as
    /// "PLE-LL.sdf" and as the copied library "LabwareLibrary.sdf", in a folder of their own.
    /// </summary>
    public sealed class LabwareDatabases : IDisposable
    {
        public const string Bundled = "PLE-LL.sdf";
        public const string Library = "LabwareLibrary.sdf";

        public LabwareDatabases()
        {
            this.Folder = Path.Combine(Path.GetTempPath(), "installer-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(this.Folder);
            AppDomain.CurrentDomain.SetData("DataDirectory", this.Folder);
            foreach (string name in new[] { Bundled, Library })
            {
                File.Copy(ShippedInputsTests.Shipped(typeof(MainWindowViewModel), "DefaultRuntimeLLPath"), Path.Combine(this.Folder, name));
            }

            // The connection strings the start adds (ModifyAndEncryptConfigFile, whose DPAPI protection
            // is Windows-only), here in Mono's configuration in memory, with the files in this folder.
            if (ConfigurationManager.ConnectionStrings["SqlServerCeIdentDb"] == null)
            {
                ConfigurationManager.ConnectionStrings.Add(new ConnectionStringSettings("SqlCePLELLDb", "Data Source=|DataDirectory|\\" + Bundled));
                ConfigurationManager.ConnectionStrings.Add(new ConnectionStringSettings("SqlServerCeIdentDb", "Data Source=|DataDirectory|\\" + Library));
            }

            // Started in its folder, where hibernate.cfg.xml ships.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            Logger.InitializeLogger(this.Folder);
            this.ViewModel = new MainWindowViewModel();
            this.Container = (IUnityContainer)typeof(MainWindowViewModel).GetField("container", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(this.ViewModel);
            Logger.RegisterInstance(this.Container);
            this.Call("InitializePersistenceAccess");
        }

        public string Folder { get; private set; }

        public MainWindowViewModel ViewModel { get; private set; }

        public IUnityContainer Container { get; private set; }

        /// <summary>Runs a private step of the view model.</summary>
        public void Call(string method)
        {
            typeof(MainWindowViewModel).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this.ViewModel, null);
        }

        /// <summary>Runs a statement on the named database, its one value given as @id.</summary>
        public void Execute(string name, string sql, object id)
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
            try
            {
                Directory.Delete(this.Folder, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
