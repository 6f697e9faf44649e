/*
 * Event-aggregator event published when a test finishes running, carrying the completed test
 * object.
 */
using System;using DraviTec.CoreApp.CommonDialogs.Dialogs.Service.TroubleshootingTestClasses;using DraviTec.CoreApp.CommonDialogs.TransferObject;using QiaEvent = Ralsatra.ApplicationFramework.Foundation.Composite.Events;namespace DraviTec.CoreApp.CommonDialogs.Events{    public class TestExecuteCompletedEvent : Ralsatra.ApplicationFramework.Foundation.Composite.Events.EventAggregatorEventBase<TestExecuteCompletedEventArgs>    {    }        public class TestExecuteCompletedEventArgs : EventArgs    {
        /// <summary>
        /// Holds a reference to the TestTO itself, so subscribers read its current state rather
        /// than a copy.
        /// </summary>
        public TestTO TestTO { get; set; }    }}
