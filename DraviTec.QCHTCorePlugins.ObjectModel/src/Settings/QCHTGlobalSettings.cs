/*
 * Adds a nullable decontamination time and two cleaning-confirmation flags to the inherited global
 * settings. Setters store a value only when it changes and then raise the base change notification
 * under the property name. One self-validation method, picked up by the Enterprise Library
 * validation block, checks both UVLampCleaningDuration and DecontaminationTime for being set and
 * within 1 to 30.
 */
namespace DraviTec.QCHTCorePlugins.ObjectModel.Settings
{
    using System;
    using DraviTec.CoreApp.ObjectModel.Settings;
    using static DraviTec.QCHTCorePlugins.ObjectModel.Resources.Messages;
    using System.Runtime.CompilerServices;
    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

    [Serializable]
    [HasSelfValidation]
    public class QCHTGlobalSettings : GlobalSettings
    {
        /// <summary>
        /// Null until set. The setter accepts any int, and the 1 to 30 range is enforced only in
        /// UVSelfValidation.
        /// </summary>
        private int? decontaminationTime;
        /// <summary>
        /// Both flags default to false on a new instance.
        /// </summary>
        private bool confirmCleaningAfterRun;
        private bool confirmCleaningBeforeShutdown;

        public QCHTGlobalSettings()
        {
        }

        #region Properties

        public int? DecontaminationTime
        {
            get
            {
                return this.decontaminationTime;
            }

            set
            {
                int? decontaminationTime = this.decontaminationTime;
                int? directPropertySet = value;
                // Null and 0 share the same GetValueOrDefault, so HasValue is compared too;
                // clearing a value of 0 to null still notifies.
                if ((decontaminationTime.GetValueOrDefault() != directPropertySet.GetValueOrDefault()) || (decontaminationTime.HasValue != directPropertySet.HasValue))
                {
                    this.decontaminationTime = value;
                    base.OnPropertyChanged("DecontaminationTime");
                }
            }
        }

        public bool ConfirmCleaningAfterRun
        {
            get
            {
                return this.confirmCleaningAfterRun;
            }

            set
            {
                // Plain bools need only a value comparison; assigning the current value raises
                // nothing.
                if (this.confirmCleaningAfterRun != value)
                {
                    this.confirmCleaningAfterRun = value;
                    base.OnPropertyChanged("ConfirmCleaningAfterRun");
                }
            }
        }

        public bool ConfirmCleaningBeforeShutdown
        {
            get
            {
                return this.confirmCleaningBeforeShutdown;
            }

            set
            {
                if (this.confirmCleaningBeforeShutdown != value)
                {
                    this.confirmCleaningBeforeShutdown = value;
                    base.OnPropertyChanged("ConfirmCleaningBeforeShutdown");
                }
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Hides rather than overrides the base DeepClone, and the cast succeeds only if base.Clone
        /// returns an instance of this class.
        /// </summary>
        public new QCHTGlobalSettings DeepClone()
        {
            return (QCHTGlobalSettings)base.Clone();
        }

        public new QCHTGlobalSettings DeepCloneWithoutPersistenceInformation()
        {
            return (QCHTGlobalSettings)base.CloneWithoutPersistenceInformation();
        }

        #region Validations

        /// <summary>
        /// Covers two properties in one method. The two checks are independent if statements, so a
        /// single call can add one result for UVLampCleaningDuration and another for
        /// DecontaminationTime.
        /// </summary>
        [SelfValidation]
        public void UVSelfValidation(Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResults validationResult)
        {
            // UVLampCleaningDuration is not declared in this class; when it is null, only the
            // empty-value result is added for it.
            if (UVLampCleaningDuration == null)
            {
                validationResult.AddResult(new Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResult(new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(MessageKeys.Configuration_Settings_GlobalSettings_UVLampCleaningDuration_validation_msg), this, "UVLampCleaningDuration", string.Empty, null));
            }
            else if (UVLampCleaningDuration < 1 || UVLampCleaningDuration > 30)
            {
                validationResult.AddResult(new Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResult(new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(MessageKeys.Configuration_Settings_GlobalSettings_UVLampCleaningDuration_Rangevalidation_msg), this, "UVLampCleaningDuration", string.Empty, null));
            }
            if (this.DecontaminationTime == null)
            {
                validationResult.AddResult(new Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResult(new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(MessageKeys.Configuration_Settings_GlobalSettings_DecontaminationTime_validation_msg), this, "DecontaminationTime", string.Empty, null));
            }
            else if (DecontaminationTime < 1 || DecontaminationTime > 30)
            {
                // Bounds are inclusive: 30 passes, while 31 and 0 each add the range result.
                validationResult.AddResult(new Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResult(new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(MessageKeys.Configuration_Settings_GlobalSettings_DecontaminationTime_RangeValidation_msg), this, "DecontaminationTime", string.Empty, null));
            }
        }

        #endregion

        #endregion
    }
}
