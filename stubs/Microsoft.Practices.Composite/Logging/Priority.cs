// Stand-in for Prism 2 (Microsoft.Practices.Composite.dll): Priority.
namespace Microsoft.Practices.Composite.Logging
{
    /// <summary>Priority of a log entry.</summary>
    public enum Priority
    {
        None,
        High,
        Medium,
        Low
    }
}
