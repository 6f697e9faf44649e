namespace DraviTec.CoreApp.ObjectModel.Plugin
{
    /// <summary>
    /// The key of a core plug-in (a core plug-in: settings, service and calibration of an instrument).
    /// </summary>
    public class CorePluginKey : PluginKey
    {
    }
}
