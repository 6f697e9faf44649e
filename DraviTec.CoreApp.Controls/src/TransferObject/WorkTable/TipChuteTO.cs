/*
 * Tracks whether the tip chute is loaded and checks it. IsLoaded is a notifying flag, TCType
 * returns a fixed resource label, and ValidateLoadCheck adds a validation error when the chute is
 * not loaded.
 */
using Ralsatra.ApplicationFramework.Foundation.Model;
using Ralsatra.ApplicationFramework.Internationalization;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace DraviTec.CoreApp.Controls.TransferObject.WorkTable
{
    /// <summary>
    /// HasSelfValidation lets the Enterprise Library validation block find the SelfValidation
    /// methods of this type and run them, passing in the results collection to add to.
    /// </summary>
    [HasSelfValidation]
    public class TipChuteTO : ObjectModelBase
    {
        bool isLoaded;
        #region Constructor
        /// <summary>
        /// Default Construtor
        /// </summary>
        public TipChuteTO()
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets/Sets IsLoaded
        /// </summary>
        public bool IsLoaded
        {
            get { return isLoaded; }
            set
            {
                if (isLoaded != value)
                {
                    isLoaded = value;
                    OnPropertyChanged("IsLoaded");
                }
            }
        }
        /// <summary>
        /// Gets TipChuteType
        /// </summary>
        public string TCType
        {
            get
            {
                // No backing field and no notification: every instance returns the same label from
                // the resource class.
                return DraviTec.CoreApp.Controls.Resources.Labels.TipChute_Type_lbl;
            }
        }
        #endregion

        #region Validation
        /// <summary>
        /// Validates that the tip chute is loaded
        /// </summary>
        /// <param name="results"></param>
        [SelfValidation]
        public void ValidateLoadCheck(ValidationResults results)
        {
            // Adds exactly one result, keyed "IsLoaded", when the flag is false. When the flag is
            // true the results are left untouched, so this check passes.
            if (!IsLoaded)
            {
                RalsatraMessageBase qiaMessageLog = new RalsatraMessage(Resources.ErrorMessages.MessageKeys.WorktablePlate_LoadTipChute_msg);
                ValidationResult validationResult = new ValidationResult(qiaMessageLog, this, "IsLoaded", null, null);
                results.AddResult(validationResult);
            }
        }
        #endregion
    }
}
