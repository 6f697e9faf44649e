namespace DraviTec.CoreEngine.LiquidHandling
{
    using System;
    using System.Diagnostics;
    using DraviTec.CoreEngine.Infrastructure.Interfaces;
    using Ralsatra.ApplicationFramework.Internationalization;

    /// <summary>
    /// A robot step that runs when <see cref="Execute"/> is called; the time it took is kept.
    /// </summary>
    public class LiquidHandlingMethod : ILiquidHandlingMethod
    {
        private readonly Action step;

        /// <summary>
        /// Initializes a new instance of the <see cref="LiquidHandlingMethod"/> class.
        /// </summary>
        /// <param name="methodName">The name of the step.</param>
        /// <param name="step">What the step does.</param>
        public LiquidHandlingMethod(string methodName, Action step)
        {
            this.MethodName = methodName;
            this.step = step;
        }

        /// <inheritdoc />
        public double RequiredTime { get; set; }

        /// <inheritdoc />
        public string MethodName { get; set; }

        /// <inheritdoc />
        public double EstimatedTime { get; set; }

        /// <summary>
        /// Runs the step and keeps the time it took, in seconds, as <see cref="RequiredTime"/>.
        /// </summary>
        public void Execute()
        {
            Stopwatch stopwatch = Stopwatch.StartNew();
            this.step();
            stopwatch.Stop();
            this.RequiredTime = stopwatch.Elapsed.TotalSeconds;
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        /// <returns>Never returns.</returns>
        public RalsatraMessage GetRalsatraLogMessage()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public void LogStepDescription()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        /// <returns>Never returns.</returns>
        public string GetSlowSpeedMethodName()
        {
            throw new NotSupportedException();
        }
    }
}
