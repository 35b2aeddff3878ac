using System;
using System.Collections.Generic;

namespace BraviTra.Plot.BusinessLogic
{
	/// <summary>
	/// the current record of the configured query: its attribute values by attribute name
	/// </summary>
	internal class QueryItem
	{
		/// <summary>
		/// Filled by the geo system access for each record of the query.
		/// </summary>
		public Dictionary<string, string> Attributes { get; } = new Dictionary<string, string>(StringComparer.Ordinal);

		public bool TryFindAttribute(string attributeName, out string attributeValue)
		{
			return Attributes.TryGetValue(attributeName, out attributeValue);
		}
	}
}
