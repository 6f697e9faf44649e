using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Foundation.Model;

namespace DraviTec.CoreApp.CommonDialogs.Home.ObjectModel
{
    /// <summary>
    /// Class for all the details of User's Favourites.
    /// </summary>
    public class StartPageDetails : ObjectModelBase
    {
        /// <value>
        /// Stores all the details of User Favourites.
        /// </value>
        IRalsatraObservableList<UserFavorites> ieUserFavorites;

        /// <value>
        /// Stores the last logged in user.
        /// </value>
        string lastLoggedInUser;

        /// <summary>
        /// Initializes a new instance of the StartPageDetails class.
        /// </summary>
        public StartPageDetails()
        {
            // The list is created here and the property below has no setter, so callers add and
            // remove entries on this one instance rather than replacing it; it starts empty.
            ieUserFavorites = new RalsatraObservableList<UserFavorites>();
        }

        /// <summary>
        /// Gets the list of UserFavorites.
        /// </summary>
        public IRalsatraObservableList<UserFavorites> UserFavorites
        {
            get { return ieUserFavorites; }
        }

        /// <summary>
        /// Gets or sets the LastLoggedInUser.
        /// </summary>
        public string LastLoggedInUser
        {
            // Holds null until set; nothing here checks the name against the entries in
            // UserFavorites.
            get { return lastLoggedInUser; }
            set { lastLoggedInUser = value; }
        }
    }
}
