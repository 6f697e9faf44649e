using System.ComponentModel;

namespace Ralsatra.ApplicationFramework.TestSupport.Utility {
    /// <summary>   Those are the expectations property changed validators besides the property name.</summary>
    public class PropertyChangedExpectation<TPropertySource> where TPropertySource : INotifyPropertyChanged {
        /// <summary>
        /// The validator is kept so each count setter can hand it back and the caller can keep
        /// chaining expectations for further properties.
        /// </summary>
        private readonly PropertyChangedValidator<TPropertySource> validator;

        /// <summary>   Default constructor for this helper class.</summary>
        /// <param name="validator">    parent validator to return to.</param>
        /// <param name="propertyName"> name of the property.</param>
        public PropertyChangedExpectation(PropertyChangedValidator<TPropertySource> validator, string propertyName) {
            this.validator = validator;
            PropertyName = propertyName;
        }

        /// <summary>   Gets name of the property.</summary>
        public string PropertyName { get; private set; }

        /// <summary>   Gets min count of expected property changed events.</summary>
        public int MinExpectedCount { get; private set; }

        /// <summary>   Gets maximum count of expected property changed events.</summary>
        public int MaxExpectedCount { get; private set; }

        /// <summary>   Gets or sets number of actually occurred property changed events.</summary>
        public int ActualCount { get; set; }

        /// <summary>
        /// Gets property changed validator with the expectation that the specified property is
        /// changed maximum one time.
        /// </summary>
        /// <returns>An expectation of property changed events.</returns>
        public PropertyChangedValidator<TPropertySource> AtMostOnce() {
            // Zero is a valid count here, so a property that is never raised still passes; one
            // raise passes, two fail.
            MinExpectedCount = 0;
            MaxExpectedCount = 1;
            return validator;
        }

        /// <summary>
        /// Gets property changed validator with the expectation that the specified property is
        /// changed exactly one time.
        /// </summary>
        /// <returns>An expectation of property changed events.</returns>
        public PropertyChangedValidator<TPropertySource> Once() {
            MinExpectedCount = 1;
            MaxExpectedCount = 1;
            return validator;
        }

        /// <summary>
        /// Gets property changed validator with the expectation that the specified property is
        /// changed between min and max occurencies.
        /// </summary>
        /// <param name="minTimes"> minimum amount of modifications expected.</param>
        /// <param name="maxTimes"> maximum amount of modifications expected.</param>
        /// <returns>An expectation of property changed events.</returns>
        public PropertyChangedValidator<TPropertySource> Between(int minTimes, int maxTimes) {
            // The bounds are stored as given; if minTimes is greater than maxTimes no actual count
            // can satisfy both checks, and AreExpectationsMet always returns false.
            MinExpectedCount = minTimes;
            MaxExpectedCount = maxTimes;
            return validator;
        }

        /// <summary>
        /// Gets property changed validator with the expectation that the specified property is
        /// changed exactly times occurencies.
        /// </summary>
        /// <param name="times">    the expected number of modifications.</param>
        /// <returns>An expectation of property changed events.</returns>
        public PropertyChangedValidator<TPropertySource> Exactly(int times) {
            // Setting both bounds to the same value makes the range a single point, e.g.
            // Exactly(2) passes only when ActualCount is 2.
            MinExpectedCount = times;
            MaxExpectedCount = times;
            return validator;
        }

        /// <summary>
        /// Gets property changed validator with the expectation that the specified property should
        /// never be changed.
        /// </summary>
        /// <returns>An expectation of property changed events.</returns>
        public PropertyChangedValidator<TPropertySource> Never() {
            // With both bounds at zero, a single raised event already fails the check.
            MinExpectedCount = 0;
            MaxExpectedCount = 0;
            return validator;
        }

        /// <summary>   Gets whether or not there actual count fit the expected boundaries.</summary>
        /// <returns>True if the property changed events fits the expectations.</returns>
        public bool AreExpectationsMet() {
            // Both bounds are inclusive: with min 1 and max 3, counts 1, 2 and 3 pass while 0 and
            // 4 fail. Until a count setter is called both bounds are zero, which behaves like
            // Never.
            return ActualCount <= MaxExpectedCount && ActualCount >= MinExpectedCount;
        }
    }
}
