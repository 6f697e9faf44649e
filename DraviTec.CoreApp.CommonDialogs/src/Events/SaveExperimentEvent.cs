/*
 * Event-aggregator event that reports an experiment save: whether it succeeded, the target path,
 * any exception, and flags that classify the kind of exception.
 */
using Ralsatra.ApplicationFramework.Foundation.Composite.Events;
using System;

namespace DraviTec.CoreApp.CommonDialogs.Events
{
    public class SaveExperimentEventArgs : EventArgs
    {
        public bool IsSaved { get; set; }
        public Exception Exception { get; set; }
        public string Path { get; set; }

        /// <summary>
        /// These three flags sort the exception into a category; nothing here stops more than one
        /// of them from being set.
        /// </summary>
        public bool IsXmlSerializationServiceException { get; set; }
        public bool IsRalsatraException { get; set; }
        public bool IsGenericException { get; set; }
    }

 
    public class SaveExperimentEvent : EventAggregatorEventBase<SaveExperimentEventArgs>
    { };
}
