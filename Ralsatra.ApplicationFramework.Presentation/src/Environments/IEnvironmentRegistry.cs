using System.Collections.Generic;
using System.Collections.Specialized;

namespace Ralsatra.ApplicationFramework.Presentation.Environments
{
    /// <summary>
    /// The environments (main work areas) the modules register for the shell.
    /// </summary>
    public interface IEnvironmentRegistry
    {
        void AddEnvironment(ApplicationEnvironment applicationEnvironment);

        void RemoveEnvironment(ApplicationEnvironment applicationEnvironment);

        IEnumerable<ApplicationEnvironment> RegisteredEnvironments { get; }

        event NotifyCollectionChangedEventHandler EnvironmentsChanged;
    }
}
