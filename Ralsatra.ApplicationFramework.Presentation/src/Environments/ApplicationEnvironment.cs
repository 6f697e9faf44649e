/*
 * Describes one selectable environment whose identity is its key: Equals, the == and != operators
 * and GetHashCode all compare only EnvironmentKey. DisplayName raises change notifications through
 * the PropertyChangedBase base, while Position, GroupName and ViewModelType are plain settable
 * values that play no part in equality.
 */
namespace Ralsatra.ApplicationFramework.Presentation.Environments
{
    using System;

    using Foundation.Model;

    public class ApplicationEnvironment : PropertyChangedBase
    {
        /// <summary>
        /// In the shown code the key is assigned only here, so an instance's equality and hash stay
        /// fixed once it is built.
        /// </summary>
        public ApplicationEnvironment(string environmentKey)
        {
            EnvironmentKey = environmentKey;
        }
        public string EnvironmentKey { get; private set; }

        private string displayName;
        public string DisplayName
        {
            get
            {
                return displayName;
            }
            set
            {
                // Notifies only on a real change, so assigning the same text twice raises nothing.
                if (displayName != value)
                {
                    displayName = value;
                    OnPropertyChanged("DisplayName");
                }
            }
        }

        public int Position { get; set; }

        public string GroupName { get; set; }
        
        public Type ViewModelType { get; set; }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
            {
                return false;
            }

            var otherApplicationEnvironment = obj as ApplicationEnvironment;
            if (ReferenceEquals(otherApplicationEnvironment, null))
            {
                return false;
            }

            // String == compares ordinally, so keys "Dev" and "dev" differ, while two null keys
            // are equal.
            return EnvironmentKey == otherApplicationEnvironment.EnvironmentKey;
        }

        public bool Equals(ApplicationEnvironment otherApplicationEnvironment)
        {
            if (ReferenceEquals(otherApplicationEnvironment, null))
            {
                return false;
            }

            return EnvironmentKey == otherApplicationEnvironment.EnvironmentKey;
        }

        public static bool operator ==(ApplicationEnvironment leftApplicationEnvironment, ApplicationEnvironment rightApplicationEnvironment)
        {
            // Checking references first makes two nulls equal and answers quickly for the same
            // instance.
            if (ReferenceEquals(leftApplicationEnvironment, rightApplicationEnvironment))
            {
                return true;
            }

            if (ReferenceEquals(leftApplicationEnvironment, null) || ReferenceEquals(rightApplicationEnvironment, null))
            {
                return false;
            }

            return leftApplicationEnvironment.EnvironmentKey == rightApplicationEnvironment.EnvironmentKey;
        }

        public static bool operator !=(ApplicationEnvironment leftApplicationEnvironment, ApplicationEnvironment rightApplicationEnvironment)
        {
            // Negating == keeps the two operators from ever disagreeing.
            return !(leftApplicationEnvironment == rightApplicationEnvironment);
        }

        public override int GetHashCode()
        {
            // Hashes the same key that Equals compares; a null EnvironmentKey throws here.
            return EnvironmentKey.GetHashCode();
        }
    }
}
