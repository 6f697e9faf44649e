namespace DraviTec.QCHTAppPlugins.QIACubeHT.Events
{
    using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

    /// <summary>
    /// Asks the experiment wizard to save the intermediate plate of the experiment that is
    /// running (the run page publishes it with the experiment's name in <see cref="SavePlateEventArgs"/>).
    /// The event of the same name in DraviTec.CoreApp.Infrastructure.Events carries no name, so the
    /// plug-in's files name this one with a using alias.
    /// </summary>
    public class SavePlateEvent : EventAggregatorEventBase<SavePlateEventArgs>
    {
    }
}
