/*
 * Event data that carries an observed object and a string path naming what changed in it; both
 * values are set once in the constructor and are exposed only through getters.
 */
using System;

namespace Ralsatra.ApplicationFramework.Foundation.Utility
{
    public class ObservedInstanceChangedEventArgs : EventArgs
    {
        private string changedPath;
        private object observedInstance;

        /// <summary>
        /// Neither argument is checked, so either property can return null.
        /// </summary>
        public ObservedInstanceChangedEventArgs(object observedInstance, string changedPath)
        {
            this.changedPath = changedPath;
            this.observedInstance = observedInstance;
        }

        public object ObservedInstance
        {
            get { return this.observedInstance; }
        }

        public string ChangedPath
        {
            get { return this.changedPath; }
        }
    }
}
