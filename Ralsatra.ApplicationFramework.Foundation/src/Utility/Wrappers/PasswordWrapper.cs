/*
 * Holds a password string with value equality: two wrappers are equal when their Password strings
 * match ordinally, and the hash follows the same string. ToString returns only the type name, so
 * the password text never appears in string output or formatting.
 */
using System.Security;

namespace Ralsatra.ApplicationFramework.Foundation.Utility.Wrappers
{
    public class PasswordWrapper
    {
        public PasswordWrapper()
        {
        }

        public PasswordWrapper(string password)
        {
            Password = password;
        }

        public string Password
        {
            get;
            set;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            PasswordWrapper passwordWrapperObj = obj as PasswordWrapper;
            if (passwordWrapperObj == null)
            {
                return false;
            }

            return Password == passwordWrapperObj.Password;
        }

        public override int GetHashCode()
        {
            // A null password hashes to 0, which matches Equals treating two null passwords as
            // equal.
            return Password == null ? 0 : Password.GetHashCode();
        }

        public override string ToString()
        {
            // Returns the type name and not the Password value.
            return GetType().ToString();
        }
    }
}
