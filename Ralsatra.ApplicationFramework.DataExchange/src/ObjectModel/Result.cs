using System;
using Ralsatra.ApplicationFramework.Foundation.Model;
using System.Xml.Serialization;
using System.Linq;

namespace Ralsatra.ApplicationFramework.DataExchange.ObjectModel
{
    /// <summary>
    /// Represents results from any kind of calculation
    /// 
    /// <remarks>This class might need to be derived in the future, but now it contains all attributes needed to date 
    /// (including the value being double instead of any numeric data type)</remarks>        
    /// </summary>
    [Serializable()]
    public class Result : ObjectModelBase
    {
        /// <summary>
        /// Gets or sets the name of the result as a string.
        /// <remarks>This is the more prominent name to display to the application user. NOT to be confused
        /// with the name of the process step.</remarks>
        /// </summary>
        [XmlAttribute()]
        public string Name { get; set; }

        /// <summary>
        /// Default name of a result if not overwritten.
        /// </summary>
        public const string DefaultName = "Result";

        /// <summary>
        /// Gets or sets the value of the result as a floating point number of double precision.
        /// </summary>
        [XmlAttribute()]
        public double Value { get; set; }

        /// <summary>
        /// Gets or sets the unit of the value of the result as a string.
        /// </summary>
        [XmlAttribute()]
        public string Unit { get; set; }

        /// <summary>
        /// Gets or sets the base, i.e. how the value has been measured.
        /// </summary>
        [XmlAttribute()]
        public string Base { get; set; }

        /// <summary>
        /// Extensions for key - value pair of objects, which represent other the additional information of
        /// Result(s).
        /// </summary>
        [XmlArrayItem(Type = typeof(Simple))]
        [XmlArrayItem(Type = typeof(Complex))]
        [XmlArray("OtherInfo")]
        public DataExtensionCollection OtherInfo { get; set; }

        /// <summary>
        /// Prevents empty OtherInfo from being created.
        /// Initialized in ctor.
        /// </summary>
        /// <returns>Returns false if OtherInfo has nothing to serialize.</returns>
        public bool ShouldSerializeOtherInfo()
        {
            // Omits OtherInfo from the XML when null or empty, so a Result with no extensions
            // serializes as a single element with attributes only.
            return OtherInfo != null && !OtherInfo.IsEmpty;
        }

        /// <summary>
        /// Create a Result object.
        /// </summary>
        public Result()
        {
            // Also used by XmlSerializer, so a Result read from XML has an empty, non-null
            // OtherInfo if none was stored. Value defaults to 0 and the strings to null until set.
            OtherInfo = new DataExtensionCollection();
        }

        /// <summary>
        /// Create a Result object.
        /// </summary>
        /// <param name="value">The value of the result</param>
        /// <param name="unit">The unit of the value of the result</param>
        public Result(double value, string unit)
            : this(DefaultName, value, unit, null)
        {
        }

        /// <summary>
        /// Create a Result object.
        /// </summary>
        /// <param name="value">The value of the result</param>
        /// <param name="unit">The unit of the value of the result</param>
        /// <param name="base">The base of the value of the result</param>
        public Result(double value, string unit, string @base)
            : this(DefaultName, value, unit, @base)
        {
        }


        /// <summary>
        /// Create a Result object.
        /// </summary>
        /// <param name="name">The intended name of this result used for presentation</param>
        /// <param name="value">The value of the result</param>
        /// <param name="unit">The unit of the value of the result</param>
        public Result(string name, double value, string unit)
            : this(name, value, unit, null)
        {
        }

        /// <summary>
        /// Create a Result object.
        /// </summary>
        /// <param name="name">The intended name of this result used for presentation</param>
        /// <param name="value">The value of the result</param>
        /// <param name="unit">The unit of the value of the result</param>
        /// <param name="base">The base of the value of the result</param>
        public Result(string name, double value, string unit, string @base)
            : this()
        {
            // All convenience constructors arrive here; no argument is validated and null name,
            // unit or base are kept as null.
            Name = name;
            Value = value;
            Unit = unit;
            Base = @base;
        }

        /// <summary>
        /// Creates a deep clone of the result, i.e. including attributes.
        /// </summary>
        /// <returns>Returns a deep clone of this result</returns>
        public new Result DeepClone()
        {
            // Cast holds because the base clone keeps the runtime type Result.
            return (Result) base.Clone();
        }

        /// <summary>
        /// Creates a deep clone of the result, i.e. including attributes but without some other information.
        /// </summary>
        /// <returns>Returns a deep clone of this result without some other info</returns>
        public new Result DeepCloneWithoutPersistenceInformation()
        {
            // Typed variant of the base copy without persistence information.
            return (Result)base.CloneWithoutPersistenceInformation();
        }
    }
}
