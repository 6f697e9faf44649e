/*
 * Extends the framework shell with a settable flag for automation fixture readiness.
 */
using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.Utility
{
    public interface IDraviTecShell : IShell
    {
        bool IsReadyForAutomationFixture { get; set; }
    }
}
