/*
 * Holds optional integer service durations and maximum operation counts for a HEPA filter, a
 * pipettor head, a vacuum filter and a pinch valve, on top of the inherited advanced settings.
 * Each setter stores a new value only when it differs from the stored one, null included, and then
 * raises the base class's change notification with the property name. The Enterprise Library
 * validation block finds the self-validation methods through the class and method attributes. Each
 * of these methods checks one property and adds at most one result: an empty-value message when
 * the property is null, or a range message when it falls outside its bounds. The clone methods
 * return copies typed as this class.
 */
namespace DraviTec.QCHTCorePlugins.ObjectModel.Settings
{
    using System;
    using static DraviTec.CoreApp.ObjectModel.Resources.Messages;
    using DraviTec.CoreApp.ObjectModel.Settings;
    using QCHTCoreMessageKeys = DraviTec.QCHTCorePlugins.ObjectModel.Resources.Messages.MessageKeys;
    using System.Runtime.CompilerServices;
    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

    /// <summary>
    /// Because the type is marked serializable, its private fields are what field-based
    /// serialization writes, so renaming or retyping them changes the serialized form.
    /// </summary>
    [Serializable]
    [HasSelfValidation]
    public class QCHTAdvancedSettings : AdvancedSettings
    {
        /// <summary>
        /// Backing fields for the service durations and operation limits. Null means no value has
        /// been entered. The setters accept any int, and bounds are applied only by the
        /// self-validation methods below.
        /// </summary>
        private int? hepaFilterServicesDuration;
        private int? pipettorHeadServicesDuration;
        private int? maxPipettorHeadOperations;

        // Vacuum Filter Advanced Settings
        private int? vacuumFilterServicesDuration;

        // Pinch Valve
        private int? pinchValveServicesDuration;
        /// <summary>
        /// Its range of 1 to 100000000 is checked in PinchValveOperationValidation, not when the
        /// value is stored.
        /// </summary>
        private int? maxPinchValveOperations;

        /// <summary>
        /// All fields start null, so a freshly built instance reports an empty-value result from
        /// every self-validation method until each property is set.
        /// </summary>
        public QCHTAdvancedSettings()
        {
        }

        #region Properties

        #region HEPAFilter

        public int? HEPAFilterServicesDuration
        {
            get
            {
                return this.hepaFilterServicesDuration;
            }

            set
            {
                int? hepaFilterServices = this.hepaFilterServicesDuration;
                int? directPropertySet = value;
                // The value and HasValue are compared separately because GetValueOrDefault maps
                // null to 0. Moving from null to 0 differs only in HasValue and still counts as a
                // change, while setting 5 over 5, or null over null, raises no notification.
                if ((hepaFilterServices.GetValueOrDefault() != directPropertySet.GetValueOrDefault()) || (hepaFilterServices.HasValue != directPropertySet.HasValue))
                {
                    this.hepaFilterServicesDuration = value;
                    // The string must match the property name exactly; if the property is renamed
                    // without updating it, listeners watch a name that is never raised.
                    base.OnPropertyChanged("HEPAFilterServicesDuration");
                }
            }
        }
        #endregion

        #region Pipettor

        public int? PipettorHeadServicesDuration
        {
            get
            {
                return this.pipettorHeadServicesDuration;
            }

            set
            {
                int? pipettorHeadServiceDuration = this.pipettorHeadServicesDuration;
                int? directPropertySet = value;
                // Uses the same change test as HEPAFilterServicesDuration, so assigning an equal
                // value, or null over null, is silent.
                if ((pipettorHeadServiceDuration.GetValueOrDefault() != directPropertySet.GetValueOrDefault()) || (pipettorHeadServiceDuration.HasValue != directPropertySet.HasValue))
                {
                    this.pipettorHeadServicesDuration = value;
                    base.OnPropertyChanged("PipettorHeadServicesDuration");
                }
            }
        }

        public int? MaxPipettorHeadOperations
        {
            get
            {
                return this.maxPipettorHeadOperations;
            }

            set
            {
                int? maxPipettorHeadOperations = this.maxPipettorHeadOperations;
                int? directPropertySet = value;
                // Only a real change in value or in presence triggers the
                // MaxPipettorHeadOperations notification.
                if ((maxPipettorHeadOperations.GetValueOrDefault() != directPropertySet.GetValueOrDefault()) || (maxPipettorHeadOperations.HasValue != directPropertySet.HasValue))
                {
                    this.maxPipettorHeadOperations = value;
                    base.OnPropertyChanged("MaxPipettorHeadOperations");
                }
            }
        }
        #endregion

