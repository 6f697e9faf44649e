/*
 * Reads the manual entries of its configuration section. Because the collection is the default
 * one, each add element sits directly inside the section element, with no wrapping Manuals
 * element.
 */
using System.Configuration;

namespace DraviTec.CoreApp.Infrastructure.ApplicationConfiguration
{
    /// <summary>
    /// The manuals the application's help offers.
    /// </summary>
    public class ManualConfigurationSection : ConfigurationSection
    {
        [ConfigurationProperty("Manuals", IsDefaultCollection = true)]
        [ConfigurationCollection(typeof(ManualElement), AddItemName = "add")]
        public ManualElementCollection Manuals
        {
            get { return (ManualElementCollection)this["Manuals"]; }
        }
    }
}
