namespace DraviTec.CoreApp.Infrastructure.Interfaces
{
    using System.Collections.Generic;
    using System.Reflection;
    using System.Windows.Media;

    using Unity;

    using DraviTec.CoreApp.ObjectModel.Plugin;

    /// <summary>
    /// A plug-in module: what the plug-in manager knows of a loaded plug-in.
    /// </summary>
    public interface IPluginModule
    {
        /// <summary>Gets the name of the plug-in.</summary>
        string Name { get; }

        /// <summary>Gets the key of the plug-in (a <see cref="CorePluginKey"/> or an <see cref="AppPluginKey"/>).</summary>
        PluginKey PluginKey { get; }

        /// <summary>Gets the names of the environments the plug-in is offered in.</summary>
        IList<string> AvailableInEnvironments { get; }

        /// <summary>Gets the name shown for the plug-in in menus.</summary>
        string DisplayName { get; }

        /// <summary>Gets the image shown for the plug-in on the home screen.</summary>
        ImageSource HomeImage { get; }

        /// <summary>Gets the assembly the plug-in comes from.</summary>
        Assembly PluginAssembly { get; }

        /// <summary>Gets the container that holds the plug-in's own registrations.</summary>
        IUnityContainer ChildContainer { get; }
    }
}
