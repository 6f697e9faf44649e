/*
 * Supplies Now and Today through an interface rather than the system clock.
 */
namespace Ralsatra.ApplicationFramework.Foundation.Utility
{
    using System;

    public interface IDateTime
    {
        DateTime Now { get; }
        
        DateTime Today { get; }
    }
}
