/*
 * Plain holder of version details, all stored as strings; nothing here parses or checks them, so
 * any property may be null.
 */
namespace ConfigurationInstaller
{
    public class VersionInfo
    {
        
        public string CurrentVersion { set; get; }

        
        public string URL { set; get; }

        
        public string LastChangedDate { set; get; }

        
        public string LastChangedRevision { set; get; }

        
        public string LastChangedBy { set; get; }
    }
}
