namespace DraviTec.CoreEngine.ObjectModel.Execution
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// One recorded execution duration of a method, with the floating average at that time.
    /// </summary>
    [Serializable]
    public class ExecutionDuration : ObjectModelBase
    {
        public double Duration { get; set; }

        public double FloatingAverage { get; set; }

        public DateTime UpdatedOn { get; set; }

        public ExecutionDurationMethods ExecutionDurationMethods { get; set; }
    }
}
