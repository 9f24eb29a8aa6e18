/*
 * Specializes DXF entities and groups: two kinds always report themselves as ignorable, and three
 * group kinds decide where they end by checking the next entity's group code.
 */
using System;

namespace ElroBex.CAD.DXF
{
	public class DXFIgnore : DXFEnt
	{
		public DXFIgnore()
		{
		}

		public override bool Ignore
		{
			get
			{
				return true;
			}
		}

	}

	public class DXFIgnoreGroup : DXFGroup
	{
		public DXFIgnoreGroup()
		{
		}

		public override bool Ignore
		{
			get
			{
				return true;
			}
		}
	}

	public class DXFVariable : DXFGroup
	{
		public DXFVariable()
		{
		}

		public override bool IsEndGroup(DXFEnt ent)
		{
			// A variable ends at the next group code 0 or 9, so each code 9 closes the current
			// variable and starts another.
			if (ent.GroupCode == 0 || ent.GroupCode == 9) return true;
			return false;
		}

	}

	public class DXFClass : DXFGroup
	{
		public DXFClass()
		{
		}

		public override bool IsEndGroup(DXFEnt ent)
		{
			if (ent.GroupCode == 0) return true;
			return false;
		}
	}

	public class DXFDrawingEntity : DXFGroup
	{
		public DXFDrawingEntity()
		{
		}

		public override String Name
		{
			get
			{
				// A drawing entity's name is its own value, converted to text.
				return Value.ToString();
			}
		}

		public override bool IsEndGroup(DXFEnt ent)
		{
			if (ent.GroupCode == 0) return true;
			return false;
		}

		public override bool IsDrawingEntity
		{
			get
			{
				return true;
			}
		}
	}

	
}
