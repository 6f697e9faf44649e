namespace DraviTec.QCHTAppPlugins.QIACubeHT.Events
{
    #region Using Directives

    using System.Windows;
    using Ralsatra.ApplicationFramework.Foundation.Composite.Logging;
    using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

    #endregion

    /// <summary>
    /// This class is used as EventManager event for notifing an target plate selection done.
    /// </summary>
    public class SaveOutputPlateEvent : EventAggregatorEventBase<EmptyEventArgument>
    {
    }
}
