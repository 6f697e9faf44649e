namespace DraviTec.CoreApp
{
    using System.Windows;
    using DraviTec.CoreApp.Utility;

    /// <summary>
    /// The main window. DraviTecBootstrapper creates it, registers it as IShell, and shows it once
    /// the modules are initialised.
    /// </summary>
    public partial class Shell : Window, IDraviTecShell
    {
        public Shell()
        {
            InitializeComponent();
        }

        public bool IsReadyForAutomationFixture { get; set; }
    }
}
