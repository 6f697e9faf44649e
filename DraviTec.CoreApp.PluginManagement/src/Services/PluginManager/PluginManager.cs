namespace DraviTec.CoreApp.PluginManagement.Services.PluginManager
{
    using System.Collections.Generic;
    using System.Linq;

    using Unity;

    using DraviTec.CoreApp.Infrastructure.Interfaces;
    using DraviTec.CoreApp.ObjectModel.Plugin;

    /// <summary>
    /// Knows the plug-ins that have added themselves and resolves the types each registered in
    /// its own child container.
    /// </summary>
    public class PluginManager : IPluginManager
    {
        private readonly List<IPluginModule> plugins = new List<IPluginModule>();
        private readonly object syncRoot = new object();

        public IEnumerable<IPluginModule> CorePlugins
        {
            get { return this.PluginsWithKey<CorePluginKey>(); }
        }

        public IEnumerable<IPluginModule> ApplicationPlugins
        {
            get { return this.PluginsWithKey<AppPluginKey>(); }
        }

        public void AddPlugin(IPluginModule plugin)
        {
            lock (this.syncRoot)
            {
                this.plugins.Add(plugin);
            }
        }

        /// <summary>
        /// Resolves <typeparamref name="T"/> from the child container of the plug-in whose key
        /// equals <paramref name="key"/>; throws when no plug-in has that key.
        /// </summary>
        public T Resolve<T>(PluginKey key)
        {
            IPluginModule plugin;
            lock (this.syncRoot)
            {
                plugin = this.plugins.First(p => p.PluginKey.Equals(key));
            }

            return plugin.ChildContainer.Resolve<T>();
        }

        private IEnumerable<IPluginModule> PluginsWithKey<TKey>() where TKey : PluginKey
        {
            lock (this.syncRoot)
            {
                return this.plugins.Where(p => p.PluginKey is TKey).ToList();
            }
        }
    }
}
