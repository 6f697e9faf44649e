/*
 * Contract for a service that returns a default environment key as a string.
 */
namespace DraviTec.CoreApp.Utility
{
    public interface IDefaultScreenSelectorService
    {
        string GetDefaultEnvironmentKey();
    }
}
