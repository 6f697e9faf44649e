using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace Ralsatra.ApplicationFramework.Presentation.Events
{
    /// <summary>
    /// Is published when the logged in user details are updated.
    /// </summary>
    public class UserDetailsUpdatedEvent : EventAggregatorEventBase<UserDetailsUpdatedEventArgs>
    {
    }
    /// <summary>
    /// Carries only the user ID; subscribers have to fetch the updated details themselves.
    /// </summary>
    public class UserDetailsUpdatedEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UserDetailsUpdatedEventArgs"/> class.
        /// </summary>
        /// <param name="userId">The user ID who's details are updated</param>
        public UserDetailsUpdatedEventArgs(string userId)
        {
            UserId = userId;
        }

        /// <summary>
        /// User ID, who's details are updated
        /// </summary>
        public string UserId { get; private set; }
    }
}
