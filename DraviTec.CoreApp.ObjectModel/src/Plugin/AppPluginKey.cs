namespace DraviTec.CoreApp.ObjectModel.Plugin
{
    /// <summary>
    /// The key of an application plug-in .
    /// </summary>
    public class AppPluginKey : PluginKey
    {
    }
}
