// Stand-in for Prism 2 (Microsoft.Practices.Composite.dll): Category.
namespace Microsoft.Practices.Composite.Logging
{
    /// <summary>Kind of a log entry.</summary>
    public enum Category
    {
        Debug,
        Exception,
        Info,
        Warn
    }
}
