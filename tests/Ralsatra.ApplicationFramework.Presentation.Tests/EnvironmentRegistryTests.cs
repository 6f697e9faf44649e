/*
 * Checks that the environment registry refuses a duplicate key, a null entry and the removal of an
 * entry it no longer holds. It also checks that it raises one change event for each add or remove
 * that succeeds. A second ApplicationEnvironment with an existing key counts as a duplicate, and a
 * new instance with the key "Home" removes the one registered earlier.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using Ralsatra.ApplicationFramework.Presentation.Environments;
using Xunit;

namespace Ralsatra.ApplicationFramework.Presentation.Tests
{
    public class EnvironmentRegistryTests
    {
        [Fact]
        public void EnvironmentsAreRegisteredOnceAndChangesAreAnnounced()
        {
            var registry = new EnvironmentRegistry();
            var actions = new System.Collections.Generic.List<NotifyCollectionChangedAction>();
            registry.EnvironmentsChanged += (sender, args) => actions.Add(args.Action);
            var home = new ApplicationEnvironment("Home");

            registry.AddEnvironment(home);
            Assert.Throws<ArgumentException>(() => registry.AddEnvironment(new ApplicationEnvironment("Home")));
            Assert.Throws<ArgumentNullException>(() => registry.AddEnvironment(null));
            registry.AddEnvironment(new ApplicationEnvironment("Service"));
            // A separate instance with the same key is removed, so removal matches the registered
            // entry by equality, not by reference.
            registry.RemoveEnvironment(new ApplicationEnvironment("Home"));

            Assert.Equal(new[] { "Service" }, registry.RegisteredEnvironments.Select(e => e.EnvironmentKey));
            // Only three actions are recorded, so the refused duplicate and null adds raise no
            // event.
            Assert.Equal(new[] { NotifyCollectionChangedAction.Add, NotifyCollectionChangedAction.Add, NotifyCollectionChangedAction.Remove }, actions.ToArray());
            // The first "Home" instance fails as well, because the entry it matches is already
            // gone.
            Assert.Throws<ArgumentException>(() => registry.RemoveEnvironment(home));
        }
    }
}
