// Stand-in for the SQL Server Compact membership provider (ErikEJ.SqlCeMembership): user accounts in
// the Users table. Passwords are kept as the configuration's passwordFormat says (Hashed: the
// Base64 SHA-256 of the salt and the password's UTF-16 bytes; Clear); a run of wrong passwords
// (maxInvalidPasswordAttempts within passwordAttemptWindow minutes) locks the account.
using System;
using System.Collections.Specialized;
using System.Configuration.Provider;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web.Security;

namespace ErikEJ.SqlCeMembership
{
    public class SqlCeMembershipProvider : MembershipProvider
    {
        private const string UserColumns = "UserName, Email, IsApproved, IsLockedOut, CreationDate, LastLoginDate, LastPasswordChangedDate, LastLockoutDate";
        private static readonly DateTime NeverLockedOut = new DateTime(1754, 1, 1);

        private MembershipDatabase database;
        private MembershipPasswordFormat passwordFormat;
        private int maxInvalidPasswordAttempts;
        private int passwordAttemptWindow;
        private int minRequiredPasswordLength;
        private int minRequiredNonAlphanumericCharacters;

        public override string ApplicationName { get; set; }

        /// <summary>
        /// This value and the other option properties below are fixed in this stub, whereas the
        /// provider reads enablePasswordReset, enablePasswordRetrieval, requiresQuestionAndAnswer,
        /// requiresUniqueEmail and passwordStrengthRegularExpression from its configuration.
        /// </summary>
        public override bool EnablePasswordReset => true;

        public override bool EnablePasswordRetrieval => false;

        public override int MaxInvalidPasswordAttempts => this.maxInvalidPasswordAttempts;

        public override int MinRequiredNonAlphanumericCharacters => this.minRequiredNonAlphanumericCharacters;

        public override int MinRequiredPasswordLength => this.minRequiredPasswordLength;

        public override int PasswordAttemptWindow => this.passwordAttemptWindow;

        public override MembershipPasswordFormat PasswordFormat => this.passwordFormat;

        public override string PasswordStrengthRegularExpression => string.Empty;

        public override bool RequiresQuestionAndAnswer => false;

        public override bool RequiresUniqueEmail => false;

        /// <summary>Reads the provider's attributes; the unset ones keep System.Web's SqlMembershipProvider defaults.</summary>
        public override void Initialize(string name, NameValueCollection config)
        {
            base.Initialize(name, config);
            this.database = new MembershipDatabase(config);
            this.ApplicationName = config["applicationName"];
            this.passwordFormat = (MembershipPasswordFormat)Enum.Parse(typeof(MembershipPasswordFormat), config["passwordFormat"] ?? "Hashed");
            if (this.passwordFormat == MembershipPasswordFormat.Encrypted)
            {
                throw new ProviderException("Encrypted passwords are not supported: use Hashed or Clear.");
            }
            this.maxInvalidPasswordAttempts = int.Parse(config["maxInvalidPasswordAttempts"] ?? "5");
            this.passwordAttemptWindow = int.Parse(config["passwordAttemptWindow"] ?? "10");
            this.minRequiredPasswordLength = int.Parse(config["minRequiredPasswordLength"] ?? "7");
            this.minRequiredNonAlphanumericCharacters = int.Parse(config["minRequiredNonalphanumericCharacters"] ?? "1");
        }

