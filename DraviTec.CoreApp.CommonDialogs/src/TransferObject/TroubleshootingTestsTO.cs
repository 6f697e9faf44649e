/*
 * Holds the state shown during troubleshooting tests: a list of test entries, the pinch valve and
 * carriage positions, the target, current and custom pressures, the pump effort and the pump
 * state. Each setter stores its value and then raises a property-changed notification under the
 * property's own name, so bound views update. The class is marked for self-validation, so the
 * Enterprise Library validation block calls CheckValidation, which rejects a custom pressure of
 * zero or less.
 */
namespace DraviTec.CoreApp.CommonDialogs.TransferObject
{
    using System.Collections.Generic;

    using Microsoft.Practices.EnterpriseLibrary.Validation;
    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
    using Ralsatra.ApplicationFramework.Foundation.Model;
    using Ralsatra.ApplicationFramework.Internationalization;

    using DraviTec.Common.ObjectModel;    
    using Microsoft.Practices.EnterpriseLibrary.Validation;
    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;


    [HasSelfValidation]
    public class TroubleshootingTestsTO : ObjectModelBase
    {
        /// <summary>
        /// Created once in the constructor and exposed without a setter, so callers add and remove
        /// tests on this same list instance.
        /// </summary>
        private IList<TestTO> testTOList;
        private PositionType currentPinchValvePosition;
        private PositionType currentCarriagePosition;
        private double targetPressure;
        private double currentPressure;
        /// <summary>
        /// Null means no custom pressure was entered, and validation accepts it.
        /// </summary>
        private double? customPressure;
        private double pumpEffort;
        PumpState pumpState;

        

        public TroubleshootingTestsTO()
        {
            this.testTOList = new List<TestTO>();
        }

        public IList<TestTO> TestTOList
        {
            get { return this.testTOList; }
        }

        public PositionType CurrentPinchValvePosition
        {
            get { return this.currentPinchValvePosition; }
            set { this.currentPinchValvePosition = value; this.OnPropertyChanged("CurrentPinchValvePosition"); }
        }

        public PositionType CurrentCarriagePosition
        {
            get { return this.currentCarriagePosition; }
            set { this.currentCarriagePosition = value; this.OnPropertyChanged("CurrentCarriagePosition"); }
        }

        public double TargetPressure
        {
            get { return this.targetPressure; }
            set { this.targetPressure = value; this.OnPropertyChanged("TargetPressure"); }
        }

        public double CurrentPressure
        {
            get { return this.currentPressure; }
            set { this.currentPressure = value; this.OnPropertyChanged("CurrentPressure"); }
        }

        public double? CustomPressure
        {
            get { return customPressure; }
            set { customPressure = value; OnPropertyChanged("CustomPressure"); }
        }

        public double PumpEffort
        {
            get { return pumpEffort; }
            set { pumpEffort = value; this.OnPropertyChanged("PumpEffort"); }
        }
        public PumpState PumpState
        {
            get { return pumpState; }
            set { pumpState = value; this.OnPropertyChanged("PumpState"); }
        }

        /// <summary>
        /// Run by the validation block because this method has the SelfValidation attribute and the
        /// class has HasSelfValidation.
        /// </summary>
        [SelfValidation]
        public void CheckValidation(ValidationResults results)
        {
            // For example, 0 or -1.5 adds one result, while 2.0 or null adds none.
            if (this.CustomPressure <= 0 && this.CustomPressure != null)
            {
                RalsatraMessageBase invalidCustomTargetPressure = new RalsatraMessage(DraviTec.CoreApp.CommonDialogs.Resources.ErrorMessages.MessageKeys.TroubleshootingTest_CustomPressure_msg, new object[0]);
                // The result is keyed to "CustomPressure" on this object, so the message can be
                // matched to that field. It has an empty tag.
                ValidationResult result = new ValidationResult(invalidCustomTargetPressure, this, "CustomPressure", string.Empty, null);
                results.AddResult(result);
            }
        }
    }
}
