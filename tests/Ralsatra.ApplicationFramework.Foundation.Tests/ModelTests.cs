/*
 * Checks the shared behaviour that model classes get from ObjectModelBase, using small
 * serializable sample types. The clone tests copy a sample that has a child object and a list,
 * once through serialization and once through reflection. DeepEquals then shows that the copies
 * are separate graphs with equal values. Other tests drive the self-validation rule through
 * IDataErrorInfo and PropertyChanged, replace the results held for an external source, and check
 * how RalsatraException writes its message, class name and inner exception.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Ralsatra.ApplicationFramework.Foundation.Exceptions;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Model;
using Ralsatra.ApplicationFramework.Internationalization;
using Xunit;

namespace Ralsatra.ApplicationFramework.Foundation.Tests
{
    /// <summary>
    /// Serializable so that the serialization-based clone can copy it as part of a SampleModel
    /// graph.
    /// </summary>
    [Serializable]
    public class SampleChild : ObjectModelBase
    {
        public string Label { get; set; }
    }

    [Serializable]
    public class SampleRack : ObjectModelBase
    {
        public SampleRack()
        {
            // Created here so that tests can index into the dictionary right away.
            this.Contents = new Dictionary<string, string>();
        }

        public Dictionary<string, string> Contents { get; set; }
    }

    /// <summary>
    /// Serializable for cloning; HasSelfValidation, together with SelfValidation on CheckName,
    /// makes that rule part of the model's validation.
    /// </summary>
    [Serializable]
    [HasSelfValidation]
    public class SampleModel : ObjectModelBase
    {
        private string name;

        public SampleModel()
        {
            this.Volumes = new List<int>();
        }

        public string Name
        {
            get { return this.name; }
            // Raises PropertyChanged with the name taken from the expression, which is the single
            // "Name" the validation test expects.
            set { this.name = value; this.OnPropertyChanged(() => this.Name); }
        }

        public SampleChild Child { get; set; }

        public List<int> Volumes { get; set; }

        public SampleModel CopyBySerialization()
        {
            return (SampleModel)this.Clone();
        }

        public SampleModel CopyByReflection()
        {
            // Leaves Id out of the copy, so the id comes back as 0.
            return (SampleModel)this.CloneWithoutPersistenceInformation();
        }

        [SelfValidation]
        public void CheckName(ValidationResults results)
        {
            // Null and empty both break the rule, and the result is keyed to "Name", so only that
            // property reports it.
            if (string.IsNullOrEmpty(this.Name))
            {
                results.AddResult(new ValidationResult("Name is required", this, "Name", null, null));
            }
        }
    }

    public class ModelTests
    {
        private static SampleModel CreateSample()
        {
            // Id 7 is the value the clone test expects to be kept or dropped.
            var sample = new SampleModel { Name = "S1", Child = new SampleChild { Label = "tube" }, Id = 7 };
            sample.Volumes.Add(50);
            sample.Volumes.Add(100);
            return sample;
        }

        [Fact]
        public void CloneBaseCopiesDeepAndDeepEqualsComparesTheGraph()
        {
            var sample = CreateSample();

            // Both copy paths must pass the same checks.
            foreach (var copy in new[] { sample.CopyBySerialization(), sample.CopyByReflection() })
            {
                Assert.NotSame(sample, copy);
                Assert.NotSame(sample.Child, copy.Child);
                Assert.True(sample.DeepEquals(copy));

                // Changing a value deep in the copy must make the graphs unequal, so DeepEquals
                // compares the child's values and not just its reference.
                copy.Child.Label = "plate";
                Assert.False(sample.DeepEquals(copy));
            }

            // Binary cloning keeps the id, reflection cloning leaves it out.
            Assert.Equal(7, sample.CopyBySerialization().Id);
            Assert.Equal(0, sample.CopyByReflection().Id);

            var otherVolumes = CreateSample();
            // Only the second list item differs, 100 against 150.
            otherVolumes.Volumes[1] = 150;
            Assert.False(sample.DeepEquals(otherVolumes));
        }

        [Fact]
        public void DeepEqualsComparesTheValuesOfDictionariesWithTheSameKeys()
        {
            var rack = new SampleRack();
            rack.Contents["A1"] = "tube";
            var same = new SampleRack();
            same.Contents["A1"] = "tube";
            var other = new SampleRack();
            other.Contents["A1"] = "plate";
            var empty = new SampleRack();
            // The same key holds a null value here.
            empty.Contents["A1"] = null;

            Assert.True(rack.DeepEquals(same));
            Assert.False(rack.DeepEquals(other));
            Assert.False(rack.DeepEquals(empty));
            // The comparison runs in both directions, so a null on either side gives false.
            Assert.False(empty.DeepEquals(rack));
        }

        [Fact]
        public void ValidationBaseReportsBrokenRuleThroughDataErrorInfo()
        {
            var sample = CreateSample();
            var errorInfo = (IDataErrorInfo)sample;
            Assert.Null(errorInfo["Name"]);
            Assert.Null(errorInfo.Error);
            Assert.True(sample.IsValid());

            var changed = new List<string>();
            sample.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            // An empty string breaks the rule just as null would.
            sample.Name = string.Empty;

            Assert.Equal(new[] { "Name" }, changed);
            Assert.Equal("Name is required", errorInfo["Name"]);
            // With one broken rule, the object-level Error holds the same message.
            Assert.Equal("Name is required", errorInfo.Error);
            // Child has no rule, so its error is null.
            Assert.Null(errorInfo["Child"]);
            Assert.False(sample.IsValid());
        }

        [Fact]
        public void AFieldDroppedFromAnExternalSourcesErrorsIsToldToReadItsErrorAgain()
        {
            var sample = CreateSample();
            var source = new object();
            var first = new ValidationResults();
            first.AddResult(new ValidationResult("Name is taken", sample, "Name", null, null));
            sample.SetExternalValidationResult(source, first);
            var changed = new List<string>();
            sample.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

            var second = new ValidationResults();
            second.AddResult(new ValidationResult("Child is missing", sample, "Child", null, null));
            // The second set from the same source no longer names Name, so Name is notified so
            // that it reads its now empty error again, along with Error.
            sample.SetExternalValidationResult(source, second);

            Assert.Contains("Name", changed);
            Assert.Contains("Error", changed);
        }

        [Fact]
        public void RalsatraExceptionFormatsMessageClassAndInnerException()
        {
            var ex = new RalsatraException(new FixedValueRalsatraMessage("Plate file is invalid"), new InvalidOperationException("Position A1 twice"));

            Assert.Equal("Plate file is invalid", ex.Message);
            var nl = Environment.NewLine;
            // The expected layout is the message, the class full name, a blank line, then the
            // inner message and the inner class, each on its own line.
            Assert.Equal(
                "Plate file is invalid" + nl + typeof(RalsatraException).FullName + nl + nl + "Position A1 twice" + nl + typeof(InvalidOperationException).FullName,
                ex.ToString(CultureInfo.InvariantCulture, ExceptionOutputModes.MessageTextAndClassName));

            // With message text only, an inner exception repeating the text is not written twice.
            var repeated = new RalsatraException(new FixedValueRalsatraMessage("same"), new RalsatraException(new FixedValueRalsatraMessage("same")));
            Assert.Equal("same", repeated.ToString(CultureInfo.InvariantCulture, ExceptionOutputModes.MessageText));
        }
    }
}