        public override MembershipUser CreateUser(string username, string password, string email, string passwordQuestion, string passwordAnswer, bool isApproved, object providerUserKey, out MembershipCreateStatus status)
        {
            if (string.IsNullOrWhiteSpace(username))
            {
                status = MembershipCreateStatus.InvalidUserName;
                return null;
            }
            // This stub raises no ValidatingPassword event before accepting a password, whereas
            // the provider calls OnValidatingPassword in CreateUser and ChangePassword.
            if (!this.MeetsPasswordRules(password))
            {
                status = MembershipCreateStatus.InvalidPassword;
                return null;
            }
            if (this.GetUser(username, false) != null)
            {
                status = MembershipCreateStatus.DuplicateUserName;
                return null;
            }

            string salt = CreateSalt();
            DateTime now = DateTime.Now;
            this.database.Execute(
                "INSERT INTO Users (UserName, Email, Password, PasswordSalt, IsApproved, IsLockedOut, CreationDate, LastLoginDate, LastPasswordChangedDate, LastLockoutDate, FailedPasswordAttemptCount, FailedPasswordAttemptWindowStart) " +
                "VALUES (@p0, @p1, @p2, @p3, @p4, 0, @p5, @p5, @p5, @p6, 0, @p6)",
                username, email, this.EncodePassword(password, salt), salt, isApproved, now, NeverLockedOut);
            status = MembershipCreateStatus.Success;
            return this.GetUser(username, false);
        }

        public override MembershipUser GetUser(string username, bool userIsOnline)
        {
            // userIsOnline is ignored in this stub, whereas the provider updates the user's last
            // activity date when it is true.
            return this.database.Query("SELECT " + UserColumns + " FROM Users WHERE UserName = @p0", username).Select(this.CreateMembershipUser).FirstOrDefault();
        }

        public override MembershipUserCollection GetAllUsers(int pageIndex, int pageSize, out int totalRecords)
        {
            var rows = this.database.Query("SELECT " + UserColumns + " FROM Users ORDER BY UserName");
            totalRecords = rows.Count;
            MembershipUserCollection users = new MembershipUserCollection();
            foreach (object[] row in rows.Skip(pageIndex * pageSize).Take(pageSize))
            {
                users.Add(this.CreateMembershipUser(row));
            }
            return users;
        }

        public override void UpdateUser(MembershipUser user)
        {
            this.database.Execute("UPDATE Users SET Email = @p1, IsApproved = @p2 WHERE UserName = @p0", user.UserName, user.Email, user.IsApproved);
        }

        /// <summary>Deletes the account with its roles and profile.</summary>
        public override bool DeleteUser(string username, bool deleteAllRelatedData)
        {
            return this.database.Execute("DELETE FROM Users WHERE UserName = @p0", username) > 0;
        }

        /// <summary>
        /// True for the right password of an approved account that is not locked out; a wrong one
        /// counts towards the lock-out.
        /// </summary>
        public override bool ValidateUser(string username, string password)
        {
            if (!this.CheckPassword(username, password))
            {
                return false;
            }
            this.database.Execute("UPDATE Users SET LastLoginDate = @p1 WHERE UserName = @p0", username, DateTime.Now);
            return true;
        }

        /// <summary>False for a wrong old password; a new one that breaks the password rules throws ArgumentException.</summary>
        public override bool ChangePassword(string username, string oldPassword, string newPassword)
        {
            if (!this.CheckPassword(username, oldPassword))
            {
                return false;
            }
            if (!this.MeetsPasswordRules(newPassword))
            {
                throw new ArgumentException("The new password is shorter than " + this.minRequiredPasswordLength + " characters or has fewer than " + this.minRequiredNonAlphanumericCharacters + " non-alphanumeric characters.", "newPassword");
            }
            this.SetPassword(username, newPassword);
            return true;
        }

        /// <summary>Gives the account a new generated password and returns it.</summary>
        public override string ResetPassword(string username, string answer)
        {
            string password = Membership.GeneratePassword(14, this.minRequiredNonAlphanumericCharacters);
            this.SetPassword(username, password);
            return password;
        }

        public override bool UnlockUser(string userName)
        {
            return this.database.Execute("UPDATE Users SET IsLockedOut = 0, FailedPasswordAttemptCount = 0 WHERE UserName = @p0", userName) > 0;
        }

        /// <summary>
        /// This member and the ones below throw NotSupportedException in this stub, whereas the
        /// provider implements them, with GetPassword working only when password retrieval is
        /// enabled.
        /// </summary>
        public override bool ChangePasswordQuestionAndAnswer(string username, string password, string newPasswordQuestion, string newPasswordAnswer)
        {
            throw new NotSupportedException();
        }

