/*
 * Payload for creating an experiment: the constructor fixes the plugin key, while kit name and
 * path are optional and stay null until assigned.
 */
using DraviTec.CoreApp.ObjectModel.Plugin;

namespace DraviTec.CoreApp.Infrastructure.Events.ExperimentHandling
{
    /// <summary>
    /// The argument of the <see cref="CreateNewExperimentEvent" />.
    /// </summary>
    public class CreateNewExperimentEventArgs
    {
        public CreateNewExperimentEventArgs(AppPluginKey pluginKey)
        {
            this.PluginKey = pluginKey;
        }

        public AppPluginKey PluginKey { get; private set; }

        public string KitName { get; set; }

        public string Path { get; set; }
    }
}
