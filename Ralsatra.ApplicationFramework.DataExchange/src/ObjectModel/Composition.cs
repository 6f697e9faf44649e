using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Ralsatra.ApplicationFramework.Foundation.Model;

namespace Ralsatra.ApplicationFramework.DataExchange.ObjectModel
{
	/// <summary>
	/// The components a position's liquid is made of, each with its concentration.
	/// </summary>
	[Serializable]
	public class Composition : ObjectModelBase
	{
		public Composition()
		{
			Components = new List<Component>();
		}

		[XmlElement("Component")]
		public List<Component> Components { get; set; }
	}

	/// <summary>
	/// One component of a <see cref="Composition"/>.
	/// </summary>
	[Serializable]
	public class Component : ObjectModelBase
	{
		[XmlAttribute]
		public string Name { get; set; }

		public Concentration Concentration { get; set; }
	}
}
