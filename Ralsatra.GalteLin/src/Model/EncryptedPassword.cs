using System;

namespace Ralsatra.GalteLin.Model
{
    /// <summary>
    /// A salted password hash.
    /// </summary>
    [Serializable]
    public class EncryptedPassword
    {
        public string Password { get; set; }

        public string Salt { get; set; }
    }
}
