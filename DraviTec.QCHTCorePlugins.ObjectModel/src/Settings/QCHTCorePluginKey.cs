namespace DraviTec.QCHTCorePlugins.ObjectModel.Settings
{
    using DraviTec.CoreApp.ObjectModel.Plugin;

    /// <summary>
    /// The key of a core plug-in of the QIAcube HT (its settings, service and calibration).
    /// </summary>
    public class QCHTCorePluginKey : CorePluginKey
    {
    }
}
