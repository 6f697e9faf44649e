/*
 * Supplies a binding for integer values that is two-way by default and updates its source on every
 * property change. It validates through exceptions, through IDataErrorInfo and through a
 * ValidationRuleInt, and it raises Validation.Error and SourceUpdated. Both constructors run
 * Initialize, so the path and parameterless markup forms behave alike, and attributes set in XAML
 * after construction can still override these values.
 */
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Data;

namespace Ralsatra.Theme.Bindings
{
    public class BindingRWInt : Binding
    {
        #region Constructors
        public BindingRWInt()
        {
            Initialize();
        }

        public BindingRWInt(string path)
            : base(path)
        {
            Initialize();
        }
        #endregion

        /// <summary>
        /// Each redeclared property only forwards to Binding. It exists so the [DefaultValue]
        /// agrees with the value Initialize assigns.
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
            // A new rule instance is added per binding, alongside any rules listed in XAML.
            ValidationRules.Add(new ValidationRuleInt());
        }

    }
}
