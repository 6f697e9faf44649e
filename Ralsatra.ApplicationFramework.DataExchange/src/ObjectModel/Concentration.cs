using System;
using System.Xml.Serialization;
using Ralsatra.ApplicationFramework.Foundation.Model;

namespace Ralsatra.ApplicationFramework.DataExchange.ObjectModel
{
	/// <summary>
	/// Defines a concentration that may be attached to data objects, e.g. target.
	/// </summary>
	[Serializable]
	public class Concentration : ObjectModelBase
	{
		/// <summary>
		/// Name used by the constructors that take no explicit name.
		/// </summary>
		public const string DefaultName = "Concentration";

		/// <summary>
		/// Initializes a new instance of the <see cref="Concentration"></see> class with default values. Makes an instance
		/// ready for XML serialization.
		/// </summary>
		public Concentration()
		{
			OtherInfo = new DataExtensionCollection();
		}

		public Concentration(double value, string unit)
			: this(DefaultName, value, unit)
		{
		}

		public Concentration(double value, string unit, string @base)
			: this(DefaultName, value, unit, @base)
		{
		}

		public Concentration(string name, double value, string unit)
			: this(name, value, unit, null)
		{
		}

		public Concentration(string name, double value, string unit, string @base)
			: this()
		{
			Name = name;
			Value = value;
			Unit = unit;
			Base = @base;
		}

		[XmlAttribute]
		public string Name { get; set; }

		[XmlAttribute]
		public double Value { get; set; }

		[XmlAttribute]
		public string Unit { get; set; }

		[XmlAttribute]
		public string Base { get; set; }

		[XmlArray("OtherInfo")]
		[XmlArrayItem(typeof(Simple))]
		[XmlArrayItem(typeof(Complex))]
		public DataExtensionCollection OtherInfo { get; set; }

		// Specification for conditional serialization pattern:
		// http://msdn.microsoft.com/en-us/library/53b8022e.aspx
		public bool ShouldSerializeOtherInfo()
		{
			return OtherInfo != null && !OtherInfo.IsEmpty;
		}

		public new Concentration DeepClone()
		{
			// The base result is cast back, so it must be an instance of this type.
			return (Concentration)base.Clone();
		}

		public new Concentration DeepCloneWithoutPersistenceInformation()
		{
			return (Concentration)base.CloneWithoutPersistenceInformation();
		}
	}
}
