namespace ConfigurationInstaller.Tests
{
    using System;
    using System.IO;
    using System.Reflection;
    using NLua;
    using Ralsatra.ApplicationFramework.Foundation.Services;
    using Xunit;

    /// <summary>
    /// The installer's inputs as they ship, where its relative paths point from the folder it is
    /// started in (here the tests' output folder, beside which the build lays them out too).
    /// </summary>
    public class ShippedInputsTests
    {
        [Fact]
        public void LuaStepRunsTheShippedScript()
        {
            // As OnOkExecute runs it: a new Lua state, the script file, nothing registered.
            using (Lua lua = new Lua())
            {
                lua.DoFile(Shipped(typeof(MainWindowViewModel), "LuaFilePath"));
            }
        }

        [Fact]
        public void ShippedSetupFileIsSignedAndSelectsQIAcubeHT()
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            var viewModel = new MainWindowViewModel();

            Assert.True((bool)typeof(MainWindowViewModel).GetProperty("QCHTSelected", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(viewModel));
            Assert.True(new TalritroSignerService().VerifySignature(Shipped(typeof(InitialSetupWindowViewModel), "DataSetupFilePath")));
        }

        /// <summary>The full path of an input that a path constant of the installer names.</summary>
        internal static string Shipped(Type type, string constant)
        {
            var relative = (string)type.GetField(constant, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, relative.Replace('\\', Path.DirectorySeparatorChar));
        }
    }
}
