using System;
using System.Collections.Generic;

namespace Ralsatra.GalteLin.Model
{
    /// <summary>
    /// The earlier passwords of a user, newest first, as kept in the user's profile.
    /// </summary>
    [Serializable]
    public class PasswordHistory
    {
        public PasswordHistory()
        {
            this.Passwords = new List<EncryptedPassword>();
        }

        public List<EncryptedPassword> Passwords { get; set; }
    }
}
