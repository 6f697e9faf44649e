/*
 * A payload-free aggregator event, logged at Info by the inherited defaults.
 */
using Microsoft.Practices.Composite.Events;

namespace Ralsatra.ApplicationFramework.Foundation.Composite.Events
{
	public class ModuleInitializationCompletedEvent : EventAggregatorEventBase<EmptyEventArgument>
	{
	}
}
