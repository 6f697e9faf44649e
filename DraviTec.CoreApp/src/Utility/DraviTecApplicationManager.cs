namespace DraviTec.CoreApp.Utility
{
    using DraviTec.CoreApp.CommonDialogs.ObjectModel;
    using Microsoft.Practices.Composite.Events;
    using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
    using Ralsatra.ApplicationFramework.Presentation.Utility;
    using Unity;

    /// <summary>
    /// The shell's application manager: a close asked for without arguments (the main window's
    /// closing, through WindowClosingBehavior) takes the close path of File > Exit,
    /// ApplicationCloseBehavior, whose end closes through the framework's manager.
    /// </summary>
    public class DraviTecApplicationManager : ApplicationManager
    {
        public DraviTecApplicationManager(IUnityContainer container, IEventAggregator eventAggregator, ISessionController sessionController)
            : base(container, eventAggregator, sessionController)
        {
        }

        public override void CloseApplication()
        {
            new ApplicationCloseBehavior().ApplicationClose();
        }
    }
}
