namespace DraviTec.CoreApp.PluginManagement
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Reflection;

    using Microsoft.Practices.Composite.Modularity;

    using DraviTec.CoreApp.Infrastructure.Interfaces;

    /// <summary>
    /// The catalog of the plug-in modules: the plug-in assemblies are installed beside the
    /// application, and every module of theirs that is a plug-in goes into this catalog.
    /// </summary>
    public class PluginModuleCatalog : ModuleCatalog
    {
        /// <summary>
        /// Adds the plug-in modules of the assemblies in the application's folder (those that
        /// reference the plug-in interfaces), in the order of their file names.
        /// </summary>
        public void AddModulesToContainerCatalog()
        {
            Assembly pluginContract = typeof(IPluginModule).Assembly;
            string contractName = pluginContract.GetName().Name;

            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll").OrderBy(f => f, StringComparer.OrdinalIgnoreCase))
            {
                AssemblyName assemblyName;
                try
                {
                    assemblyName = AssemblyName.GetAssemblyName(file);
                }
                catch (BadImageFormatException)
                {
                    // A native library, not an assembly.
                    continue;
                }

                if (assemblyName.Name == contractName)
                {
                    continue;
                }

                Assembly assembly = Assembly.Load(assemblyName);
                if (!assembly.GetReferencedAssemblies().Any(reference => reference.Name == contractName))
                {
                    continue;
                }

                foreach (Type moduleType in assembly.GetTypes().Where(IsPluginModule).OrderBy(t => t.FullName, StringComparer.Ordinal))
                {
                    this.AddModule(moduleType);
                }
            }
        }

        private static bool IsPluginModule(Type type)
        {
            return type.IsClass && !type.IsAbstract
                && typeof(IPluginModule).IsAssignableFrom(type)
                && typeof(IModule).IsAssignableFrom(type);
        }
    }
}
