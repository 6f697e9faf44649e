/*
 * Holds three optional iteration counts as change-notifying properties, each null until set. A
 * setter stores the value and calls OnPropertyChanged only when the two-argument Equals reports a
 * difference, so null to null or 5 to 5 is a no-op. The two clone methods return the base class's
 * Clone and CloneWithoutPersistenceInformation results, typed as AdvancedSettings.
 */
namespace DraviTec.CoreApp.ObjectModel.Settings
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// The service settings of the instrument; a core plug-in derives its own from them.
    /// </summary>
    [Serializable]
    public class AdvancedSettings : ObjectModelBase
    {
        /// <summary>
        /// No range is enforced here: zero, negatives and null are all accepted.
        /// </summary>
        private int? connectionCheckIterations;
        private int? lossOfStepsIterations;
        private int? cyclerPipettorHeadIterations;

        public int? ConnectionCheckIterations
        {
            get
            {
                return this.connectionCheckIterations;
            }

            set
            {
                if (!Equals(this.connectionCheckIterations, value))
                {
                    this.connectionCheckIterations = value;
                    this.OnPropertyChanged("ConnectionCheckIterations");
                }
            }
        }

        public int? LossOfStepsIterations
        {
            get
            {
                return this.lossOfStepsIterations;
            }

            set
            {
                if (!Equals(this.lossOfStepsIterations, value))
                {
                    this.lossOfStepsIterations = value;
                    this.OnPropertyChanged("LossOfStepsIterations");
                }
            }
        }

        public int? CyclerPipettorHeadIterations
        {
            get
            {
                return this.cyclerPipettorHeadIterations;
            }

            set
            {
                if (!Equals(this.cyclerPipettorHeadIterations, value))
                {
                    this.cyclerPipettorHeadIterations = value;
                    this.OnPropertyChanged("CyclerPipettorHeadIterations");
                }
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException if Clone returns an object that is not an
        /// AdvancedSettings; an instance of a derived type passes the cast.
        /// </summary>
        public AdvancedSettings DeepClone()
        {
            return (AdvancedSettings)this.Clone();
        }

        /// <summary>
        /// Same cast as DeepClone, applied to the result of CloneWithoutPersistenceInformation.
        /// </summary>
        public AdvancedSettings DeepCloneWithoutPersistenceInformation()
        {
            return (AdvancedSettings)this.CloneWithoutPersistenceInformation();
        }
    }
}
