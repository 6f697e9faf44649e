namespace DraviTec.CoreApp.Infrastructure
{
    using System.ComponentModel;

    /// <summary>
    /// Whether the code runs inside a designer (where no device or file is touched).
    /// </summary>
    public static class DesignMode
    {
        public static bool DesignModeEnabled
        {
            get { return LicenseManager.UsageMode == LicenseUsageMode.Designtime; }
        }
    }
}
