namespace ConfigurationInstaller.Tests
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using System.Runtime.Serialization;
    using Xunit;

    public class InitialSetupWindowViewModelTests
    {
        /// <summary>
        /// The application running from its install folder "...\Ralsatra\QIAcubeHT\bin" (here a
        /// program of its name in such a folder): the check goes on to show QCHT_Running_Error in
        /// its WPF dialog, which under Mono fails to load PresentationFramework.
        /// </summary>
        [Fact]
        public void QchtRunningCheckReachesItsMessage()
        {
            string folder = Path.Combine(Path.GetTempPath(), "installer-" + Guid.NewGuid().ToString("N"));
            string bin = Path.Combine(folder, "Ralsatra", "QIAcubeHT", "bin");
            Directory.CreateDirectory(bin);
            File.Copy("/bin/sleep", Path.Combine(bin, "QCHT.CoreApp"));
            using (Process application = Process.Start(Path.Combine(bin, "QCHT.CoreApp"), "60"))
            {
                try
                {
                    object viewModel = FormatterServices.GetUninitializedObject(typeof(InitialSetupWindowViewModel));
                    MethodInfo check = typeof(InitialSetupWindowViewModel).GetMethod("CheckQchtApplicationRunning", BindingFlags.Instance | BindingFlags.NonPublic);

                    var error = Assert.Throws<TargetInvocationException>(() => check.Invoke(viewModel, null));

                    Assert.Contains("PresentationFramework", error.InnerException.Message);
                }
                finally
                {
                    application.Kill();
                    Directory.Delete(folder, true);
                }
            }
        }
    }
}
