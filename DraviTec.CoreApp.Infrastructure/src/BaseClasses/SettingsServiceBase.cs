using System;
using System.IO;
using System.Xml.Serialization;
using DraviTec.CoreApp.ObjectModel.Settings;
using Microsoft.Practices.Composite.Events;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Unity;

namespace DraviTec.CoreApp.Infrastructure.BaseClasses
{
    /// <summary>
    /// Keeps a core plug-in's global and advanced settings as XML files in the plug-in's data
    /// folder. The files hold the plug-in's own settings types (those its defaults have); while a
    /// file is missing or cannot be read, the plug-in's defaults are returned.
    /// </summary>
    public abstract class SettingsServiceBase
    {
        private const string GlobalSettingsFileName = "GlobalSettings.xml";

        private const string AdvancedSettingsFileName = "AdvancedSettings.xml";

        protected SettingsServiceBase(IEventAggregator eventAggregator, IRalsatraLoggerFacade logger, IUnityContainer container)
        {
            this.EventAggregator = eventAggregator;
            this.Logger = logger;
            this.Container = container;
        }

        protected IEventAggregator EventAggregator { get; private set; }

        protected IRalsatraLoggerFacade Logger { get; private set; }

        protected IUnityContainer Container { get; private set; }

        /// <summary>
        /// Gets the folder the settings files are kept in.
        /// </summary>
        protected abstract string DataPath { get; }

        protected abstract GlobalSettings GetDefaultGlobalSettings();

        protected abstract AdvancedSettings GetDefaultAdvancedSettings();

        public GlobalSettings LoadGlobalSettings()
        {
            GlobalSettings defaults = this.GetDefaultGlobalSettings();
            return this.Load(GlobalSettingsFileName, defaults) ?? defaults;
        }

        public AdvancedSettings LoadAdvancedSettings()
        {
            AdvancedSettings defaults = this.GetDefaultAdvancedSettings();
            return this.Load(AdvancedSettingsFileName, defaults) ?? defaults;
        }

        public void SaveGlobalSettings(GlobalSettings settings)
        {
            this.SaveGlobalSettings(settings, false);
        }

        /// <summary>
        /// Saves the global settings. The flag tells whether the user confirmed a change of the
        /// user deactivation settings; the file is written either way.
        /// </summary>
        public void SaveGlobalSettings(GlobalSettings settings, bool onlyUpdateDataDescription)
        {
            this.Save(GlobalSettingsFileName, settings);
        }

        public void SaveAdvancedSettings(AdvancedSettings settings)
        {
            this.Save(AdvancedSettingsFileName, settings);
        }

        private T Load<T>(string fileName, T defaults) where T : class
        {
            string path = Path.Combine(this.DataPath, fileName);
            if (!File.Exists(path))
            {
                return null;
            }

            try
            {
                using (FileStream stream = File.OpenRead(path))
                {
                    return (T)new XmlSerializer(defaults.GetType()).Deserialize(stream);
                }
            }
            catch (InvalidOperationException exception)
            {
                // A file that does not hold the plug-in's settings is logged and the defaults hold.
                this.Log(exception);
                return null;
            }
            catch (IOException exception)
            {
                this.Log(exception);
                return null;
            }
        }

        private void Save(string fileName, object settings)
        {
            Directory.CreateDirectory(this.DataPath);
            string path = Path.Combine(this.DataPath, fileName);
            using (FileStream stream = File.Create(path))
            {
                new XmlSerializer(settings.GetType()).Serialize(stream, settings);
            }
        }

        private void Log(Exception exception)
        {
            if (this.Logger != null)
            {
                this.Logger.Log(RalsatraLogCategory.Persistence, exception);
            }
        }
    }
}
