using Ralsatra.ApplicationFramework.Foundation.Model;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using DraviTec.CoreApp.CommonDialogs.Home.ObjectModel;

namespace DraviTec.CoreApp.CommonDialogs.Home.TransferObject
{
    /// <summary>
    /// Plugin transfer object with no data of its own; it adds only typed cloning.
    /// </summary>
    public class PluginTO : ObjectModelBase
    {
        #region Constructor
        public PluginTO()
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Plugins the clone.
        /// </summary>
        /// <returns>Returns clone object instance.</returns>
        public PluginTO DeepClone()
        {
            // The cast assumes the base clone keeps the PluginTO runtime type.
            return (PluginTO)this.Clone();
        }

        /// <summary>
        /// Plugins the clone without persistence information.
        /// </summary>
        /// <returns>Returns clone object instance.</returns>
        public PluginTO DeepCloneWithoutPersistenceInformation()
        {
            return (PluginTO)this.CloneWithoutPersistenceInformation();
        }
        #endregion
    }
}
