/*
 * Keeps a list of application environments without duplicates and passes every change to that list
 * on to subscribers of EnvironmentsChanged. Adding and removing check the argument first, then
 * change the observable collection, whose CollectionChanged handler raises the event with the same
 * change arguments.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Ralsatra.ApplicationFramework.Presentation.Resources;

namespace Ralsatra.ApplicationFramework.Presentation.Environments
{
    /// <summary>
    /// Represents the default implementation for an <see cref="IEnvironmentRegistry"/>.
    /// </summary>
    public class EnvironmentRegistry : IEnvironmentRegistry
    {
        /// <summary>
        /// Holds every registered environment; its CollectionChanged drives EnvironmentsChanged, so
        /// all changes must go through this collection.
        /// </summary>
        private readonly ObservableCollection<ApplicationEnvironment> registeredEnvironments = new ObservableCollection<ApplicationEnvironment>();

        /// <summary>
        /// Initializes a new instance of the <see cref="EnvironmentRegistry"/> class.
        /// </summary>
        public EnvironmentRegistry()
        {
            // Subscribed once in the constructor, so each Add or Remove below reaches subscribers
            // without the methods raising the event themselves.
            registeredEnvironments.CollectionChanged +=
                (sender, args) => OnEnvironmentsChanged(args);
        }

        /// <summary>
        /// Adds an environment.
        /// </summary>
        /// <param name="applicationEnvironment">The application environment.</param>
        public void AddEnvironment(ApplicationEnvironment applicationEnvironment)
        {
            if (applicationEnvironment == null)
            {
                throw new ArgumentNullException("applicationEnvironment");
            }

            // The collection's equality check finds duplicates, so registering the same
            // environment twice throws instead of sending a second Add notification.
            if (registeredEnvironments.Contains(applicationEnvironment))
            {
                throw new ArgumentException(
                    TechnicalMessages.EnvironmentRegistry_EnvironmentAlreadyRegisteredException,
                    "applicationEnvironment");
            }

            registeredEnvironments.Add(applicationEnvironment);
        }

        /// <summary>
        /// Removes an environment.
        /// </summary>
        /// <param name="applicationEnvironment">The application environment.</param>
        public void RemoveEnvironment(ApplicationEnvironment applicationEnvironment)
        {
            // A null environment also fails here with an ArgumentException, because nulls are
            // never added.
            if (!registeredEnvironments.Contains(applicationEnvironment))
            {
                throw new ArgumentException(
                    TechnicalMessages.EnvironmentRegistry_CannotRemoveUnknownRegistryException,
                    "applicationEnvironment");
            }

            registeredEnvironments.Remove(applicationEnvironment);
        }

        /// <summary>
        /// Gets the registered environments.
        /// </summary>
        /// <value>The registered environments.</value>
        public IEnumerable<ApplicationEnvironment> RegisteredEnvironments
        {
            // Returns the live collection, so enumerating it later shows any additions and
            // removals made since.
            get { return registeredEnvironments; }
        }

        /// <summary>
        /// Occurs the environments changed.
        /// </summary>
        public event NotifyCollectionChangedEventHandler EnvironmentsChanged;

        /// <summary>
        /// Passes the args on unchanged, so subscribers receive the collection's own Add or Remove
        /// details, with the registry as sender.
        /// </summary>
        private void OnEnvironmentsChanged(NotifyCollectionChangedEventArgs args)
        {
            var temporaryEvent = EnvironmentsChanged;
            if (temporaryEvent != null)
            {
                EnvironmentsChanged(this, args);
            }
        }
    }
}
