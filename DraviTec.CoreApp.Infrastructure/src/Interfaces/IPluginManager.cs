namespace DraviTec.CoreApp.Infrastructure.Interfaces
{
    using System.Collections.Generic;

    using DraviTec.CoreApp.ObjectModel.Plugin;

    /// <summary>
    /// Knows the loaded plug-ins and resolves the types they register.
    /// </summary>
    public interface IPluginManager
    {
        /// <summary>Gets the core plug-ins (those with a <see cref="CorePluginKey"/>).</summary>
        IEnumerable<IPluginModule> CorePlugins { get; }

        /// <summary>Gets the application plug-ins (those with an <see cref="AppPluginKey"/>).</summary>
        IEnumerable<IPluginModule> ApplicationPlugins { get; }

        /// <summary>Adds a plug-in once it has registered its types.</summary>
        void AddPlugin(IPluginModule plugin);

        /// <summary>Resolves a type from the container of the plug-in with the given key.</summary>
        T Resolve<T>(PluginKey key);
    }
}
