using System;

namespace ElroBex.CAD
{
	/// <summary>
	/// Names a curve of an entity: the entity's ID, a piece index (SubItem1) and the curve
	/// within it (SubItem2: -1 the outline, 0 or more a hole). A value type compared by value.
	/// </summary>
	[Serializable]
	public struct EntityIdentifier
	{
		public int EntityID;
		public int SubItem1;
		public int SubItem2;

		public EntityIdentifier(int id)
		{
			EntityID = id;
			SubItem1 = 0;
			SubItem2 = -1;
		}

		public EntityIdentifier(int id, int subitem1, int subitem2)
		{
			EntityID = id;
			SubItem1 = subitem1;
			SubItem2 = subitem2;
		}

		public static EntityIdentifier Undefined
		{
			get { return new EntityIdentifier(-1, -1, -1); }
		}

		public bool IsUndefined
		{
			get { return EntityID < 0; }
		}
	}
}
