/*
 * Implements the leaf node of the name-value tree and holds its value as a string. Each typed
 * constructor converts its argument with the invariant culture, so the stored text does not depend
 * on the current culture; dates use the round-trip "O" format. A leaf has no children, so lookup
 * through the indexer fails, and ToString prints a single Name = Value line.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Xml.Serialization;
using Ralsatra.ApplicationFramework.Internationalization;

namespace Ralsatra.ApplicationFramework.DataExchange.ObjectModel
{
	[Serializable]
	public class Simple : Base
	{
		[XmlAttribute]
		public string Value { get; set; }

		public override string Summary
		{
			get
			{
				return ToString(CultureInfo.InvariantCulture);
			}
		}

		public Simple()
		{

		}

		public Simple(string myName, string value)
		{
			Name = myName;
			Value = value;
		}

		public Simple(string myName, int value)
		{
			Name = myName;
			Value = value.ToString(CultureInfo.InvariantCulture);
		}

		[CLSCompliant(false)]
		public Simple(string myName, uint value)
		{
			Name = myName;
			Value = value.ToString(CultureInfo.InvariantCulture);
		}

		public Simple(string myName, float value)
		{
			Name = myName;
			Value = value.ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Invariant formatting writes 1.5 as "1.5" even where the current culture would use a
		/// comma.
		/// </summary>
		public Simple(string myName, double value)
		{
			Name = myName;
			Value = value.ToString(CultureInfo.InvariantCulture);
		}

		public Simple(string myName, long value)
		{
			Name = myName;
			Value = value.ToString(CultureInfo.InvariantCulture);
		}

		public Simple(string myName, DateTime value)
		{
			Name = myName;
			Value = value.ToString("O", CultureInfo.InvariantCulture);
		}

		public Simple(string myName, bool value)
		{
			Name = myName;
			Value = value.ToString(CultureInfo.InvariantCulture);
		}

		public static explicit operator string (Simple simpleObject)
		{
			// Null is rejected explicitly, so the cast reports ArgumentNullException rather than
			// failing on member access.
			if (simpleObject == null)
			{
				throw new ArgumentNullException("simpleObject");
			}

			return simpleObject.Value;
		}

		public override Base this[string name]
		{
			// Both accessors throw for every name, because a leaf has no children to find or
			// replace.
			get { throw new ArgumentOutOfRangeException("name"); }
			set { throw new ArgumentOutOfRangeException("name"); }
		}

		public override bool IsSimple
		{
			get { return true; }
		}

		public override bool IsComplex
		{
			get { return false; }
		}

		[SuppressMessage(
			"Microsoft.Globalization",
			"CA1303:Do not pass literals as localized parameters",
			Justification = "JoDo: Just a formatter, not part of the application localization",
			MessageId = "Ralsatra.ApplicationFramework.Internationalization.StringFormatter.Format(System.Globalization.CultureInfo,System.String,System.Object[])")]
		public override string ToString(int indent, IFormatProvider provider)
		{
			// The provider argument is ignored in favour of the invariant culture; indent 4, Name
			// "b" and Value "1" give "    b = 1".
			return StringFormatter.Format(CultureInfo.InvariantCulture, "{0}{1} = {2}", new string(' ', indent), Name, Value);
		}
	}
}
