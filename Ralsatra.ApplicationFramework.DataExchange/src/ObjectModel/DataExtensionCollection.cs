/*
 * Holds the named extension items attached to model objects and keeps their names unique. Add,
 * AddRange and the string indexer hide the List<Base> members rather than override them, so their
 * checks apply only when the collection is used through this type.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Ralsatra.ApplicationFramework.DataExchange.Resources;
using Ralsatra.ApplicationFramework.Internationalization;

namespace Ralsatra.ApplicationFramework.DataExchange.ObjectModel
{
	[Serializable]
	public class DataExtensionCollection : List<Base>
	{
		public DataExtensionCollection()
		{
		}

		/// <summary>
		/// Copies through the List&lt;Base&gt; constructor, which does not run the null and
		/// duplicate checks of Add.
		/// </summary>
		public DataExtensionCollection(IEnumerable<Base> collection)
			: base(collection)
		{
		}

		public DataExtensionCollection(int capacity)
			: base(capacity)
		{
		}

		public new Base this[string name]
		{
			get
			{
				var result = Find(x => x.Name == name);

				if (result == null)
				{
					throw new ArgumentOutOfRangeException("name", name, "no element found with this name");
				}

				return result;
			}
			set
			{
				// Removing the existing item first lets the later Add pass its duplicate check,
				// and the new item goes to the end.
				var found = Find(x => x.Name == name);

				if (found != null)
				{
					Remove(found);
				}

				value.Name = name;
				Add(value);
			}
		}

		public bool IsEmpty
		{
			get { return !this.Any(); }
		}

		public string Summary
		{
			get
			{
				return string.Join(Environment.NewLine, this.Select(x => x.Summary));
			}
		}

		public new void Add(Base newBase)
		{
			if (newBase == null)
			{
				throw new ArgumentNullException(StringFormatter.Format(CultureInfo.InvariantCulture, LogMessages.Msg_ItemNotAllowedToBeNull));
			}
			
			// Duplicates are found by exact Name comparison.
			if (this.Any(x => x.Name == newBase.Name))
			{
				throw new InvalidDataException(StringFormatter.Format(CultureInfo.InvariantCulture, LogMessages.Msg_DuplicateItem, newBase.Name));
			}
			
			base.Add(newBase);
		}

		public new void AddRange(IEnumerable<Base> collection)
		{
			if (collection == null)
			{
				return;
			}

			// Items are added one at a time, so a duplicate partway through throws after the
			// earlier items are already in.
			foreach (Base item in collection)
			{
				Add(item);
			}
		}
	}
}
