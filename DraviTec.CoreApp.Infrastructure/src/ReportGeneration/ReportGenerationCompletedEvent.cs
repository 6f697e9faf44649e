namespace DraviTec.CoreApp.Infrastructure.ReportGeneration
{
    using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

    /// <summary>
    /// Raised when a report generation has finished.
    /// </summary>
    public class ReportGenerationCompletedEvent : EventAggregatorEventBase<ReportGenerationCompletedArgs>
    {
    }
}
