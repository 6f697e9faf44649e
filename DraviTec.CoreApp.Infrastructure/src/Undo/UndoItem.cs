namespace DraviTec.CoreApp.Infrastructure.Undo
{
    using System;
    using System.Reflection;

    using Microsoft.Practices.Composite.Events;
    using Unity;

    using Ralsatra.ApplicationFramework.Presentation.Undo;

    using DraviTec.CoreApp.Infrastructure.Undo.Events;

    /// <summary>
    /// The undo item of a view model's transfer object: undoing puts the values the object had
    /// before the change back into it. Start and end of the undo are published with the type of
    /// the item, so the view model can tell its own undo apart. The item returned by the undo
    /// redoes the change.
    /// </summary>
    /// <typeparam name="T">The type of the transfer object.</typeparam>
    public class UndoItem<T> : UndoItem
        where T : class
    {
        private readonly T target;
        private readonly T oldValue;
        private readonly string description;
        private readonly IUnityContainer container;

        /// <summary>
        /// Initializes a new instance of the <see cref="UndoItem{T}"/> class.
        /// </summary>
        /// <param name="target">The object that was changed.</param>
        /// <param name="oldValue">A copy of the object's values before the change.</param>
        /// <param name="description">The description of the change.</param>
        /// <param name="container">The container the event aggregator is resolved from.</param>
        public UndoItem(T target, T oldValue, string description, IUnityContainer container)
        {
            this.target = target;
            this.oldValue = oldValue;
            this.description = description;
            this.container = container;
        }

        /// <inheritdoc />
        public override string Description
        {
            get { return this.description; }
        }

        /// <inheritdoc />
        protected override IUndoItem OnUndo()
        {
            IEventAggregator eventAggregator = this.container.Resolve<IEventAggregator>();
            eventAggregator.GetEvent<StartUndoEvent>().Publish(new StartUndoEventArgs(this.GetType()));

            T currentValue = (T)Activator.CreateInstance(this.target.GetType());
            CopyValues(this.target, currentValue);
            CopyValues(this.oldValue, this.target);

            eventAggregator.GetEvent<EndUndoEvent>().Publish(new EndUndoEventArgs(this.GetType()));
            return new UndoItem<T>(this.target, currentValue, this.description, this.container);
        }

        private static void CopyValues(T source, T destination)
        {
            foreach (PropertyInfo property in source.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0
                    && property.GetSetMethod() != null)
                {
                    property.SetValue(destination, property.GetValue(source, null), null);
                }
            }
        }
    }
}
