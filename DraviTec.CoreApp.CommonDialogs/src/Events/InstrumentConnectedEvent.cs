using DraviTec.CoreApp.CommonDialogs;
using DraviTec.Common.Infrastructure;
using Ralsatra.ApplicationFramework.Foundation.Composite.Events;
using System;

namespace DraviTec.CoreApp.CommonDialogs.Events
{
    /// <summary>
    /// Defines the <see cref="InstrumentConnectedEvent" />
    /// </summary>
    public class InstrumentConnectedEvent : EventAggregatorEventBase<InstrumentConnectedEventArgs>
    {
    }

    /// <summary>
    /// Defines the <see cref="InstrumentConnectedEventArgs" />
    /// </summary>
    public class InstrumentConnectedEventArgs : EventArgs
    {

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="InstrumentConnectedEventArgs"/> class.
        /// </summary>
        /// <param name="currentStepName">The <see cref="string"/></param>
        /// <param name="state">The <see cref="InstrumentState"/></param>
        public InstrumentConnectedEventArgs(string currentStepName,InstrumentState state)
        {
            // The step name is stored as given, with no check, so it may be null or empty.
            StepName =currentStepName;
            // Both properties have public setters, so any code holding these arguments can change
            // them after construction.
            CurrentInstrumentState = state;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets or sets the StepName
        /// </summary>
        public string StepName { get; set; }

        /// <summary>
        /// Gets or sets the CurrentInstrumentState
        /// </summary>
        public InstrumentState CurrentInstrumentState { get; set; }

        #endregion Properties
    }
}
