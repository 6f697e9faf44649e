/*
 * Checks the plug-in's advanced and global settings: what Validate reports under each property
 * name, and which message key each failure carries. Some keys come from the core application's
 * resources and some from the plug-in's own. The tests also cover DeepClone and PropertyChanged.
 * The validation tests start from values that pass, then break a few and check that each break is
 * reported once, under its own key.
 */
using DraviTec.QCHTCorePlugins.ObjectModel.Settings;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using CoreMessageKeys = DraviTec.CoreApp.ObjectModel.Resources.Messages.MessageKeys;
using QCHTMessageKeys = DraviTec.QCHTCorePlugins.ObjectModel.Resources.Messages.MessageKeys;
using Xunit;

namespace DraviTec.QCHTCorePlugins.ObjectModel.Tests
{
    public class QCHTSettingsTests
    {
        /// <summary>
        /// A baseline in which every value passes, so any result a test sees comes from the values
        /// it changed.
        /// </summary>
        private static QCHTAdvancedSettings ValidAdvancedSettings()
        {
            return new QCHTAdvancedSettings
            {
                HEPAFilterServicesDuration = 6,
                PipettorHeadServicesDuration = 12,
                MaxPipettorHeadOperations = 300000,
                VacuumFilterServicesDuration = 6,
                PinchValveServicesDuration = 12,
                MaxPinchValveOperations = 5000
            };
        }

        /// <summary>
        /// Assert.Single fails if the key is missing or reported twice, so each broken property
        /// must give exactly one result.
        /// </summary>
        private static ValidationResult Single(ValidationResults results, string key)
        {
            return Assert.Single(results, r => r.Key == key);
        }

        [Fact]
        public void AdvancedSettingsReportAMissingValueAndAnOutOfRangeValueUnderTheirOwnKeys()
        {
            QCHTAdvancedSettings settings = ValidAdvancedSettings();
            Assert.True(settings.IsValid());

            settings.HEPAFilterServicesDuration = null;
            // Twelve passes in the baseline and 121 fails, so the pinch valve range ends somewhere
            // between them; zero operations likewise falls outside the pipettor head range.
            settings.PinchValveServicesDuration = 121;
            settings.MaxPipettorHeadOperations = 0;
            ValidationResults results = settings.Validate();

            // Three changes give three results, so no other property of the baseline fails as a
            // side effect.
            Assert.Equal(3, results.Count);
            // Assert.Same compares references. Constant strings are interned, so the MessageId
            // must be this very key constant, whether from the core or the plug-in resources.
            Assert.Same(CoreMessageKeys.Configuration_Settings_AdvancedSettings_HEPAFilterServices_txt, Single(results, "HEPAFilterServicesDuration").LazyResolvedMessage.MessageId);
            Assert.Same(QCHTMessageKeys.Configuration_Settings_AdvancedSettings_PinchValveServiceRange_txt, Single(results, "PinchValveServicesDuration").LazyResolvedMessage.MessageId);
            Assert.Same(CoreMessageKeys.Configuration_Settings_AdvancedSettings_OperationBetweenPipettorHeadRange_txt, Single(results, "MaxPipettorHeadOperations").LazyResolvedMessage.MessageId);
        }

        [Fact]
        public void GlobalSettingsCheckTheUVLampAndTheDecontaminationTimeInOneCall()
        {
            // Thirty-one is rejected and 30 is accepted, which fixes the top of the UV lamp range
            // at 30. A null decontamination time is reported in the same Validate call.
            QCHTGlobalSettings settings = new QCHTGlobalSettings { UVLampCleaningDuration = 31, DecontaminationTime = null };

            ValidationResults results = settings.Validate();

            Assert.Same(QCHTMessageKeys.Configuration_Settings_GlobalSettings_UVLampCleaningDuration_Rangevalidation_msg, Single(results, "UVLampCleaningDuration").LazyResolvedMessage.MessageId);
            Assert.Same(QCHTMessageKeys.Configuration_Settings_GlobalSettings_DecontaminationTime_validation_msg, Single(results, "DecontaminationTime").LazyResolvedMessage.MessageId);

            settings.UVLampCleaningDuration = 30;
            settings.DecontaminationTime = 1;
            // Only these two keys are checked, because the other global settings are left at their
            // defaults and may report on their own.
            Assert.DoesNotContain(settings.Validate(), r => r.Key == "UVLampCleaningDuration" || r.Key == "DecontaminationTime");
        }

        [Fact]
        public void ValidationMessagesReadTheirTextFromThePartsResources()
        {
            // The test expects the plug-in's resource text for this key to equal the key's own
            // name.
            Assert.Equal("Configuration_Settings_AdvancedSettings_VacuumFilterService_txt", DraviTec.QCHTCorePlugins.ObjectModel.Resources.Messages.Configuration_Settings_AdvancedSettings_VacuumFilterService_txt);
        }

        [Fact]
        public void DeepCloneIsAnIndependentCopyOfThePluginsOwnType()
        {
            QCHTAdvancedSettings settings = ValidAdvancedSettings();

            // The assignment compiles without a cast, so DeepClone returns the plug-in's own
            // settings type.
            QCHTAdvancedSettings copy = settings.DeepClone();
            // The source is changed after cloning; the copy still holding 5000 shows that the two
            // share no state.
            settings.MaxPinchValveOperations = 1;

            Assert.Equal(5000, copy.MaxPinchValveOperations);
            Assert.Equal(12, copy.PinchValveServicesDuration);

            QCHTGlobalSettings global = new QCHTGlobalSettings { DecontaminationTime = 5, ConfirmCleaningAfterRun = true };
            QCHTGlobalSettings globalCopy = global.DeepClone();
            Assert.Equal(5, globalCopy.DecontaminationTime);
            Assert.True(globalCopy.ConfirmCleaningAfterRun);
        }

        [Fact]
        public void ChangingBetweenNullAndZeroNotifiesButAnEqualValueDoesNot()
        {
            QCHTAdvancedSettings settings = new QCHTAdvancedSettings();
            int notifications = 0;
            settings.PropertyChanged += (sender, e) => notifications++;

            // New settings start at null. Null to 0 notifies once, 0 to 0 is an equal value and
            // does not notify, and 0 to null notifies again, which gives two.
            settings.VacuumFilterServicesDuration = 0;
            settings.VacuumFilterServicesDuration = 0;
            settings.VacuumFilterServicesDuration = null;

            Assert.Equal(2, notifications);
        }
    }
}
