using DraviTec.CoreApp.CommonDialogs;
using Ralsatra.ApplicationFramework.Foundation.Composite.Events;
using System;

namespace DraviTec.CoreApp.CommonDialogs.Events
{
    /// <summary>
    /// Defines the <see cref="CalibrationDataForInstrumentConnectionEvent" />
    /// </summary>
    public class CalibrationDataForInstrumentConnectionEvent : EventAggregatorEventBase<CalibrationDataForInstrumentConnectionEventArgs>
    {
    }

    /// <summary>
    /// Defines the <see cref="CalibrationDataForInstrumentConnectionEventArgs" />
    /// </summary>
    public class CalibrationDataForInstrumentConnectionEventArgs : EventArgs
    {
    }
    }
