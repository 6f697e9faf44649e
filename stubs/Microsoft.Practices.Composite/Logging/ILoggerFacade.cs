// Stand-in for Prism 2 (Microsoft.Practices.Composite.dll): ILoggerFacade.
namespace Microsoft.Practices.Composite.Logging
{
    /// <summary>The logger the composite framework writes to.</summary>
    public interface ILoggerFacade
    {
        void Log(string message, Category category, Priority priority);
    }
}