        #region Vacuum Filter Service

        public int? VacuumFilterServicesDuration
        {
            get
            {
                return this.vacuumFilterServicesDuration;
            }

            set
            {
                int? vacuumFilterServices = this.vacuumFilterServicesDuration;
                int? directPropertySet = value;
                // Assigning 0 over null stores 0 and notifies, even though 0 will later fail the 1
                // to 120 range check.
                if ((vacuumFilterServices.GetValueOrDefault() != directPropertySet.GetValueOrDefault()) || (vacuumFilterServices.HasValue != directPropertySet.HasValue))
                {
                    this.vacuumFilterServicesDuration = value;
                    base.OnPropertyChanged("VacuumFilterServicesDuration");
                }
            }
        }
        #endregion

        #region Pinch Valve

        public int? PinchValveServicesDuration
        {
            get
            {
                return this.pinchValveServicesDuration;
            }

            set
            {
                int? pinchValveServices = this.pinchValveServicesDuration;
                int? directPropertySet = value;
                // Values are stored unchecked; for example, 500 is kept and notified here and is
                // only rejected when PinchValveServiceValidation runs.
                if ((pinchValveServices.GetValueOrDefault() != directPropertySet.GetValueOrDefault()) || (pinchValveServices.HasValue != directPropertySet.HasValue))
                {
                    this.pinchValveServicesDuration = value;
                    base.OnPropertyChanged("PinchValveServicesDuration");
                }
            }
        }

        public int? MaxPinchValveOperations
        {
            get
            {
                return this.maxPinchValveOperations;
            }

            set
            {
                int? maxPinchValveOperation = this.maxPinchValveOperations;
                int? directPropertySet = value;
                // Equal values are ignored, so a no-op assignment raises no notification.
                if ((maxPinchValveOperation.GetValueOrDefault() != directPropertySet.GetValueOrDefault()) || (maxPinchValveOperation.HasValue != directPropertySet.HasValue))
                {
                    this.maxPinchValveOperations = value;
                    base.OnPropertyChanged("MaxPinchValveOperations");
                }
            }
        }
        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// Declared with new, this hides the base DeepClone rather than overriding it, so a call
        /// through a base-typed reference runs the base version. The cast throws
        /// InvalidCastException if base.Clone returns an object that is not a QCHTAdvancedSettings.
        /// </summary>
        public new QCHTAdvancedSettings DeepClone()
        {
            return (QCHTAdvancedSettings)base.Clone();
        }

        /// <summary>
        /// Works like DeepClone but is built on the base copy that leaves out persistence
        /// information; the same hiding and cast rules apply.
        /// </summary>
        public new QCHTAdvancedSettings DeepCloneWithoutPersistenceInformation()
        {
            return (QCHTAdvancedSettings)base.CloneWithoutPersistenceInformation();
        }

        #region Validations

        #region HEPA Filter Validation

        /// <summary>
        /// The validation block runs this for the class. A null value and an out-of-range value are
        /// exclusive branches, so at most one result is added for the property. The message key
        /// comes from the core application's MessageKeys, imported through the static using, not
        /// from the plugin's keys.
        /// </summary>
        [SelfValidation]
        public void HEPAFilterSelfValidation(Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResults validationResult)
        {
            // Empty Check
            if (!HEPAFilterServicesDuration.HasValue)
            {
                validationResult.AddResult(new Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResult(new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(MessageKeys.Configuration_Settings_AdvancedSettings_HEPAFilterServices_txt), this, "HEPAFilterServicesDuration", string.Empty, null));
            }
            else if ((HEPAFilterServicesDuration < 1 || HEPAFilterServicesDuration > 120))
            {
                // Bounds are inclusive: 1 and 120 pass, while 0 and 121 each add the range result.
                // Null never reaches this branch because the previous test catches it.
                validationResult.AddResult(new Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResult(new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(MessageKeys.Configuration_Settings_AdvancedSettings_HEPAFilterServiceRange_txt), this, "HEPAFilterServicesDuration", string.Empty, null));
            }
        }
        #endregion

        #region Pipettor Head Service Validation

