namespace Ralsatra.GalteLin.Model
{
    /// <summary>
    /// How strictly new passwords are checked.
    /// </summary>
    public enum PasswordPolicyType
    {
        None,
        Soft,
        Strict,
        NoPassword
    }
}
