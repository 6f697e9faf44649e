namespace DraviTec.CoreApp.CommonDialogs.TransferObject
{
    using Ralsatra.ApplicationFramework.Foundation.Model;
    using Ralsatra.ApplicationFramework.Internationalization;

    /// <summary>
    /// Bindable row for one troubleshooting test; every setter raises PropertyChanged with the
    /// property's own name, so a renamed property must have its string renamed too or bindings stop
    /// updating.
    /// </summary>
    public class TestTO : ObjectModelBase
    {
        #region Data Members

        /// <summary>
        /// Backing fields are set only through the properties so that change notification is never
        /// skipped.
        /// </summary>
        private bool isChecked;
        private string test;
        private ValueTranslation<TestResult> result;
        private ValueTranslation<TestStatus> status;
        private string infoText;
        private bool isPostTestRequired;

        #endregion Data Members

        /// <summary>
        /// Initializes a new instance of the <see cref="TestTO" /> class.
        /// </summary>
        public TestTO()
        {
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="TestTO"/> is IsChecked.
        /// </summary>
        public bool IsChecked
        {
            get
            {
                return this.isChecked;
            }

            set
            {
                this.isChecked = value;
                // The string must match the property name exactly; a mismatch leaves the checkbox
                // binding stale.
                this.OnPropertyChanged("IsChecked");
            }
        }

        /// <summary>
        /// Gets or sets the Test.
        /// </summary>
        public string Test
        {
            get
            {
                return this.test;
            }

            set
            {
                this.test = value;
                this.OnPropertyChanged("Test");
            }
        }

        /// <summary>
        /// Gets or sets the Result.
        /// </summary>
        public ValueTranslation<TestResult> Result
        {
            get
            {
                return this.result;
            }

            set
            {
                this.result = value;
                this.OnPropertyChanged("Result");
            }
        }

        /// <summary>
        /// Gets or sets the Status.
        /// </summary>
        public ValueTranslation<TestStatus> Status
        {
            get
            {
                return this.status;
            }

            set
            {
                this.status = value;
                this.OnPropertyChanged("Status");
            }
        }

        /// <summary>
        /// Gets or sets the info text.
        /// </summary>
        public string InfoText
        {
            get
            {
                return this.infoText;
            }

            set
            {
                this.infoText = value;
                this.OnPropertyChanged("InfoText");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the selected test needs to have post-action performed
        /// </summary>
        public bool IsPostTestRequired
        {
            get
            {
                return this.isPostTestRequired;
            }
            // Tells the caller that this test needs a post-action after it runs; nothing in this
            // class sets it.
            set
            {
                this.isPostTestRequired = value;
                this.OnPropertyChanged("IsPostTestRequired");
            }
        }

        /// <summary>
        /// Execute the Hardware Test.
        /// </summary>
        public virtual TestResult Execute()
        {
            // The base test always reports Passed without touching hardware; real tests override
            // Execute.
            TestResult testResult = TestResult.Passed;

            return testResult;
        }
    }
}
