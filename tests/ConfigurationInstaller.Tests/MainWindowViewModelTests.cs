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
        public void LibraryUpdateTakesTheBundledValuesOfAnInstalledTube()
        {
            using (var databases = new LabwareDatabases())
            {
                databases.Store(LabwareDatabases.Bundled, RepositoryProxyTests.Tube("T1", "Bundled"));
                databases.Store(LabwareDatabases.Library, RepositoryProxyTests.Tube("T1", "Installed"));
                var viewModel = new MainWindowViewModel();
                // What the persistence module registers when the installer starts it.
                var container = (IUnityContainer)typeof(MainWindowViewModel).GetField("container", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(viewModel);
                container.RegisterInstance(databases.SessionFactoryProxy);
                container.RegisterInstance(databases.Logger);
                container.RegisterInstance(LabwareDatabases.Stand<IUnitOfWorkFactory>.In(call => LabwareDatabases.Stand<IUnitOfWork>.In(c => null)));

                // The steps of UpdateLabwareLibraryDb for one tube.
                Call(viewModel, "LoadPlateLabwareLibraryDatabase");
                Call(viewModel, "LoadExistingLabwareDatabase");
                var bundled = container.Resolve<ITubeRepositoryProxy>().FillPleTubes().Single();
                var installed = container.Resolve<ITubeRepositoryProxy>().FillLLTubes().Single();
                Call(viewModel, "UpdateExistingTube", installed, bundled);

                Assert.Equal("Bundled", container.Resolve<ITubeRepositoryProxy>().FillLLTubes().Single().Name);
            }
        }

        private static void Call(MainWindowViewModel viewModel, string method, params object[] arguments)
        {
            typeof(MainWindowViewModel).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(viewModel, arguments);
        }
    }
}
