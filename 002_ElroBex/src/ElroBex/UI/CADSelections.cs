namespace ElroBex.UI
{
	using System.Collections.Generic;

	using ElroBex.CAD;

	/// <summary>
	/// The objects selected in a view, in the order they were picked.
	/// </summary>
	public class CADSelections : List<object>
	{
		/// <summary>
		/// The selected entities, in selection order.
		/// </summary>
		public Entity[] ToEntityArray()
		{
			List<Entity> entities = new List<Entity>(Count);
			foreach (object o in this)
			{
				Entity e = o as Entity;
				if (e != null)
					entities.Add(e);
			}
			return entities.ToArray();
		}
	}
}
