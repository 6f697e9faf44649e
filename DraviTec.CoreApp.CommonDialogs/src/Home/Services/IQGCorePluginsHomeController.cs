using DraviTec.CoreApp.CommonDialogs.Home.TransferObject;

namespace DraviTec.CoreApp.CommonDialogs.Home.Services
{
  /// <summary>
  /// Home screen controller that builds the plugin transfer object.
  /// </summary>
  public interface IQGCorePluginsHomeController
  {
    /// <summary>
    /// Loads all plugins to to.
    /// </summary>
    /// <returns></returns>
    PluginTO LoadAllPluginsTO();
  }
}
