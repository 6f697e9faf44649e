namespace Ralsatra.ApplicationFramework.Foundation.Logging
{
    using System.Diagnostics;
    using System.Reflection;

    /// <summary>
    /// Writes trace entries of the code's own flow (which method was entered) to the trace
    /// listeners.
    /// </summary>
    public sealed class Logger
    {
        private static readonly Logger instance = new Logger();

        private Logger()
        {
        }

        /// <summary>Gets the one instance.</summary>
        public static Logger Instance
        {
            get { return instance; }
        }

        /// <summary>Traces that the calling method was entered.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void TraceMethodEntry()
        {
            MethodBase method = new StackFrame(1).GetMethod();
            Trace.WriteLine(string.Format("Entering {0}.{1}", method.DeclaringType == null ? string.Empty : method.DeclaringType.FullName, method.Name));
        }
    }
}
