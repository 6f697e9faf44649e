/*
 * Supplies a binding for double values that is two-way by default and updates its source on every
 * property change. It validates through exceptions, through IDataErrorInfo and through a
 * ValidationRuleDouble, and it raises Validation.Error and SourceUpdated. Both constructors call
 * Initialize, so {BindingRWDouble} and {BindingRWDouble Path} get the same settings. Attributes
 * written in XAML are applied after the constructor, so they can still override any of these
 * settings.
 */
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Data;

namespace Ralsatra.Theme.Bindings
{
    public class BindingRWDouble : Binding
    {
        #region Constructors
        public BindingRWDouble()
        {
            Initialize();
        }

        public BindingRWDouble(string path)
            : base(path)
        {
            Initialize();
        }
        #endregion

        /// <summary>
        /// Each new property only forwards to the base Binding member. It redeclares that member so
        /// the [DefaultValue] seen by designers and serializers matches what Initialize sets.
        /// </summary>
        [DefaultValue(true)]
        public new bool ValidatesOnDataErrors
        {
            get { return base.ValidatesOnDataErrors; }
            set { base.ValidatesOnDataErrors = value; }
        }

        [DefaultValue(true)]
        public new bool ValidatesOnExceptions
        {
            get { return base.ValidatesOnExceptions; }
            set { base.ValidatesOnExceptions = value; }
        }

        [DefaultValue(true)]
        public new bool NotifyOnValidationError
        {
            get { return base.NotifyOnValidationError; }
            set { base.NotifyOnValidationError = value; }
        }

        [DefaultValue(true)]
        public new bool NotifyOnSourceUpdated
        {
            get { return base.NotifyOnSourceUpdated; }
            set { base.NotifyOnSourceUpdated = value; }
        }

        [DefaultValue(BindingMode.TwoWay)]
        public new BindingMode Mode
        {
            get { return base.Mode; }
            set { base.Mode = value; }
        }

        [DefaultValue(UpdateSourceTrigger.PropertyChanged)]
        public new UpdateSourceTrigger UpdateSourceTrigger
        {
            get { return base.UpdateSourceTrigger; }
            set { base.UpdateSourceTrigger = value; }
        }

        private void Initialize()
        {
            Mode = BindingMode.TwoWay;
            ValidatesOnDataErrors = true;
            ValidatesOnExceptions = true;
            NotifyOnValidationError = true;
            NotifyOnSourceUpdated = true;
            UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            // Since validation runs on every keystroke, typing -5 shows an error at "-" and clears
            // it at "-5".
            ValidationRules.Add(new ValidationRuleDouble());
        }

    }
}
