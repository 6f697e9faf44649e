namespace Ralsatra.GalteLin.Model
{
    public enum AuthenticationStatus
    {
        /// <summary>
        /// Default value of the enum, so an unset status reads as None rather than any real
        /// outcome.
        /// </summary>
        None,
        Success,
        PasswordExpired,
        AccountDeactivated,
        InvalidUserNameOrPassword,
        PasswordWrongTooManyTimes,
        NotRegisteredForApplication,
        ChangePasswordSuccessful,
        NewPasswordTooWeak,
        NewPasswordAlreadyUsedBefore,
        NoRolesAssigned,
        NewPasswordPartOfPasswordHistory,

        /// <summary>
        /// Codes from here on cover service-file and signature checks rather than user sign-in.
        /// </summary>
        RalsatraServiceFileUnauthorizedAccess,
        RalsatraServiceFileNotFound,
        SignatureNotFound,
        InvalidSignature,
        InvalidXmlData
    }
}
