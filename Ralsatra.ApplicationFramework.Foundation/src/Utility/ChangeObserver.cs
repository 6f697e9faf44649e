namespace Ralsatra.ApplicationFramework.Foundation.Utility
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Linq;
    using System.Runtime.CompilerServices;

    using Ralsatra.ApplicationFramework.Foundation.Resources;

    /// <summary>
    /// Watches an object graph for changes: the observed instance, the objects its properties
    /// refer to and the items of its collections, as far as they notify changes. Any change is
    /// reported with the property path from the observed instance, e.g. "Plate.Position".
    /// </summary>
    public class ChangeObserver
    {
        private readonly object observedInstance;

        /// <summary>
        /// The watched objects, by reference, with their path from the observed instance.
        /// </summary>
        private readonly Dictionary<object, string> paths = new Dictionary<object, string>(new ReferenceComparer());

        public ChangeObserver(object observedInstance)
        {
            this.observedInstance = observedInstance;
            this.Subscribe(observedInstance, string.Empty);
        }

        /// <summary>
        /// Occurs when the observed instance or an object below it changed.
        /// </summary>
        public event EventHandler<ObservedInstanceChangedEventArgs> ObservedInstanceChanged;

        /// <summary>
        /// Stops watching the object graph.
        /// </summary>
        public void Unsubscribe()
        {
            foreach (var instance in this.paths.Keys)
            {
                var notifyPropertyChanged = instance as INotifyPropertyChanged;
                if (notifyPropertyChanged != null)
                {
                    notifyPropertyChanged.PropertyChanged -= this.Instance_PropertyChanged;
                }

                var notifyCollectionChanged = instance as INotifyCollectionChanged;
                if (notifyCollectionChanged != null)
                {
                    notifyCollectionChanged.CollectionChanged -= this.Instance_CollectionChanged;
                }
            }

            this.paths.Clear();
        }

        private static string Combine(string path, string name)
        {
            return string.IsNullOrEmpty(path) ? name : path + "." + name;
        }

        private void Subscribe(object instance, string path)
        {
            // Values, strings and objects already watched (shared or back references) end the walk.
            if (instance == null || instance is string || instance.GetType().IsValueType || this.paths.ContainsKey(instance))
            {
                return;
            }

            var notifyPropertyChanged = instance as INotifyPropertyChanged;
            var notifyCollectionChanged = instance as INotifyCollectionChanged;
            if (notifyPropertyChanged == null && notifyCollectionChanged == null)
            {
                return;
            }

            this.paths.Add(instance, path);

            if (notifyPropertyChanged != null)
            {
                notifyPropertyChanged.PropertyChanged += this.Instance_PropertyChanged;

                // Only reference-typed properties can lead to further watched objects.
                foreach (var property in instance.GetType().GetProperties())
                {
                    if (property.CanRead && property.GetIndexParameters().Length == 0 && !property.PropertyType.IsValueType && property.PropertyType != typeof(string))
                    {
                        this.Subscribe(property.GetValue(instance, null), Combine(path, property.Name));
                    }
                }
            }

            if (notifyCollectionChanged != null)
            {
                notifyCollectionChanged.CollectionChanged += this.Instance_CollectionChanged;
            }

            var items = instance as IEnumerable;
            if (items != null)
            {
                foreach (var item in items.Cast<object>().ToList())
                {
                    this.Subscribe(item, path);
                }
            }
        }

        /// <summary>
        /// Watches the graph as it is now, since the change may have replaced parts of it.
        /// </summary>
        private void Resubscribe()
        {
            this.Unsubscribe();
            this.Subscribe(this.observedInstance, string.Empty);
        }

        private void Instance_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            string path;
            if (!this.paths.TryGetValue(sender, out path))
            {
                return;
            }

            this.Resubscribe();
            this.OnObservedInstanceChanged(Combine(path, e.PropertyName));
        }

        private void Instance_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            string path;
            var isKnown = this.paths.TryGetValue(sender, out path);
            Debug.Assert(isKnown, TechnicalMessages.ChangeObserver_Instance_CollectionChanged_Assert_that_CollectionChanged_is_not_received_from_unknown_instance_);
            if (!isKnown)
            {
                return;
            }

            this.Resubscribe();
            this.OnObservedInstanceChanged(path);
        }

        private void OnObservedInstanceChanged(string changedPath)
        {
            var handler = this.ObservedInstanceChanged;
            if (handler != null)
            {
                handler(this, new ObservedInstanceChangedEventArgs(this.observedInstance, changedPath));
            }
        }

        /// <summary>
        /// Compares objects by reference, so objects with value equality are still told apart.
        /// </summary>
        private class ReferenceComparer : IEqualityComparer<object>
        {
            public new bool Equals(object x, object y)
            {
                return ReferenceEquals(x, y);
            }

            public int GetHashCode(object obj)
            {
                return RuntimeHelpers.GetHashCode(obj);
            }
        }
    }
}
