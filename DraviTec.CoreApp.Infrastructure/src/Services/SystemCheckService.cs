using System.Collections.Generic;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults;

namespace DraviTec.CoreApp.Infrastructure.Services
{
    /// <summary>
    /// Keeps the results of the instrument's system checks: the latest result of each check, by
    /// the check's name. Registered once for the application.
    /// </summary>
    public class SystemCheckService : ISystemCheckService
    {
        private readonly Dictionary<string, TestResult> testResults = new Dictionary<string, TestResult>();

        public void SaveSystemCheckTestResults(TestResult testResult, string testName)
        {
            lock (this.testResults)
            {
                this.testResults[testName] = testResult;
            }
        }
    }
}
