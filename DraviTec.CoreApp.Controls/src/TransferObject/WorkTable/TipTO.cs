/*
 * Holds a tip entry's load flag, required and available counts, capacity, id, position and name as
 * properties that notify on change, and checks them during Enterprise Library self-validation.
 * Each setter stores the value and calls OnPropertyChanged with the property's name, but only when
 * the new value differs from the stored one. ValidateLoadCheck reads the WorktableType app
 * setting. For "Worktable" or "QCHT" it adds a result when the tip is not loaded, or when fewer
 * tips are available than required, using a separate set of message keys for each setting. During
 * startup, or under any other setting, it adds nothing.
 */
namespace DraviTec.CoreApp.Controls.TransferObject.WorkTable
{
    #region NameSpaces

    using System.Configuration;
    using System.Diagnostics.CodeAnalysis;
    using Microsoft.Practices.EnterpriseLibrary.Validation;
    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
    using DraviTec.Common.ObjectModel.Worktable;
    using DraviTec.CoreApp.Controls.Resources;
    using Ralsatra.ApplicationFramework.Foundation.Model;
    using Ralsatra.ApplicationFramework.Foundation.Utility;
    using Ralsatra.ApplicationFramework.Internationalization;

    #endregion

    /// <summary>
    /// Worktable tip TO.
    /// </summary>
    [HasSelfValidation]
    public class TipTO : ObjectModelBase
    {
        #region Fields

        /// <summary>
        /// Contains IsLoaded.
        /// </summary>
        private bool isLoaded;

        /// <summary>
        /// Contains Required.
        /// </summary>
        private int? required;

        /// <summary>
        /// Contains Available.
        /// </summary>
        private int? available;

        /// <summary>
        /// Contains Capacity.
        /// </summary>
        private double capacity;

        /// <summary>
        /// Contains TipId.
        /// </summary>
        private int tipId;

        /// <summary>
        /// Contains Position.
        /// </summary>
        private Position position;

        /// <summary>
        /// Contains Name.
        /// </summary>
        private string name;

        #endregion Fields
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TipTO"/> class.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "No need to change.")]
        public TipTO()
        {
        }

        #endregion Constructors
        #region Public Properties

        /// <summary>
        /// Gets/sets IsLoaded.
        /// </summary>
        public bool IsLoaded
        {
            get { return this.isLoaded; }
            set
            {
                // The equality guard means assigning the current value again makes no
                // OnPropertyChanged call, so listeners hear only real changes.
                if (this.isLoaded != value)
                {
                    this.isLoaded = value;
                    this.OnPropertyChanged("IsLoaded");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Available.
        /// </summary>
        public int? Available
        {
            get { return this.available; }
            set
            {
                // The comparison is lifted over int?, so null and a number count as different.
                // Going from null to 0 stores and notifies, while null to null does nothing.
                if (this.available != value)
                {
                    this.available = value;
                    this.OnPropertyChanged("Available");
                }
            }
        }

        /// <summary>
        /// Gets or sets the required.
        /// </summary>
        public int? Required
        {
            get { return this.required; }
            set
            {
                if (this.required != value)
                {
                    this.required = value;
                    this.OnPropertyChanged("Required");
                }
            }
        }

        /// <summary>
        /// Gets/sets TipId.
        /// </summary>
        public int TipId
        {
            get { return this.tipId; }
            set
            {
                if (this.tipId != value)
                {
                    this.tipId = value;
                    this.OnPropertyChanged("TipId");
                }
            }
        }

        /// <summary>
        /// Gets/sets Name.
        /// </summary>
        public string Name
        {
            get { return this.name; }
            set
            {
                if (this.name != value)
                {
                    this.name = value;
                    this.OnPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// Gets/sets Position.
        /// </summary>
        public Position Position
        {
            get { return this.position; }
            set
            {
                if (this.position != value)
                {
                    this.position = value;
                    this.OnPropertyChanged("Position");
                }
            }
        }

        #region Deck Layout Elements

        /// <summary>
        /// Gets/sets Capacity.
        /// </summary>
        public double Capacity
        {
            get { return this.capacity; }
            set
            {
                if (this.capacity != value)
                {
                    this.capacity = value;
                    this.OnPropertyChanged("Capacity");
                }
            }
        }

        #endregion Deck Layout Elements
        #endregion Public Properties
        #region Validations

        /// <summary>
        /// Validates LoadCheck.
        /// </summary>
        /// <param name="results">Holds validation results.</param>
        [SelfValidation]
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "1", Justification = "No need to change.")]
        public void ValidateLoadCheck(ValidationResults results)
        {
            // While StartUp.IsStartUp is true the method returns before any check, so a tip that
            // is not yet loaded reports no errors at that stage.
            if (StartUp.IsStartUp)
            {
                return;
            }

            // AppSettings returns null for a missing key, and == on strings is ordinal and
            // case-sensitive, so only the exact text "Worktable" enters this block; "worktable" or
            // an absent key skips it.
            if (ConfigurationManager.AppSettings["WorktableType"] == "Worktable")
            {
                if (!this.IsLoaded)
                {
                    var message = new RalsatraMessage(
                        ErrorMessages.MessageKeys.TipRack_LoadTip_msg, this.Name);
                    // The third argument names the property the result is reported under, so a
                    // view bound to IsLoaded can show this message beside it.
                    var result = new ValidationResult(
                        message, this, "IsLoaded", null, null);
                    results.AddResult(result);
                }

                // The lifted < on int? is false when either side is null, so a missing count never
                // raises this result. Example: Available 3 and Required 5 gives 3 < 5, so a result
                // is added; Available null and Required 5 adds none.
                if (this.Available < this.Required)
                {
                    var message = new RalsatraMessage(
                        ErrorMessages.MessageKeys.TipRack_LessAvailableTip_msg);
                    var result = new ValidationResult(
                        message, this, "Available", null, null);
                    results.AddResult(result);
                }
            }


            // This is a separate if, not an else. Because one setting value cannot equal both
            // strings, at most one of the two blocks runs for a given configuration.
            if (ConfigurationManager.AppSettings["WorktableType"] == "QCHT")
            {
                // Same check as the Worktable block, but with the QCHT message key. The tip's Name
                // is passed as the message argument, so a null Name reaches the message as null.
                if (!this.IsLoaded)
                {
                    var message = new RalsatraMessage(
                        ErrorMessages.MessageKeys.QCHT_TipRack_LoadTip_msg, this.Name);
                    var result = new ValidationResult(
                        message, this, "IsLoaded", null, null);
                    results.AddResult(result);
                }

                // Uses the same null-tolerant comparison as the Worktable branch and reports the
                // result under "Available".
                if (this.Available < this.Required)
                {
                    var message = new RalsatraMessage(
                        ErrorMessages.MessageKeys.QCHT_TipRack_LessAvailableTip_msg);
                    var result = new ValidationResult(
                        message, this, "Available", null, null);
                    results.AddResult(result);
                }
            }
        }

        #endregion
    }
}
