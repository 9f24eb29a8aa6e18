/*
 * Wraps a list of geometry items that starts empty when the group is constructed.
 */
using System.Collections.Generic;

namespace EntityCollections
{
	internal class ObjectGroup
	{
		public ObjectGroup()
		{
			this.items = new List<GeometryItem>();
		}

		public List<GeometryItem> items;
	}
}
