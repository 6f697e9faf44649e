/*
 * Holds waste bottle figures (capacity, required, available and current volume) plus an emptied
 * flag. Each sits behind a setter that assigns and calls OnPropertyChanged only on change. The
 * Serializable attribute lets the fields travel in serialized form. The DeepClone methods cast the
 * inherited clone results back to WasteTO. A self-validation method flags a bottle that has no
 * available volume and has not been emptied.
 */
using System;
using Ralsatra.ApplicationFramework.Foundation.Model;
using Ralsatra.ApplicationFramework.Internationalization;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace DraviTec.CoreApp.Controls.TransferObject.WorkTable
{
    /// <summary>
    /// With HasSelfValidation, the Enterprise Library validation block calls ValidateLoadCheck
    /// below whenever this object is validated.
    /// </summary>
    [HasSelfValidation]
    [Serializable]
    public class WasteTO : ObjectModelBase
    {
        #region Member
        /// <summary>
        /// The four volumes are independent doubles. No setter checks ranges or derives one volume
        /// from another, so whoever sets them keeps them consistent.
        /// </summary>
        bool isEmptied;
        double requiredVolume;
        double availableVolume;
        double wasteBottleCapacity;
        double currentWasteVolume;
        #endregion

        #region Constructor
        /// <summary>
        /// Default Construtor
        /// </summary>
        public WasteTO()
        {
        }
        #endregion

        #region  Properties
        /// <summary>
        /// Gets/Sets WasteBottleCapacity
        /// </summary>
        public double WasteBottleCapacity
        {
            get { return wasteBottleCapacity; }
            set
            {
                if (wasteBottleCapacity != value)
                {
                    wasteBottleCapacity = value;
                    OnPropertyChanged("WasteBottleCapacity");
                }
            }
        }
        /// <summary>
        /// Gets/Sets RequiredVolume
        /// </summary>
        public double RequiredVolume
        {
            get { return requiredVolume; }
            set
            {
                if (requiredVolume != value)
                {
                    requiredVolume = value;
                    OnPropertyChanged("RequiredVolume");
                }
            }
        }
        /// <summary>
        /// Gets/Sets AvailableVolume
        /// </summary>
        public double AvailableVolume
        {
            get { return availableVolume; }
            set
            {
                if (availableVolume != value)
                {
                    availableVolume = value;
                    OnPropertyChanged("AvailableVolume");
                }
            }
        }
        /// <summary>
        /// Gets/Sets CurrentWasteVolume
        /// </summary>
        public double CurrentWasteVolume
        {
            get { return currentWasteVolume; }
            set
            {
                if (currentWasteVolume != value)
                {
                    currentWasteVolume = value;
                    OnPropertyChanged("CurrentWasteVolume");
                }
            }
        }
        /// <summary>
        /// Gets/Sets IsEmptied
        /// </summary>
        public bool IsEmptied
        {
            get { return isEmptied; }
            set
            {
                if (isEmptied != value)
                {
                    isEmptied = value;
                    OnPropertyChanged("IsEmptied");
                }
            }
        }
        #endregion

        #region DeepClone
        /// <summary>
        /// Deep Clones 
        /// </summary>
        /// <returns></returns>
        public WasteTO DeepClone()
        {
            // Both clone methods cast the inherited Clone or CloneWithoutPersistenceInformation
            // result, and the cast throws if that result is not a WasteTO.
            return (WasteTO)Clone();
        }
        public WasteTO DeepCloneWithoutPersistenceInformation()
        {
            return (WasteTO)CloneWithoutPersistenceInformation();
        }
        #endregion

        #region Validation
        /// <summary>
        /// Validates that the waste bottle is emptied when no volume is available
        /// </summary>
        /// <param name="results"></param>
        [SelfValidation]
        public void ValidateLoadCheck(ValidationResults results)
        {
            // Fires only when both conditions hold, and uses an exact double comparison. IsEmptied
            // false with AvailableVolume 0 adds one result keyed "IsEmptied". IsEmptied true with
            // 0 adds nothing. Any nonzero value, such as 0.001 or -1, also adds nothing.
            if (!IsEmptied && AvailableVolume == 0)
            {
                ValidationResult validationResult = new ValidationResult(new RalsatraMessage(Resources.ErrorMessages.MessageKeys.WorktablePlate_QCHT_EmptyWasteBottle_msg), this, "IsEmptied", null, null);
                results.AddResult(validationResult);
            }
        }
        #endregion
    }
}
