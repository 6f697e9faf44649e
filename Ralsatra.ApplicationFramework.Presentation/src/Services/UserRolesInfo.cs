using System;
using Ralsatra.ApplicationFramework.Foundation.Model;

namespace Ralsatra.ApplicationFramework.Presentation.Services
{
    /// <summary>
    /// Specifies the user roles reference class for Role management 
    /// </summary>
    [Serializable]
    public class UserRolesInfo : ObjectModelBase
    {
        private string userRoleName;
        private bool verifyUserRoleSelected;

        /// <summary>
        /// Initializes a new instance of the <see cref="UserRolesInfo"/> type
        /// </summary>
        public UserRolesInfo()
        {
           
        }

        /// <summary>
        /// Gets or sets the name of the user role
        /// </summary>
        public string UserRoleName
        {
            get
            {
                return userRoleName;
            }

            set
            {
                // Setting the same value again raises no PropertyChanged, so bound views do not
                // refresh for repeated assignments.
                if (userRoleName != value)
                {
                    userRoleName = value;
                    // The string must match the property name exactly; renaming the property
                    // without updating it silently breaks binding notifications.
                    OnPropertyChanged("UserRoleName");
                }
            }
        }


        /// <summary>
        /// Gets or sets a value indicating whether the user role selected or not
        /// </summary>
        public bool IsUserRoleSelected
        {
            get
            {
                // The public name IsUserRoleSelected maps to a differently named field; both must
                // change together.
                return verifyUserRoleSelected;
            }

            set
            {
                if (verifyUserRoleSelected != value)
                {
                    verifyUserRoleSelected = value;
                    OnPropertyChanged("IsUserRoleSelected");
                }
            }
        }

    }
}
