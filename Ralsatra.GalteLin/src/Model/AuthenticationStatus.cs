/*
 * Lists the outcomes that checking credentials or changing a password can report. The members up
 * to NoApplicationModesAssigned take distinct implicit values counting up from 0, and the later
 * members reuse those values under other names.
 */
namespace Ralsatra.GalteLin.Model
{
    public enum AuthenticationStatus
    {
        /// <summary>
        /// None is 0, so it is also the value of any status that was never set, such as
        /// default(AuthenticationStatus).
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
        /// These members carry on the implicit numbering, so adding or moving a member above them
        /// changes every later value, and any stored numbers with it.
        /// </summary>
        RalsatraServiceFileUnauthorizedAccess,
        RalsatraServiceFileNotFound,
        SignatureNotFound,
        InvalidSignature,
        InvalidXmlData,
        NoApplicationModesAssigned,

        // The names below are the ones the callers use; each stands for the status above that
        // means the same, so a status set under one name is read under the other.
        Successful = Success,
        /// <summary>
        /// Because an alias shares a value with its target, a switch cannot list both as cases, and
        /// turning a value into text may give either name.
        /// </summary>
        Successfull = Success,
        Authenticated = Success,
        AuthenticationWasSuccessful = ChangePasswordSuccessful,
        InvalidCredentials = InvalidUserNameOrPassword,
        WrongPassword = InvalidUserNameOrPassword,
        AccessDenied = InvalidUserNameOrPassword,
        PasswordChangeRequired = PasswordExpired,
        InactiveUser = AccountDeactivated,
        UserDeactivated = AccountDeactivated,
        AccountLocked = PasswordWrongTooManyTimes,
        PasswordAlreadyUsed = NewPasswordAlreadyUsedBefore,
        PasswordHistoryMatch = NewPasswordPartOfPasswordHistory,
        RalsatraServiceFileUnauthorizedError = RalsatraServiceFileUnauthorizedAccess,
        RalsatraServiceFileNotFoundError = RalsatraServiceFileNotFound,
        SignatureNotFoundError = SignatureNotFound,
        TalritroSignatureFailed = InvalidSignature,
        InvalidXMLDataError = InvalidXmlData
    }
}
