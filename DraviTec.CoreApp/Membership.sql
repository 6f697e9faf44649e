-- The membership database of the user management (Membership.sdf, the SqlServerCeMembershipDb
-- connection string): the tables of the SQL Server Compact membership, role and profile providers
-- and one administrator, "administrator" with the password "Admin#123" (passwordFormat Hashed: the
-- Base64 SHA-256 of the salt and the password's UTF-16 bytes), which has expired: the first
-- sign-in asks for a new one. The build makes it into Membership.sdf with sqlite3.
CREATE TABLE Users (
    UserName NVARCHAR(256) NOT NULL COLLATE NOCASE PRIMARY KEY,
    Email NVARCHAR(256),
    Password NVARCHAR(128) NOT NULL,
    PasswordSalt NVARCHAR(128) NOT NULL,
    IsApproved BIT NOT NULL,
    IsLockedOut BIT NOT NULL,
    CreationDate DATETIME NOT NULL,
    LastLoginDate DATETIME NOT NULL,
    LastPasswordChangedDate DATETIME NOT NULL,
    LastLockoutDate DATETIME NOT NULL,
    FailedPasswordAttemptCount INT NOT NULL,
    FailedPasswordAttemptWindowStart DATETIME NOT NULL
);
CREATE TABLE Roles (
    RoleName NVARCHAR(256) NOT NULL COLLATE NOCASE PRIMARY KEY
);
CREATE TABLE UsersInRoles (
    UserName NVARCHAR(256) NOT NULL COLLATE NOCASE REFERENCES Users (UserName) ON DELETE CASCADE,
    RoleName NVARCHAR(256) NOT NULL COLLATE NOCASE REFERENCES Roles (RoleName),
    PRIMARY KEY (UserName, RoleName)
);
CREATE TABLE Profiles (
    UserName NVARCHAR(256) NOT NULL COLLATE NOCASE REFERENCES Users (UserName) ON DELETE CASCADE,
    PropertyName NVARCHAR(256) NOT NULL,
    PropertyValue NTEXT NOT NULL,
    PRIMARY KEY (UserName, PropertyName)
);

-- The roles the application knows (DefaultScreenSelectorService, PermissionAssignment.xml).
INSERT INTO Roles (RoleName) VALUES ('Administrator');
INSERT INTO Roles (RoleName) VALUES ('Operator');

INSERT INTO Users (UserName, Email, Password, PasswordSalt, IsApproved, IsLockedOut, CreationDate, LastLoginDate, LastPasswordChangedDate, LastLockoutDate, FailedPasswordAttemptCount, FailedPasswordAttemptWindowStart)
VALUES ('administrator', NULL, 'TXDCSNib6tXdNLU8AY0o2GAFKFHTgcv4fsfxdbk83SQ=', 'sX2nlfz8TnDWb4LWGpkk/Q==', 1, 0, '2000-01-01 00:00:00', '2000-01-01 00:00:00', '2000-01-01 00:00:00', '1754-01-01 00:00:00', 0, '1754-01-01 00:00:00');
INSERT INTO UsersInRoles (UserName, RoleName) VALUES ('administrator', 'Administrator');
INSERT INTO Profiles (UserName, PropertyName, PropertyValue) VALUES ('administrator', 'PasswordExpired', 'True');
