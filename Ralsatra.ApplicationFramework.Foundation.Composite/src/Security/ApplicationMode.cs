namespace Ralsatra.ApplicationFramework.Foundation.Composite.Security
{
    using System;

    /// <summary>
    /// A named mode the application runs in (for example "Closed"). Sessions carry the mode they
    /// were started in; the sign-in dialogs offer the modes of the <see cref="IApplicationModeRepository"/>.
    /// </summary>
    [Serializable]
    public class ApplicationMode
    {
        private readonly string name;
        private readonly string displayName;

        public ApplicationMode(string name, string displayName)
        {
            this.name = name;
            this.displayName = displayName;
        }

        /// <summary>
        /// Gets the name that identifies the mode; two modes with the same name are equal.
        /// </summary>
        public string Name
        {
            get { return this.name; }
        }

        /// <summary>
        /// Gets the localized name shown to the user.
        /// </summary>
        public string DisplayName
        {
            get { return this.displayName; }
        }

        public static bool operator ==(ApplicationMode left, ApplicationMode right)
        {
            if (ReferenceEquals(left, right))
            {
                return true;
            }

            if (((object)left == null) || ((object)right == null))
            {
                return false;
            }

            return left.name == right.name;
        }

        public static bool operator !=(ApplicationMode left, ApplicationMode right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return this == (obj as ApplicationMode);
        }

        public override int GetHashCode()
        {
            return this.name == null ? 0 : this.name.GetHashCode();
        }

        /// <summary>
        /// The mode lists show the display name.
        /// </summary>
        public override string ToString()
        {
            return this.displayName;
        }
    }
}
