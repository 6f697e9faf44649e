namespace DraviTec.CoreEngine.ObjectModel.Execution
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// A method whose execution durations are recorded, with the number of records its floating average keeps.
    /// </summary>
    [Serializable]
    public class ExecutionDurationMethods : ObjectModelBase
    {
        public string MethodName { get; set; }

        public int NumberOfDataSets { get; set; }

        public DraviTec.CoreEngine.ObjectModel.Worktable.Instrument Instrument { get; set; }
    }
}
