/*
 * Implements the branch node of the name-value tree as an ordered list of children, which may be
 * Simple leaves or further Complex branches. The XmlArrayItem attributes let XmlSerializer handle
 * both kinds, and ToString walks the tree recursively, indenting each level four more spaces.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;

namespace Ralsatra.ApplicationFramework.DataExchange.ObjectModel
{
	[Serializable]
	public class Complex : Base
	{

		[XmlArrayItem(typeof(Simple))]
		[XmlArrayItem(typeof(Complex))]
		public List<Base> Value { get; set; }

		public override string Summary
		{
			get
			{
				return ToString(CultureInfo.InvariantCulture);
			}
		}

		public Complex()
		{
			Value = new List<Base>();
		}

		public Complex(string myName)
		{
			Name = myName;
			Value = new List<Base>();
		}

		public Complex(string myName, List<Base> value)
		{
			Name = myName;
			Value = value;
		}

		public override Base this[string name]
		{
			get
			{
				// Returns the first child whose Name matches exactly, and throws when there is
				// none.
				var result = Value.Find(x => x.Name == name);

				if (result == null)
				{
					throw new ArgumentOutOfRangeException("name");
				}

				return result;
			}
			set
			{
				// The old child is removed and the new one is appended, so a replaced child moves
				// to the end of the list.
				var found = Value.Find(x => x.Name == name);

				if (found != null)
				{
					Value.Remove(found);
				}

				value.Name = name;
				Value.Add(value);
			}
		}

		public override bool IsSimple
		{
			get { return false; }
		}

		public override bool IsComplex
		{
			get { return true; }
		}

		public override string ToString(int indent, IFormatProvider provider)
		{
			// With name "A" and one child b = 1 at indent 0, this gives "A", a newline, then "
			// b = 1"; an empty list leaves a trailing newline.
			var result = new string(' ', indent) + Name;

			result += Environment.NewLine
				+ string.Join(Environment.NewLine, Value.Select(x => x.ToString(indent + 4, provider)));
			return result;
		}
	}
}
