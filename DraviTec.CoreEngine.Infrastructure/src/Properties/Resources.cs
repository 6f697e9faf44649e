namespace DraviTec.CoreEngine.Infrastructure.Properties
{
    /// <summary>
    /// The part's resource class. The exception classes import this namespace; their error ids
    /// come from DraviTec.Common.ObjectModel.Properties, so nothing is read from here.
    /// </summary>
    internal static class Resources
    {
    }
}
