/*
 * Three-way result of matching a log line, including an Unrecognized outcome.
 */
namespace Ralsatra.ApplicationFramework.Foundation.Logging
{
    using System.Diagnostics.CodeAnalysis;

    public enum LoglineMatch
    {
        Match,

        NoMatch,

        Unrecognized
    }
}
