/*
 * An aggregator event carrying an Exception; handlers run on the dispatcher thread when one is
 * available.
 */
using System;
using Microsoft.Practices.Composite.Events;

namespace Ralsatra.ApplicationFramework.Foundation.Composite.Events
{
    public class ThreadExceptionEvent : EventAggregatorEventBase<System.Exception>
	{
	}
}
