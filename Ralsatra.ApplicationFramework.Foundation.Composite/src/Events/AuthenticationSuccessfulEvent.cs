/*
 * A payload-free aggregator event, whose only argument is EmptyEventArgument.
 */
namespace Ralsatra.ApplicationFramework.Foundation.Composite.Events
{
	public class AuthenticationSuccessfulEvent: EventAggregatorEventBase<EmptyEventArgument>
	{
	}
}
