using DraviTec.CoreApp.CommonDialogs;
using Ralsatra.ApplicationFramework.Foundation.Composite.Events;
using System;

namespace DraviTec.CoreApp.CommonDialogs.Events
{
    /// <summary>
    /// Defines the <see cref="ProgressEvent" />
    /// </summary>
    public class ProgressEvent : EventAggregatorEventBase<ProgressEventArgs>
    {

    }
    /// <summary>
    /// Defines the <see cref="ProgressEventArgs" />
    /// </summary>
    public class ProgressEventArgs : EventArgs
    {

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ProgressEventArgs"/> class.
        /// </summary>
        /// <param name="sender">The <see cref="object"/></param>
        /// <param name="progressValue">The <see cref="int"/></param>
        public ProgressEventArgs(object sender,int progressValue)
            {
            // Sender is stored as given and may be null.
            Sender = sender;
            // No range check is made, so negative values or values above any expected maximum pass
            // through unchanged. The private setters keep the value fixed after construction.
            ProgressValue = progressValue;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets the ProgressValue
        /// </summary>
        public int ProgressValue { get; private set; }

        /// <summary>
        /// Gets the Sender
        /// </summary>
        public object Sender { get; private set; }

        #endregion Properties
    }
}
