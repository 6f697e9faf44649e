namespace Ralsatra.Theme.Bindings
{
    using System.ComponentModel;
    using System.Windows.Data;

    /// <summary>
    /// Read-Only binding class to be used in XAML
    /// </summary>
    public class BindingRO : Binding
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BindingRO"/> class.
        /// </summary>
        public BindingRO()
        {
            Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BindingRO"/> class.
        /// </summary>
        /// <param name="path">The path.</param>
        public BindingRO(string path)
            : base(path)
        {
            Initialize();
        }

        /// <summary>
        /// Gets or sets a value indicating the mode of the binding
        /// Default value is <see cref="BindingMode.OneWay"/>
        /// </summary>
        [DefaultValue(BindingMode.OneWay)]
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
        /// Initializes this instance.
        /// </summary>
        private void Initialize()
        {
            // Writes through base directly. The hiding property would do the same thing, so both
            // paths stay equal.
            base.Mode = System.Windows.Data.BindingMode.OneWay;
            // Errors reported by the bound object still surface while display-only.
            this.ValidatesOnDataErrors = true;
        }
    }
}
