// Stand-in for System.Windows.Interactivity (Blend SDK): Interaction.GetBehaviors and the
// BehaviorCollection it returns, which attaches the behaviors added to it. Compiled, not run here.
namespace System.Windows.Interactivity
{
    using System.Collections.ObjectModel;
    using System.Windows;

    public static class Interaction
    {
        private static readonly DependencyProperty BehaviorsProperty =
            DependencyProperty.RegisterAttached("ShadowBehaviors", typeof(BehaviorCollection), typeof(Interaction), new PropertyMetadata(null));

        public static BehaviorCollection GetBehaviors(DependencyObject obj)
        {
            var behaviors = (BehaviorCollection)obj.GetValue(BehaviorsProperty);
            if (behaviors == null)
            {
                behaviors = new BehaviorCollection(obj);
                obj.SetValue(BehaviorsProperty, behaviors);
            }

            return behaviors;
        }
    }

    public sealed class BehaviorCollection : Collection<Behavior>
    {
        private readonly DependencyObject associatedObject;

        internal BehaviorCollection(DependencyObject associatedObject)
        {
            this.associatedObject = associatedObject;
        }

        protected override void InsertItem(int index, Behavior item)
        {
            // A behavior that is added twice, or is already attached to another object, is
            // attached again here without complaint. The Blend SDK's collection throws
            // InvalidOperationException for a duplicate.
            base.InsertItem(index, item);
            item.Attach(this.associatedObject);
        }

        protected override void RemoveItem(int index)
        {
            this[index].Detach();
            base.RemoveItem(index);
        }

        protected override void SetItem(int index, Behavior item)
        {
            this[index].Detach();
            base.SetItem(index, item);
            item.Attach(this.associatedObject);
        }

        protected override void ClearItems()
        {
            foreach (var behavior in this)
            {
                behavior.Detach();
            }

            base.ClearItems();
        }
    }
}
