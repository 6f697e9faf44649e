// Stand-in for Enterprise Library's Microsoft.Practices.EnterpriseLibrary.Logging.Configuration.CustomFormatterData
// (not served): the configuration element type that LogFileFormatter names in its ConfigurationElementType
// attribute. Nothing in this program reads formatters from configuration, so it carries no settings.
namespace Microsoft.Practices.EnterpriseLibrary.Logging.Configuration
{
    /// <summary>
    /// Configuration element type of a custom log formatter.
    /// </summary>
    public class CustomFormatterData
    {
    }
}
