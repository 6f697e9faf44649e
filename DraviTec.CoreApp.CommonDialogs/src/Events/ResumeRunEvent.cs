using DraviTec.CoreApp.CommonDialogs;
using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.CommonDialogs.Events
{
    /// <summary>
    /// Defines the <see cref="ResumeRunEvent" />
    /// </summary>
    public class ResumeRunEvent : EventAggregatorEventBase<EmptyEventArgument>
    {
    }
}
