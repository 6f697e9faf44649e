namespace DraviTec.CoreEngine.Service.Tests
{
    using DraviTec.Common.ObjectModel.DataModel.Monitoring;
    using DraviTec.Common.ObjectModel.Worktable;

    /// <summary>
    /// The smallest run the application can send: a run script of one task, AddBuffer, that
    /// asks for no liquid.
    /// </summary>
    internal static class SmallRun
    {
        public static RunConfiguration Configuration()
        {
            var runConfiguration = new RunConfiguration { Runscript = new Runscript { ScriptName = "Run.txt", Script = "!AddBuffer\n" }, WorktableSetup = new WorktableSetup() };
            runConfiguration.TaskList.Add(new Task { TaskId = 1, TaskName = "AddBuffer", RemainingTime = 0 });
            return runConfiguration;
        }
    }
}
