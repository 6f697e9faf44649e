using DraviTec.CoreApp.CommonDialogs;
using Ralsatra.ApplicationFramework.Foundation.Composite.Events;
using System;

namespace DraviTec.CoreApp.CommonDialogs.Events
{
    /// <summary>
    /// Defines the <see cref="StopRunEvent" />
    /// </summary>
    public class StopRunEvent : EventAggregatorEventBase<StopRunEventArgs>
    {
    }

    /// <summary>
    /// Defines the <see cref="StopRunEventArgs" />
    /// </summary>
    public class StopRunEventArgs : EventArgs
    {
    }
}
