using DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults;

namespace DraviTec.CoreApp.Infrastructure.Services
{
    /// <summary>
    /// Keeps the results of the instrument's system checks.
    /// </summary>
    public interface ISystemCheckService
    {
        void SaveSystemCheckTestResults(TestResult testResult, string testName);
    }
}
