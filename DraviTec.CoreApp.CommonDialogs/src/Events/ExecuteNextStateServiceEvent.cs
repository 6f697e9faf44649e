using DraviTec.CoreApp.CommonDialogs;
using Ralsatra.ApplicationFramework.Foundation.Composite.Events;
using System;

namespace DraviTec.CoreApp.CommonDialogs.Events
{
    /// <summary>
    /// Defines the <see cref="ExecuteNextStateServiceEvent" />
    /// </summary>
    public class ExecuteNextStateServiceEvent : EventAggregatorEventBase<ExecuteNextStateServiceEventArgs>
    {
    }

    /// <summary>
    /// Defines the <see cref="ExecuteNextStateServiceEventArgs" />
    /// </summary>
    public class ExecuteNextStateServiceEventArgs:EventArgs
    {

    }
}
