namespace Ralsatra.Theme.Bindings
{
    using System.ComponentModel;
    using System.Windows.Data;

    /// <summary>
    /// Read-Write binding class to be used in XAML
    /// 
    /// </summary>
    public class BindingRW : Binding
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BindingRW"/> class.
        /// </summary>
        public BindingRW()
        {
            Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BindingRW"/> class.
        /// </summary>
        /// <param name="path">The path.</param>
        public BindingRW(string path)
            : base(path)
        {
            Initialize();
        }

        /// <summary>
        /// Gets or sets a value indicating whether [validates on data errors].
        /// </summary>
        [DefaultValue(true)]
        public new bool ValidatesOnDataErrors
        {
            get
            {
                return base.ValidatesOnDataErrors;
            }
            set
            {
                base.ValidatesOnDataErrors = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [validates on exceptions].
        /// </summary>
        [DefaultValue(true)]
        public new bool ValidatesOnExceptions
        {
            get
            {
                return base.ValidatesOnExceptions;
            }
            set
            {
                base.ValidatesOnExceptions = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [notify on validation error].
        /// </summary>
        [DefaultValue(true)]
        public new bool NotifyOnValidationError
        {
            get
            {
                return base.NotifyOnValidationError;
            }
            set
            {
                base.NotifyOnValidationError = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [notify on source updated].
        /// </summary>
        [DefaultValue(true)]
        public new bool NotifyOnSourceUpdated
        {
            get
            {
                return base.NotifyOnSourceUpdated;
            }
            set
            {
                base.NotifyOnSourceUpdated = value;
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating the mode of the binding.
        /// Default value is <see cref="BindingMode.TwoWay"/>
        /// </summary>
        [DefaultValue(BindingMode.TwoWay)]
        public new BindingMode Mode
        {
            get
            {
                return base.Mode;
            }
            set
            {
                base.Mode = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that determines the timing of binding source updates.
        /// Default value is <see cref="UpdateSourceTrigger.PropertyChanged"/>
        /// </summary>
        [DefaultValue(UpdateSourceTrigger.PropertyChanged)]
        public new UpdateSourceTrigger UpdateSourceTrigger
        {
            get
            {
                return base.UpdateSourceTrigger;
            }
            set
            {
                base.UpdateSourceTrigger = value;
            }
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        private void Initialize()
        {
            // These values must stay in step with the DefaultValue attributes above, or XAML
            // serialization drops or writes the wrong settings.
            base.Mode = System.Windows.Data.BindingMode.TwoWay;
            base.ValidatesOnDataErrors = true;
            base.ValidatesOnExceptions = true;
            base.NotifyOnValidationError = true;
            base.NotifyOnSourceUpdated = true;
            base.UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged;
        }
    }
}
