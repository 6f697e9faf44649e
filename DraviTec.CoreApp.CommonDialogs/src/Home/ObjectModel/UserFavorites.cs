using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Foundation.Model;
using DraviTec.CoreApp.ObjectModel;
using DraviTec.Common.ObjectModel.Worktable;

namespace DraviTec.CoreApp.CommonDialogs.Home.ObjectModel
{
    /// <summary>
    /// Class for User Favorites Details.
    /// </summary>
    public class UserFavorites : ObjectModelBase
    {

        /// <value>
        /// Stores the user favorites Templates list.
        /// </value>
        IRalsatraObservableList<RecentFileDetails> templateFavorites;

        /// <value>
        /// Stores the user favorites Experiments list.
        /// </value>
        IRalsatraObservableList<RecentFileDetails> experimentFavorites;

        /// <value>
        /// Stores the user favorites Labware
        /// </value>
        IRalsatraObservableList<RecentInputLabwareDetails> recentInputLabwareFavorites;

        /// <value>
        /// Stores the User Name.
        /// </value>
        string userName;

        /// <value>
        /// Stores the path of experiments.
        /// </value>
        string experimentPath;

        /// <summary>
        /// Initializes a new instance of the UserFavorites class.
        /// </summary>
        public UserFavorites()
        {
            // All three lists are created empty in the constructor and the properties expose no
            // setters, so each one is never null and any binding to it stays attached to the same
            // instance.
            experimentFavorites = new RalsatraObservableList<RecentFileDetails>();
            templateFavorites = new RalsatraObservableList<RecentFileDetails>();
            recentInputLabwareFavorites = new RalsatraObservableList<RecentInputLabwareDetails>();

            // A new user starts with the default experiment folder from
            // CommonUtilities.Constants.Experiment, so ExperimentPath is never null unless a
            // caller sets it to null.
            experimentPath = CommonUtilities.Constants.Experiment;
        }

        /// <summary>
        /// Gets the Template Favorites Details.
        /// </summary>
        public IRalsatraObservableList<RecentFileDetails> FavoriteTemplatesList
        {
            // The template and experiment lists share the RecentFileDetails type; only the
            // property used decides which kind an entry counts as.
            get { return templateFavorites; }
        }

        /// <summary>
        /// Gets the Experiment Favorites Details.
        /// </summary>
        public IRalsatraObservableList<RecentFileDetails> FavoriteExperimentList
        {
            get { return experimentFavorites; }
        }

        /// <summary>
        /// Gets the Recent Input Labware Favorites Details.
        /// </summary>
        public IRalsatraObservableList<RecentInputLabwareDetails> RecentInputLabwaresList
        {
            get { return recentInputLabwareFavorites; }
        }

        /// <summary>
        /// Gets or sets the user name.
        /// </summary>
        public string UserName
        {
            get { return userName; }
            // No check for null, empty or duplicate names is made here; matching a user to an
            // entry is left to callers.
            set { userName = value; }
        }

       /// <summary>
        /// Gets or sets the experiment path name.
        /// </summary>
        public string ExperimentPath
        {
            get { return experimentPath; }
            set { experimentPath = value; }
        }
    }
}
