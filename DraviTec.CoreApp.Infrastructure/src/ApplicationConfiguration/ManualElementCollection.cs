using System.Configuration;

namespace DraviTec.CoreApp.Infrastructure.ApplicationConfiguration
{
    /// <summary>
    /// The manuals of the <see cref="ManualConfigurationSection"/>, by unique key.
    /// </summary>
    public class ManualElementCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new ManualElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((ManualElement)element).UniqueKey;
        }
    }
}
