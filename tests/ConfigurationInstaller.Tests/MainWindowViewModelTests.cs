namespace ConfigurationInstaller.Tests
{
    using System.Linq;
    using System.Reflection;
    using ConfigurationInstaller.RepositoryProxy;
    using DraviTec.CoreEngine.Infrastructure.Interfaces;
    using DraviTec.CoreEngine.ObjectModel.Worktable;
    using Ralsatra.ApplicationFramework.Foundation.Data;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Unity;
    using Xunit;

    public class MainWindowViewModelTests
    {
        [Fact]
        public void OkAndBackAreEnabledOnlyOnceTheProgressReachesTheEnd()
        {
            var viewModel = new MainWindowViewModel();

            viewModel.ProgressPercentage = 60;
            Assert.False(viewModel.IsOKEnabled);
            Assert.False(viewModel.IsBackEnabled);

            viewModel.ProgressPercentage = 100;
            Assert.True(viewModel.IsOKEnabled);
            Assert.True(viewModel.IsBackEnabled);
        }

        [Fact]
        public void LabwareMergeUpdatesAndAddsTheShippedLabwareById()
        {
            using (var databases = new LabwareDatabases(ShippedInputsTests.Shipped(typeof(MainWindowViewModel), "DefaultRuntimeLLPath")))
            {
                var viewModel = new MainWindowViewModel();
                // What the installer's start and the persistence module register.
                ConfigurationInstaller.Logger.InitializeLogger(databases.Folder);
                var container = (IUnityContainer)typeof(MainWindowViewModel).GetField("container", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(viewModel);
                container.RegisterInstance(databases.SessionFactoryProxy);
                container.RegisterInstance(databases.Logger);
                container.RegisterInstance(LabwareDatabases.Stand<IUnitOfWorkFactory>.In(call => LabwareDatabases.Stand<IUnitOfWork>.In(c => null)));
                var tubes = container.Resolve<ITubeRepositoryProxy>();
                var plates = container.Resolve<IPlateRepositoryProxy>();
                Tube tube = tubes.FillPleTubes().First();
                Plate plate = plates.FillPlates().Last();
                // The library as an older bundle left it: the tube under another name, the plate missing.
                databases.Execute(LabwareDatabases.Library, "UPDATE Tube SET Name = 'Installed' WHERE TubeId = @id", tube.TubeId);
                foreach (string table in new[] { "SocketPlateMapping", "AvailablePlate" })
                {
                    databases.Execute(LabwareDatabases.Library, "DELETE FROM " + table + " WHERE PlateId IN (SELECT Id FROM Plate WHERE PlateId = @id)", plate.PlateId);
                }

                databases.Execute(LabwareDatabases.Library, "DELETE FROM Plate WHERE PlateId = @id", plate.PlateId);

                Call(viewModel, "UpdateLabwareLibraryDb");

                Assert.Equal(tube.Name, tubes.FillLLTubes().Single(t => t.TubeId == tube.TubeId).Name);
                Assert.Equal(plates.FillPlates().Select(p => p.PlateId), plates.FillLLPlates().Select(p => p.PlateId));
            }
        }

        private static void Call(MainWindowViewModel viewModel, string method, params object[] arguments)
        {
            typeof(MainWindowViewModel).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(viewModel, arguments);
        }
    }
}