        [SelfValidation]
        public void PipettorHeadServiceValidation(Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResults validationResult)
        {
            // Empty Check
            if (!PipettorHeadServicesDuration.HasValue)
            {
                // A null value adds the core application's empty-value message, keyed to
                // PipettorHeadServicesDuration.
                validationResult.AddResult(new Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResult(new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(MessageKeys.Configuration_Settings_AdvancedSettings_PipettorHeadServices_txt), this, "PipettorHeadServicesDuration", string.Empty, null));
            }
            else if ((PipettorHeadServicesDuration < 1 || PipettorHeadServicesDuration > 120))
            {
                validationResult.AddResult(new Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResult(new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(MessageKeys.Configuration_Settings_AdvancedSettings_PipettorHeadServiceRange_txt), this, "PipettorHeadServicesDuration", string.Empty, null));
            }
        }

        /// <summary>
        /// Operation counts use a wider inclusive range than durations, 1 to 100000000; for
        /// example, 100000000 passes and 100000001 adds the range result.
        /// </summary>
        [SelfValidation]
        public void PipettorHeadOperationsValidation(Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResults validationResult)
        {
            // Empty Check
            if (!MaxPipettorHeadOperations.HasValue)
            {
                validationResult.AddResult(new Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResult(new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(MessageKeys.Configuration_Settings_AdvancedSettings_OperationBetweenPipettorHead_txt), this, "MaxPipettorHeadOperations", string.Empty, null));
            }
            else if ((MaxPipettorHeadOperations < 1 || MaxPipettorHeadOperations > 100000000))
            {
                validationResult.AddResult(new Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResult(new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(MessageKeys.Configuration_Settings_AdvancedSettings_OperationBetweenPipettorHeadRange_txt), this, "MaxPipettorHeadOperations", string.Empty, null));
            }
        }
        #endregion

        #region Vacuum Filter Validation

        /// <summary>
        /// Uses == null where the other methods use !HasValue; for a nullable int both tests are
        /// equivalent. Its message keys come from the plugin's QCHTCoreMessageKeys alias rather
        /// than the core MessageKeys.
        /// </summary>
        [SelfValidation]
        public void VacuumFilterValidation(Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResults validationResult)
        {
            if (VacuumFilterServicesDuration == null)
            {
                validationResult.AddResult(new Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResult(
                new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(QCHTCoreMessageKeys.Configuration_Settings_AdvancedSettings_VacuumFilterService_txt),
                this, "VacuumFilterServicesDuration", string.Empty, null));
            }
            else if ((VacuumFilterServicesDuration < 1 || VacuumFilterServicesDuration > 120))
            {
                // Reached only for non-null values outside 1 to 120, such as 0 or 200.
                validationResult.AddResult(new Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResult(
                    new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(QCHTCoreMessageKeys.Configuration_Settings_AdvancedSettings_VacuumFilterServiceRange_txt), this,
                    "VacuumFilterServicesDuration", string.Empty, null));
            }
        }
        #endregion

        #region Pinch Valve
        /// <summary>
        /// Follows the same empty-then-range pattern as the other duration checks, with plugin
        /// message keys.
        /// </summary>
        [SelfValidation]
        public void PinchValveServiceValidation(Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResults validationResult)
        {
            // Empty Check
            if (!PinchValveServicesDuration.HasValue)
            {
                validationResult.AddResult(new Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResult(new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(QCHTCoreMessageKeys.Configuration_Settings_AdvancedSettings_PinchValveService_txt), this, "PinchValveServicesDuration", string.Empty, null));
            }
            else if ((PinchValveServicesDuration < 1 || PinchValveServicesDuration > 120))
            {
                validationResult.AddResult(new Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResult(new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(QCHTCoreMessageKeys.Configuration_Settings_AdvancedSettings_PinchValveServiceRange_txt), this, "PinchValveServicesDuration", string.Empty, null));
            }
        }

        /// <summary>
        /// Mirrors PipettorHeadOperationsValidation: null adds the empty-value result, and
        /// otherwise values outside 1 to 100000000 add the range result.
        /// </summary>
        [SelfValidation]
        public void PinchValveOperationValidation(Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResults validationResult)
        {
            // Empty Check
            if (!MaxPinchValveOperations.HasValue)
            {
                validationResult.AddResult(new Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResult(new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(QCHTCoreMessageKeys.Configuration_Settings_AdvancedSettings_OperationBetweenPinchValveService_txt), this, "MaxPinchValveOperations", string.Empty, null));
            }
            else if ((MaxPinchValveOperations < 1 || MaxPinchValveOperations > 100000000))
            {
                // Zero or negative counts land here, as do values above the upper bound.
                validationResult.AddResult(new Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResult(new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(QCHTCoreMessageKeys.Configuration_Settings_AdvancedSettings_OperationBetweenPinchValveServiceRange_txt), this, "MaxPinchValveOperations", string.Empty, null));
            }
        }
        #endregion

        #endregion

        #endregion
    }
}