        public override MembershipUserCollection FindUsersByEmail(string emailToMatch, int pageIndex, int pageSize, out int totalRecords)
        {
            throw new NotSupportedException();
        }

        public override MembershipUserCollection FindUsersByName(string usernameToMatch, int pageIndex, int pageSize, out int totalRecords)
        {
            throw new NotSupportedException();
        }

        public override int GetNumberOfUsersOnline()
        {
            throw new NotSupportedException();
        }

        public override string GetPassword(string username, string answer)
        {
            throw new NotSupportedException();
        }

        public override MembershipUser GetUser(object providerUserKey, bool userIsOnline)
        {
            throw new NotSupportedException();
        }

        public override string GetUserNameByEmail(string email)
        {
            throw new NotSupportedException();
        }

        private bool CheckPassword(string username, string password)
        {
            object[] row = this.database.Query(
                "SELECT Password, PasswordSalt, IsApproved, IsLockedOut, FailedPasswordAttemptCount, FailedPasswordAttemptWindowStart FROM Users WHERE UserName = @p0",
                username).FirstOrDefault();
            if (row == null || !Convert.ToBoolean(row[2]) || Convert.ToBoolean(row[3]))
            {
                return false;
            }
            if ((string)row[0] == this.EncodePassword(password, (string)row[1]))
            {
                this.database.Execute("UPDATE Users SET FailedPasswordAttemptCount = 0 WHERE UserName = @p0", username);
                return true;
            }

            // A wrong password after the window has passed starts a new count.
            DateTime now = DateTime.Now;
            int failures = Convert.ToInt32(row[4]) + 1;
            DateTime windowStart = Convert.ToDateTime(row[5]);
            if (now > windowStart.AddMinutes(this.passwordAttemptWindow))
            {
                failures = 1;
                windowStart = now;
            }
            this.database.Execute(
                "UPDATE Users SET FailedPasswordAttemptCount = @p1, FailedPasswordAttemptWindowStart = @p2 WHERE UserName = @p0",
                username, failures, windowStart);
            if (failures >= this.maxInvalidPasswordAttempts)
            {
                this.database.Execute("UPDATE Users SET IsLockedOut = 1, LastLockoutDate = @p1 WHERE UserName = @p0", username, now);
            }
            return false;
        }

        private bool MeetsPasswordRules(string password)
        {
            return password != null
                && password.Length >= this.minRequiredPasswordLength
                && password.Count(c => !char.IsLetterOrDigit(c)) >= this.minRequiredNonAlphanumericCharacters;
        }

        private void SetPassword(string username, string password)
        {
            string salt = CreateSalt();
            this.database.Execute(
                "UPDATE Users SET Password = @p1, PasswordSalt = @p2, LastPasswordChangedDate = @p3 WHERE UserName = @p0",
                username, this.EncodePassword(password, salt), salt, DateTime.Now);
        }

        private string EncodePassword(string password, string salt)
        {
            if (this.passwordFormat == MembershipPasswordFormat.Clear)
            {
                return password;
            }
            using (SHA256 sha256 = SHA256.Create())
            {
                return Convert.ToBase64String(sha256.ComputeHash(Convert.FromBase64String(salt).Concat(Encoding.Unicode.GetBytes(password)).ToArray()));
            }
        }

        private static string CreateSalt()
        {
            byte[] salt = new byte[16];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                random.GetBytes(salt);
            }
            return Convert.ToBase64String(salt);
        }

        private MembershipUser CreateMembershipUser(object[] row)
        {
            string userName = (string)row[0];
            return new MembershipUser(
                this.Name, userName, userName, row[1] as string, null, null, Convert.ToBoolean(row[2]), Convert.ToBoolean(row[3]),
                Convert.ToDateTime(row[4]), Convert.ToDateTime(row[5]), Convert.ToDateTime(row[5]), Convert.ToDateTime(row[6]), Convert.ToDateTime(row[7]));
        }
    }
}
