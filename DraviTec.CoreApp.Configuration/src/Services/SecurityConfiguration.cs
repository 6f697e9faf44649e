namespace DraviTec.CoreApp.Configuration.Services
{
    using System;
    using System.Configuration;
    using System.Reflection;
    using Ralsatra.GalteLin.Model;
    using Ralsatra.GalteLin.Services;

    /// <summary>
    /// The security settings of the application: its name and version come from the running
    /// application, the session and password rules from the application configuration
    /// (appSettings AutoLockTimeSpan, PasswordPolicyType, PasswordHistoryCount); without them a
    /// session is not locked on idle, passwords follow the strict policy and no history is kept.
    /// </summary>
    public class SecurityConfiguration : ISecurityConfiguration
    {
        private readonly Assembly _application = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();

        public string ApplicationName
        {
            get
            {
                var product = (AssemblyProductAttribute)Attribute.GetCustomAttribute(_application, typeof(AssemblyProductAttribute));
                return product != null ? product.Product : _application.GetName().Name;
            }
        }

        public string ApplicationVersion
        {
            get { return _application.GetName().Version.ToString(); }
        }

        public Uri ApplicationLogoIcon
        {
            get { return null; }
        }

        public string LoginApplicationName
        {
            get { return ApplicationName; }
        }

        public TimeSpan AutoLockTimeSpan
        {
            get
            {
                string value = ConfigurationManager.AppSettings["AutoLockTimeSpan"];
                return value != null ? TimeSpan.Parse(value) : TimeSpan.Zero;
            }
        }

        public string LastLoggedInUser { get; set; }

        public PasswordPolicyType PasswordPolicyType
        {
            get
            {
                string value = ConfigurationManager.AppSettings["PasswordPolicyType"];
                return value != null ? (PasswordPolicyType)Enum.Parse(typeof(PasswordPolicyType), value) : PasswordPolicyType.Strict;
            }
        }

        public int PasswordHistoryCount
        {
            get
            {
                string value = ConfigurationManager.AppSettings["PasswordHistoryCount"];
                return value != null ? int.Parse(value) : 0;
            }
        }
    }
}
