namespace DraviTec.CoreApp.Controls
{
    /// <summary>
    /// Names of the application settings that select the module; the member name is the key.
    /// </summary>
    public enum ModuleNameType
    {
        DraviTecName
    }
}
