
/*
 * Holds one process-wide Stopwatch, created unstarted by the static constructor and replaceable
 * through the setter.
 */
namespace DraviTec.CoreEngine.Infrastructure
{
    using System.Diagnostics;

    public static class CoreEngineStopwatch
    {
        public static Stopwatch Stopwatch { get; set; }

        static CoreEngineStopwatch()
        {
            Stopwatch = new Stopwatch();
        }
    }
}
