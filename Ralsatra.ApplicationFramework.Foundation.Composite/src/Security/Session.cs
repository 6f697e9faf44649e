namespace Ralsatra.ApplicationFramework.Foundation.Composite.Security
{
    using System;

    using Ralsatra.ApplicationFramework.Foundation.Model;
    using Ralsatra.GalteLin.Model;

    /// <summary>
    /// An instance of the session class resembles the context of a user session containing the current workstation id, application mode, user info and a unique session id.
    /// </summary>
    [Serializable]
    public class Session : CloneBase
    {
        /// <summary>
        /// Start time and session id are set only by the full constructor; the empty constructor
        /// leaves them as DateTime.MinValue and Guid.Empty.
        /// </summary>
        private readonly DateTime started;
        private readonly Guid sessionId;

        /// <summary>
        /// The online or offline mode.
        /// </summary>
        private readonly ApplicationMode mode;

        /// <summary>
        /// The cached pin of a service user.
        /// </summary>
        /// <remarks>
        /// Cached user authentication pin is only used in case of service users.
        /// </remarks>
        private string serviceUserPin;

        /// <summary>
        /// Initializes a new instance of the <see cref="Session"/> class.
        /// </summary>
        public Session()
        {
            // for serialization purposes
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Session"/> class.
        /// </summary>
        /// <param name="user">
        /// The currentUser.
        /// </param>
        /// <param name="mode">
        /// The mode.
        /// </param>
        public Session(UserInfo user, ApplicationMode mode)
        {
            this.CurrentUser = user;
            // Local time, not UTC, so Started follows the local clock of the workstation.
            this.started = DateTime.Now;
            // A new Guid for each session, so two sessions for the same user and mode still
            // differ.
            this.sessionId = Guid.NewGuid();
            this.mode = mode;

            // Starts empty for every user and is only filled in when a service user signs in.
            this.serviceUserPin = string.Empty;
        }

        /// <summary>
        /// Gets or sets the session id associated with this object
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets the time when the session was started
        /// </summary>
        public DateTime Started
        {
            get
            {
                return this.started;
            }
        }

        /// <summary>
        /// Gets the user currently logged in.
        /// </summary>
        public UserInfo CurrentUser { get; private set; }

        /// <summary>
        /// Gets a unique identification value associated with the current session.
        /// </summary>
        public Guid SessionId
        {
            get
            {
                return this.sessionId;
            }
        }

        /// <summary>
        /// Gets the mode (online or offline)
        /// </summary>
        public ApplicationMode Mode
        {
            get
            {
                return this.mode;
            }
        }

        /// <summary>
        /// Gets or sets the cached pin of service user.
        /// </summary>
        public string ServiceUserPin
        {
            get { return this.serviceUserPin; }
            set { this.serviceUserPin = value; }
        }
    }
}
