/*
 * Defines the abstract node of a name-value tree: each node has a trimmed, non-empty Name, says
 * whether it is a leaf or has children, offers lookup of children by name, and renders itself as
 * indented text. Every ToString overload passes into the abstract ToString(int, IFormatProvider),
 * with indent 0 and the invariant culture as defaults. Implicit conversions let a plain value be
 * used wherever a node is expected by wrapping it in a Simple leaf.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Xml.Serialization;
using Ralsatra.ApplicationFramework.DataExchange.Resources;

namespace Ralsatra.ApplicationFramework.DataExchange.ObjectModel
{
	[Serializable]
	public abstract class Base
	{
		private string myName;

		public abstract Base this[string name] { get; set; }
		
		public abstract bool IsSimple { get; }
		
		public abstract bool IsComplex { get; }

		public abstract string Summary { get; }

		[XmlAttribute]
		public string Name
		{
			get { return myName; }
			// Rejects null, empty and whitespace-only names with ArgumentOutOfRangeException and
			// stores any other name trimmed, so "  Lot " is kept as "Lot".
			set
			{
				if (value == null || value.Trim().Length == 0)
				{
					throw new ArgumentOutOfRangeException("value", LogMessages.Msg_NameMustNotBeEmpty);
				}

				myName = value.Trim();
			}
		}

		public override string ToString()
		{
			return ToString(0, CultureInfo.InvariantCulture);
		}

		public virtual string ToString(int indent)
		{
			return ToString(indent, CultureInfo.InvariantCulture);
		}

		public virtual string ToString(IFormatProvider provider)
		{
			return ToString(0, provider);
		}

		public abstract string ToString(int indent, IFormatProvider provider);

		/// <summary>
		/// Each conversion creates an unnamed Simple, and a name is assigned later, for example by
		/// an indexer setter. Numbers and booleans use invariant formatting, so 1.5 becomes "1.5"
		/// under any culture and true becomes "True".
		/// </summary>
		public static implicit operator Base(string  value)
		{
			return new Simple { Value = value };
		}

		public static implicit operator Base(double value)
		{
			return new Simple { Value = value.ToString(CultureInfo.InvariantCulture) };
		}

		public static implicit operator Base(float value)
		{
			return new Simple { Value = value.ToString(CultureInfo.InvariantCulture) };
		}

		public static implicit operator Base(int value)
		{
			return new Simple { Value = value.ToString(CultureInfo.InvariantCulture) };
		}

		[CLSCompliantAttribute(false)]
		public static implicit operator Base(uint value)
		{
			return new Simple { Value = value.ToString(CultureInfo.InvariantCulture) };
		}

		public static implicit operator Base(DateTime value)
		{
			// The "O" round-trip format gives text that can be parsed back to the same value.
			return new Simple { Value = value.ToString("O", CultureInfo.InvariantCulture) };
		}

		public static implicit operator Base(long value)
		{
			return new Simple { Value = value.ToString(CultureInfo.InvariantCulture) };
		}

		public static implicit operator Base(bool value)
		{
			return new Simple { Value = value.ToString(CultureInfo.InvariantCulture) };
		}
	}
}
