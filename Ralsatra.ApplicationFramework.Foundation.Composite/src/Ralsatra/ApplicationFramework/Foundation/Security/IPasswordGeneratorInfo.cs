namespace Ralsatra.ApplicationFramework.Foundation.Security
{
    /// <summary>
    /// Called by the ChangePasswordShell when it constructs the PasswordGenerator
    /// </summary>
    public interface IPasswordGeneratorInfo
    {
        /// <summary>
        /// Read when ChangePasswordShell builds its PasswordGenerator.
        /// </summary>
        string ApplicationID { get; }

        /// <summary>
        /// Return true if the user can receive their password via email, false if the email
        /// associated with the user is missing, or the email is not verified.
        /// </summary>
        bool CanRequestPasswordViaMail(string userName);
    }
}
