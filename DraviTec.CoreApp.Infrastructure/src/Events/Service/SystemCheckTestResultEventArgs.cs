using DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults;

namespace DraviTec.CoreApp.Infrastructure.Events.Service
{
    /// <summary>
    /// The result of a system check or test the engine has completed.
    /// </summary>
    public class SystemCheckTestResultEventArgs
    {
        public TestResult TestResult { get; set; }
    }
}
