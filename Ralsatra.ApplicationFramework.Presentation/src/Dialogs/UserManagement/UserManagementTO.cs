using System;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Ralsatra.ApplicationFramework.Foundation.Model;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Presentation.Services;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.UserManagement
{
    /// <summary>
    /// Used for binding to the user management tab.
    /// </summary>
    [Serializable]
    [HasSelfValidation]
    [SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces",
        Justification = "This namespace may contain a type named UserManagement according to the present standard.")]
    public class UserManagementTO : TransferObjectBase
    {
        #region Data members

        /// <summary>
        /// Backing field for IsActivated; its name differs from the property, so search for the
        /// property name when tracing changes.
        /// </summary>
        private bool verifyActivated;
        private string userName;
        private string firstName;
        private string lastName;
        private DateTime lastModified;
        private string formattedRoles;
        private string email;
        private IRalsatraObservableList<UserRolesInfo> availableUserRoles;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="UserManagementTO"/> class.
        /// </summary>
        public UserManagementTO()
        {
            // The roles list is created here and the property has no setter, so callers fill this
            // one instance rather than replacing it; a new object starts with an empty list, never
            // null.
            this.availableUserRoles = new RalsatraObservableList<UserRolesInfo>();
        }

        #region Properties

        /// <summary>
        /// Gets or sets the first name.
        /// </summary>
        /// <value>
        /// The first name.
        /// </value>
        public string FirstName
        {
            get
            {
                return this.firstName;
            }

            set
            {
                // Setters raise PropertyChanged only when the value really differs, so assigning
                // the same string again causes no view update. String comparison here is ordinal
                // and case-sensitive.
                if (this.firstName != value)
                {
                    this.firstName = value;
                    OnPropertyChanged("FirstName");
                }
            }
        }

        /// <summary>
        /// Gets or sets the last name.
        /// </summary>
        /// <value>
        /// The last name.
        /// </value>
        public string LastName
        {
            get
            {
                return this.lastName;
            }

            set
            {
                if (this.lastName != value)
                {
                    this.lastName = value;
                    OnPropertyChanged("LastName");
                }
            }
        }

        /// <summary>
        /// Gets or sets the user name.
        /// </summary>
        /// <value>
        /// The user name.
        /// </value>
        public string UserName
        {
            get
            {
                return this.userName;
            }

            set
            {
                if (this.userName != value)
                {
                    this.userName = value;
                    OnPropertyChanged("UserName");
                }
            }
        }

        /// <summary>
        /// Gets or sets the email.
        /// </summary>
        /// <value>
        /// The email.
        /// </value>
        public string Email
        {
            get
            {
                return this.email;
            }

            set
            {
                if (this.email != value)
                {
                    this.email = value;
                    OnPropertyChanged("Email");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is activated.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is activated; otherwise, <c>false</c>.
        /// </value>
        public bool IsActivated
        {
            get
            {
                return this.verifyActivated;
            }

            set
            {
                // Same change guard as the other setters; the view model later reads this value to
                // remember the activation state before an edit.
                if (this.verifyActivated != value)
                {
                    this.verifyActivated = value;
                    OnPropertyChanged("IsActivated");
                }
            }
        }

        /// <summary>
        /// Gets or sets the last modified.
        /// </summary>
        /// <value>
        /// The last modified.
        /// </value>
        public DateTime LastModified
        {
            get
            {
                return this.lastModified;
            }

            set
            {
                if (this.lastModified != value)
                {
                    this.lastModified = value;
                    OnPropertyChanged("LastModified");
                }
            }
        }

        /// <summary>
        /// Gets or sets the formatted roles.
        /// </summary>
        /// <value>
        /// The formatted roles.
        /// </value>
        public string FormattedRoles
        {
            get
            {
                return this.formattedRoles;
            }

            set
            {
                // Holds the user's assigned roles joined with commas, for example
                // "Admin,Operator"; it is not recomputed when AvailableUserRoles selections
                // change.
                if (this.formattedRoles != value)
                {
                    this.formattedRoles = value;
                    OnPropertyChanged("FormattedRoles");
                }
            }
        }

        /// <summary>
        /// Gets the available user roles.
        /// </summary>
        /// <value>
        /// The available user roles.
        /// </value>
        public IRalsatraObservableList<UserRolesInfo> AvailableUserRoles
        {
            get
            {
                return this.availableUserRoles;
            }
        }

        #endregion

        /// <summary>
        /// Clones this instance and all children without the IsDirty flag.
        /// </summary>
        /// <returns>Deep cloned object including all children that are clones of the originals, but with IsDirty set to false</returns>
        public new UserManagementTO DeepClone()
        {
            // The cast relies on Clone returning an object of this runtime type; the new modifier
            // hides the base method, so a call through a base reference gets the base result
            // instead.
            return (UserManagementTO)this.Clone();
        }

        /// <summary>
        /// Clones this instance a copy of itself and all children without persistence information, e.g. ID and timestamp.
        /// </summary>
        /// <returns>Deep cloned object including all children that are clones of the originals, but with IsDirty set to false and persistence information set to defaults</returns>
        public new UserManagementTO DeepCloneWithoutPersistenceInformation()
        {
            // As with DeepClone, this hides the base method and casts the base clone result to
            // this type.
            return (UserManagementTO)this.CloneWithoutPersistenceInformation();
        }
    }
}
