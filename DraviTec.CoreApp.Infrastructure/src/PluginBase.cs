namespace DraviTec.CoreApp.Infrastructure
{
    using System.Collections.Generic;
    using System.Reflection;
    using System.Windows.Media;

    using Microsoft.Practices.Composite.Modularity;
    using Unity;

    using DraviTec.CoreApp.Infrastructure.Interfaces;
    using DraviTec.CoreApp.ObjectModel.Plugin;

    /// <summary>
    /// Base of the plug-in modules: a module that the module catalog loads, which sets its key and
    /// environments when created and, in Initialize, registers its types in its child container
    /// and adds itself to the plug-in manager.
    /// </summary>
    public abstract class PluginBase : IPluginModule, IModule
    {
        private readonly IList<string> availableInEnvironments = new List<string>();

        /// <summary>Gets the name of the plug-in.</summary>
        public abstract string Name { get; }

        /// <summary>Gets or sets the key of the plug-in.</summary>
        public PluginKey PluginKey { get; protected set; }

        /// <summary>Gets the names of the environments the plug-in is offered in.</summary>
        public IList<string> AvailableInEnvironments
        {
            get { return this.availableInEnvironments; }
        }

        /// <summary>Gets or sets the name shown for the plug-in in menus.</summary>
        public string DisplayName { get; protected set; }

        /// <summary>Gets or sets the image shown for the plug-in on the home screen.</summary>
        public ImageSource HomeImage { get; protected set; }

        /// <summary>Gets or sets the assembly the plug-in comes from.</summary>
        public Assembly PluginAssembly { get; protected set; }

        /// <summary>Gets or sets the container that holds the plug-in's own registrations.</summary>
        public IUnityContainer ChildContainer { get; protected set; }

        /// <summary>Registers the plug-in's types and adds it to the plug-in manager.</summary>
        public abstract void Initialize();
    }
}
