/*
 * Event-aggregator event with no payload, signalling that a command has completed.
 */
using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.CommonDialogs.Events
{
   public class CommandExecuteCompletedEvent: EventAggregatorEventBase<EmptyEventArgument>
    {
       
    }
}
