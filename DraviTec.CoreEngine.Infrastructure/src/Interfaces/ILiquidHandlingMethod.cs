/*
 * Describes a single liquid-handling step returned by ILiquidHandling. It exposes Execute, a log
 * message and a step description, plus settable MethodName, RequiredTime and EstimatedTime
 * properties that any holder of the step can overwrite.
 */
namespace DraviTec.CoreEngine.Infrastructure.Interfaces
{
    using Ralsatra.ApplicationFramework.Internationalization;

    public interface ILiquidHandlingMethod
    {
        void Execute();

        double RequiredTime { get; set; }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Require method.")]
        RalsatraMessage GetRalsatraLogMessage();

        void LogStepDescription();

        string MethodName { get; set; }

        double EstimatedTime { get; set; }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "AP: Required to handle in MoveToWellIdentifiermethod and DisposeTipMethod.")]
        string GetSlowSpeedMethodName();
    }
}
