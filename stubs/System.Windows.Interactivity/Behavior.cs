// Stand-in for System.Windows.Interactivity (Blend SDK): Behavior and Behavior<T>, as the
// behaviors of this program derive from them. Compiled, not run here.
namespace System.Windows.Interactivity
{
    using System.Windows;

    public abstract class Behavior : DependencyObject
    {
        protected DependencyObject AssociatedObjectBase { get; private set; }

        public void Attach(DependencyObject dependencyObject)
        {
            this.AssociatedObjectBase = dependencyObject;
            this.OnAttached();
        }

        public void Detach()
        {
            this.OnDetaching();
            this.AssociatedObjectBase = null;
        }

        protected virtual void OnAttached()
        {
        }

        protected virtual void OnDetaching()
        {
        }
    }

    public abstract class Behavior<T> : Behavior where T : DependencyObject
    {
        protected T AssociatedObject
        {
            get { return (T)this.AssociatedObjectBase; }
        }
    }
}
