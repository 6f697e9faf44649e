namespace DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// Represents user defined setting for pausing during run 
    /// </summary>
    [Serializable]
    public class PauseDuringRun : ObjectModelBase
    {
        #region Fields

        /// <summary>
        /// Name assigned to the Pause (Pause-1). They will be numbered based on their order
        /// </summary>
        private string name;

        /// <summary>
        /// The time after which the instrument should pause during run
        /// </summary>
        private string duration;

        /// <summary>
        /// The user response for QIA cube proceed option during run  
        /// </summary>
        private string userResponse;
        #endregion

        #region Properties  

        /// <summary>
        /// Gets or sets the name.
        /// Name assigned to the Pause (Pause-1). They will be numbered based on their order
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }

            // No renumbering or duplicate check happens here. Keeping names in step with the pause
            // order is up to the code that builds the list.
            set
            {
                if (name != value)
                {
                    name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// Gets or sets the duration.
        /// The time after which the instrument should pause during run
        /// </summary>
        public string Duration
        {
            get
            {
                return duration;
            }

            // Kept as text with no parsing or format check, so any string is accepted, including
            // null or empty.
            set
            {
                if (duration != value)
                {
                    duration = value;
                    OnPropertyChanged("Duration");
                }
            }
        }

        /// <summary>
        /// Gets or sets the UserResponse.
        /// The user response for QIA cube proceed option during run 
        /// </summary>
        public string UserResponse
        {
            get
            {
                return userResponse;
            }

            set
            {
                // Notifies only on a real change. The comparison is ordinal and case-sensitive, so
                // setting the same response again raises nothing.
                if (userResponse != value)
                {
                    userResponse = value;
                    OnPropertyChanged("UserResponse");
                }
            }
        }
        #endregion
    }
}
