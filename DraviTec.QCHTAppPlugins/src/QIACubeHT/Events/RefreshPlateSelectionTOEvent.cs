namespace DraviTec.QCHTAppPlugins.QIACubeHT.Events
{
    #region Using Directives

    using Ralsatra.ApplicationFramework.Foundation.Composite.Events;
    using Ralsatra.ApplicationFramework.Foundation.Composite.Logging;

    #endregion

    /// <summary>
    /// This class is used as EventManager event for refreshing PlateSelectionTO in plates control
    /// </summary>
    public class RefreshPlateSelectionTOEvent : EventAggregatorEventBase<EmptyEventArgument>
    {
    }
}
